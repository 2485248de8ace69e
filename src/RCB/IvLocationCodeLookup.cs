/*
 * Opens the host's inventory location lookup and hands the chosen Location Code to a select
 * handler. Open disposes any earlier instance held in the static field, resolves the form, window,
 * scroll and select field by name, and opens a new wrapper with the handler. A script then sets
 * the window's Location Code to the seed and runs Redisplay Button. UnMapEvents removes the lookup
 * for a given handler target.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class IvLocationCodeLookup : DexLookupWindow
    {
        private IvLocationCodeLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string locationCodeIdSeed, LookupSelectHandler selectHandler)
        {
            // A null seed is turned into an empty string before escaping.
            if (locationCodeIdSeed == null)
                locationCodeIdSeed = "";
            // Keeps at most one location lookup alive.
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["IV_Location_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["IV_Location_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Location_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Location Code"];

            _lookup = new IvLocationCodeLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The seed goes in through EscapeString rather than raw text. For seed "MAIN", the
                // field is set to the escaped "MAIN", and then the redisplay runs.
                script.Append("set 'Location Code' of window IV_Location_Lookup of form IV_Location_Lookup to  " + DexApplication.EscapeString(locationCodeIdSeed) + ";\r\n");
                script.Append("run script 'Redisplay Button' of window IV_Location_Lookup of form IV_Location_Lookup;\r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static IvLocationCodeLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Only the owner the handler targets can dispose this lookup.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
