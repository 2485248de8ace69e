/*
 * Dex-backed batch activity that passes the Dex application, data table and row index unchanged to
 * its base.
 */
using Jalvanix.DexToNET;
using System.Data;

namespace RCB.DataAccess.Dex
{
    public class DexRCBBatchActivity : RCBBatchActivity
    {
        internal DexRCBBatchActivity(DexApplication dexApp, DataTable table, int tableRowIndex)
            : base(dexApp, table, tableRowIndex)
        {
        }
    }
}
