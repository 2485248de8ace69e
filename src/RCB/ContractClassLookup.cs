/*
 * Opens the contract class lookup in the product named by RCBConstants.DexRCBProductId, and keeps
 * at most one live wrapper in a static field. Open disposes any earlier wrapper and binds a new
 * one to the window's Select Button and the scroll's ME_Contract_Class field. It then sets the
 * seed and runs the redisplay script.
 */
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;
using RCB.DataAccess;

namespace RCB
{
    public class ContractClassLookup : DexLookupWindow
    {
        static ContractClassLookup _lookup;

        public static void Open(DexApplication hostApplication, string contractClassIdSeed, LookupSelectHandler selectHandler)
        {
            if (contractClassIdSeed == null)
            {
                contractClassIdSeed = "";
            }

            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }
            // Form, window and field lookups go through this product, and the script below
            // executes against the same product, so both must name the same product.
            DexForm lookupForm = hostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Contract_Class_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["ME_Contract_Class_Lookup"];
            DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Contract_Class_Lookup_Scroll"];
            DexWindowField lookupField = lookupScroll.Fields["ME_Contract_Class"];

            _lookup = new ContractClassLookup(
              lookupWindow, lookupWindow.Fields["Select Button"], lookupField);
            _lookup.Open(selectHandler);
            
            using (DexScript script = hostApplication.CreateScript())
            {
                // The seed is escaped before concatenation; a null seed was turned into an empty
                // string above.
                script.Append("set 'ME_Contract_Class' " +
                    "of window ME_Contract_Class_Lookup of form ME_Contract_Class_Lookup to " +
                    " " + DexApplication.EscapeString(contractClassIdSeed) + ";\r\n");
                // Runs after the seed is set so the list is rebuilt from it.
                script.Append("run script 'Redisplay Button' " +
                    "of window ME_Contract_Class_Lookup " +
                    "of form ME_Contract_Class_Lookup;\r\n");
                script.Execute(hostApplication.Products[RCBConstants.DexRCBProductId]);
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

        private ContractClassLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {
        }

    }

}
