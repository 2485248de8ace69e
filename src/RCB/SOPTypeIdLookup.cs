/*
 * Opens the host's sales document ID lookup and returns the selected Document ID through a select
 * handler. Open disposes any earlier instance in the static field, then wires the window's Select
 * Button and the Document_Scroll's Document ID field into a new wrapper and opens it. A script
 * then sets the display mode, the SOP type on two windows and the ID seed before redisplaying.
 * UnMapEvents disposes the lookup for the matching handler target.
 */
using System;
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class SOPTypeIdLookup : DexLookupWindow
    {
        private SOPTypeIdLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, int SOPTypeSeed, string SOPTypeIdSeed, LookupSelectHandler selectHandler)
        {
            // Only the string seed needs null handling; SOPTypeSeed is an int.
            if (SOPTypeIdSeed == null)
                SOPTypeIdSeed = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["SOP_ID_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["SOP_ID_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Document_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Document ID"];

            _lookup = new SOPTypeIdLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // Sets '(L) DisplayMode' to 1 before the SOP type and ID are filled in.
                script.Append("'(L) DisplayMode' of window SOP_ID_Lookup of form SOP_ID_Lookup = 1; \r\n");
                // The int is appended through ToString without escaping. For example, 3 produces
                // "to 3;".
                script.Append("set 'SOP Type' of window SOP_ID_Lookup of form SOP_ID_Lookup to " + SOPTypeSeed.ToString() + ";\r\n");
                // The same SOP type goes to the SOP_ID_Find window, so both windows of the form
                // hold the same value.
                script.Append("set 'SOP Type' of window SOP_ID_Find of form SOP_ID_Lookup to " + SOPTypeSeed.ToString() + ";\r\n");
                script.Append("set 'Document ID' of window SOP_ID_Lookup of form SOP_ID_Lookup to " + DexApplication.EscapeString(SOPTypeIdSeed) + ";\r\n");
                // Redisplay runs after every seed value has been set.
                script.Append("run script 'Redisplay Button' of window SOP_ID_Lookup of form SOP_ID_Lookup; \r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static SOPTypeIdLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // A lookup opened for another object is not disposed.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
