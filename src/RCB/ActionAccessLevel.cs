namespace RCB
{
    /// <summary>
    /// Security mode of a Contract Entry button as the company's field security table
    /// ([dbo].[WDC41300], WDC_Security_Mode) stores it; 0 (no row) leaves the button as designed.
    /// </summary>
    public enum ActionAccessLevel
    {
        contractInquiry = 1,
        billingOptionsInquiry = 2,
        UncheckButton = 3
    }
}
