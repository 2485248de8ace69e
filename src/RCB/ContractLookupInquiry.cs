/*
 * Opens the contract number lookup in the product named by RCBConstants.DexRCBProductId, and keeps
 * at most one live wrapper in its own static field. That field is separate from ContractLookup's,
 * so opening one does not dispose the other's wrapper. Open turns null string arguments into empty
 * ones and binds a new wrapper to the window's Select Button and ME_Contract_Number field. It then
 * calls the form's OpenWindow procedure through a script, and shows a connection warning if that
 * script fails.
 */
using System;
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;
using RCB.DataAccess;

namespace RCB
{
    public class ContractLookupInquiry : DexLookupWindow
    {
        static ContractLookupInquiry _lookup;

        public static void Open(DexApplication hostApplication, string contractSeed, string customerId,
            string customerName, string customerPO, DateTime PODate, DateTime NextBillingDate, string contractClass,
            string SortByString,LookupSelectHandler selectHandler)
        {
            // Null strings are turned into empty ones; the dates and the sort string are taken as
            // given.
            if (contractSeed == null)
            {
                contractSeed = "";
            }

            if (customerId == null)
            {
                customerId = "";
            }

            if (customerName == null)
            {
                customerName = "";
            }

            if (customerPO == null)
            {
                customerPO = "";
            }

            if (contractClass == null)
            {
                contractClass = "";
            }

            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }
            DexForm lookupForm = hostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Contract_Number_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["ME_Contract_Number_Lookup"];
            DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Contract_Number_Lookup_Scroll"];
            DexWindowField lookupField = lookupScroll.Fields["ME_Contract_Number"];

            _lookup = new ContractLookupInquiry(
              lookupWindow, lookupWindow.Fields["Select Button"], lookupField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The call passes lContractNumber and lseed as arguments, so both are declared as
                // string locals of the script before the call text refers to them; 1 is passed
                // between them.
                script.Locals.Add("lContractNumber", DexPrimitiveDataType.String);
                script.Locals.Add("lseed", DexPrimitiveDataType.String);
                script.Append("call OpenWindow of form ME_Contract_Number_Lookup"  + ",lContractNumber,1,lseed");
                script.Append(";\r\n");
                // Any exception from Execute is caught and shown as the ConnectionFailure warning
                // on the main product, so callers never see it; the wrapper opened above stays in
                // place.
                try
                {
                    script.Execute(hostApplication.Products[RCBConstants.DexRCBProductId]);
                }
                catch
                {
                    DexMessageBox.Show(hostApplication.MainProduct, Warnings.ConnectionFailure);
                }
            }
        }


        public static void UnMapEvents(object eventTarget)
        {
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }

        private ContractLookupInquiry(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {
        }

    }

}
