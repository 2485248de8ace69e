using System.Data;
using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex
{
    /// <summary>
    /// Dex data-access implementation of RCBDeferralSetup.
    /// </summary>
    public class DexRCBDeferralSetup : RCBDeferralSetup
    {
        /*
         * Constructors
         */

        internal DexRCBDeferralSetup(DexApplication dexApp, DataTable table, int tableRowIndex)
            : base(dexApp, table, tableRowIndex)
        {}

    }
}
