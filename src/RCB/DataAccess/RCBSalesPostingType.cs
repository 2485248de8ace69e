namespace RCB.DataAccess
{
	/// <summary>
	/// The values of RCBDeferralSetup.SalesPostingType that the forms name.
	/// </summary>
	public static class RCBSalesPostingType
	{
		/// <summary>
		/// Revenue posts to the billing account (the line's billing recognition account).
		/// </summary>
		public const short Standard = 0;
	}
}
