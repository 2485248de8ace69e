/*
 * Opens the host's salesperson lookup window and returns the chosen Salesperson ID through a
 * select handler. Open disposes any earlier instance in the static field, then builds and opens a
 * new wrapper. A script then calls the form's INITIALIZE with the salesperson and territory seeds.
 * UnMapEvents disposes the lookup when its handler targets the given object.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class SalespersonLookup : DexLookupWindow
    {
        private SalespersonLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string salespersonId, string salesTerritory, LookupSelectHandler selectHandler)
        {
            // Both seeds are normalized from null to empty strings, because both go through
            // AppendEscapedString.
            if (salespersonId == null)
                salespersonId = "";
            if (salesTerritory == null)
                salesTerritory = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["Salesperson_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Salesperson_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Salesperson_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Salesperson ID"];

            _lookup = new SalespersonLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The arguments are 1, 0, the escaped salesperson ID, an escaped empty string and
                // the escaped territory. For example, ("SP01", null) sends "SP01", "", and "".
                script.Append("call INITIALIZE of form Salesperson_Lookup,1,0,");
                script.AppendEscapedString(salespersonId);
                script.Append(",");
                script.AppendEscapedString("");
                script.Append(",");
                script.AppendEscapedString(salesTerritory);
                script.Append(";\r\n");

                // The statement ends with ";\r\n" before it is executed against MainProduct.
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static SalespersonLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Disposes only when the handler's Target matches.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
