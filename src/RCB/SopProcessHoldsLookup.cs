/*
 * Opens the host's sales process hold lookup and returns the selected Process Hold ID through a
 * select handler. Open disposes any earlier instance in the static field, then wires the window's
 * Select Button and the scroll's Process Hold ID field into a new wrapper and opens it. Seeding is
 * done by one OPEN call on the form rather than by setting a field and redisplaying. UnMapEvents
 * disposes the lookup for the matching target.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class SopProcessHoldsLookup : DexLookupWindow
    {
        private SopProcessHoldsLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string processHoldIdSeed, LookupSelectHandler selectHandler)
        {
            // Null becomes an empty seed.
            if (processHoldIdSeed == null)
                processHoldIdSeed = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["SOP_Process_Holds_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["SOP_Process_Holds_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Process_Holds_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Process Hold ID"];

            _lookup = new SopProcessHoldsLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);

            // The wrapper is opened with the handler before the script runs.
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // OPEN gets only the escaped seed. For "CREDIT", the statement passes the escaped
                // "CREDIT".
                script.Append("call OPEN of form SOP_Process_Holds_Lookup, " + DexApplication.EscapeString(processHoldIdSeed) + ";\r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static SopProcessHoldsLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Disposes only for the owner the handler targets.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
