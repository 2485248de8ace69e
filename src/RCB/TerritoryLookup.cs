/*
 * Opens the host's sales territory lookup window and returns the selected Sales Territory through
 * a select handler. Open disposes any earlier instance in the static field, resolves the form,
 * window, scroll and select field by name, and opens a new wrapper. A script then calls the form's
 * INITIALIZE with the seed. UnMapEvents disposes the lookup when its handler targets the given
 * object.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class TerritoryLookup : DexLookupWindow
    {
        private TerritoryLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string territoryId, LookupSelectHandler selectHandler)
        {
            // A null territory ID becomes an empty string.
            if (territoryId == null)
                territoryId = "";
            // Keeps a single territory lookup alive.
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["Territory_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Territory_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Territory_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Sales Territory"];

            _lookup = new TerritoryLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The arguments are 1, 0, the escaped territory ID and two escaped empty strings.
                // For example, "EAST" is sent third, followed by two escaped empty strings.
                script.Append("call INITIALIZE of form Territory_Lookup,1,0,");
                script.AppendEscapedString(territoryId);
                script.Append(",");
                script.AppendEscapedString("");
                script.Append(",");
                script.AppendEscapedString("");
                script.Append(";\r\n");

                script.Execute(hostApplication.MainProduct);
            }
        }

        private static TerritoryLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // A null handler, or one with another target, leaves the lookup open.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
