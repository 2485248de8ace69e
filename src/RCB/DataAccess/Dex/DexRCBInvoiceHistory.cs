/*
 * Dex-backed invoice history entry that passes its factory, data table and row index unchanged to
 * its base.
 */
using System.Data;

namespace RCB.DataAccess.Dex
{
    public class DexRCBInvoiceHistory : RCBInvoiceHistory
    {
        internal DexRCBInvoiceHistory(DexRCBInvoiceHistoryFactory factory, DataTable table, int tableRowIndex)
            : base(factory, table, tableRowIndex)
        {
        }
    }
}
