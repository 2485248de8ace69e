
using LannoTro.GPFramework;


namespace RCB.DataAccess
{
	/// <summary>
	/// Purpose:
	/// This class acts as the entry point for any data access.
	/// This session information is used then to create other instantiations of the data focused objects.
	/// </summary>
	public abstract class RCBDataSession
	{
		/// <summary>
		/// The session stays internal, so code outside this assembly reaches data only through the
		/// factories below.
		/// </summary>
		internal abstract GPSession GPSession
		{
			get;
		}

		public abstract RCBContractFactory Contracts
		{
			get;
		}

        public abstract RCBContractClassFactory ContractClasses
        {
            get;
        }

        public abstract RCBInvoiceHistoryFactory InvoiceHistories
        {
            get;
        }

		public abstract RCBLineCommentFactory LineComments
		{
			get;
		}

		public abstract RCBDeferralProfileGroupFactory DeferralProfileGroups
		{
			get;
		}

		public abstract RCBSetupOptionsFactory Options
		{
			get;
		}

		public abstract RCBDeferralSetupFactory DeferralSetup
		{
			get;
		}
		
		public abstract RCBBatchActivityFactory BatchActivities
		{
			get;
		}

		/// <summary>
		/// Each concrete session decides which modules count as registered.
		/// </summary>
		public abstract bool IsModuleRegistered( RCBModule module);
	}
}
