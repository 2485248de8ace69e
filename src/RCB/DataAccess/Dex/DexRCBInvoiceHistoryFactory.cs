/*
 * Looks up one invoice history entry in the ME_BIC_Invoices_LOG table by invoice number and
 * document type. It reads through a DexDataAdapter ranged on the DocNum_DocType_Key3 key and never
 * writes.
 */
using System.Data;
using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex
{
    public class DexRCBInvoiceHistoryFactory : RCBInvoiceHistoryFactory
    {
        private DexRCBDataSession _rcbSession;

        public DexRCBInvoiceHistoryFactory(DexRCBDataSession rcbSession)
        {
            _rcbSession = rcbSession;
        }

        public override RCBDataSession RCBDataSession
        {
            get { return (_rcbSession); }
        }

        public override RCBInvoiceHistory LoadByInvoiceNumberAndType(string invoiceNumber, short documentType)
        {
            RCBInvoiceHistory invoiceHistory;

            DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_BIC_Invoices_LOG"];
            DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

            // Load all fields.
            dexDataAdapter.SelectFields.AddAll();

            dexDataAdapter.SelectKey = dexTable.Keys["DocNum_DocType_Key3"];

            // Both key fields get equal start and end values, so the range matches a single number
            // and type pair.
            DexTableField dexField = dexTable.Fields["Document Number"];
            dexDataAdapter.RangeStartValues[dexField].Value = invoiceNumber;
            dexDataAdapter.RangeEndValues[dexField].Value = invoiceNumber;

            dexField = dexTable.Fields["Document Type"];
            dexDataAdapter.RangeStartValues[dexField].Value = documentType;
            dexDataAdapter.RangeEndValues[dexField].Value = documentType;

            // Important!!! This statement declares and loads the _factoryTable for this instance of the InvoiceHistoryFactory.
            DataTable factoryTable = dexDataAdapter.GetDataByRange(DataOrder.Ascending);

            // The entry must be unique: zero or several matches raise RCBIdDoesNotExistException,
            // and otherwise row 0 backs the returned entry.
            if (factoryTable.Rows.Count != 1)
            {
                throw new RCBIdDoesNotExistException();
            }

            invoiceHistory = new DexRCBInvoiceHistory(this, factoryTable, 0);

            return (invoiceHistory);
        }
    }
}
