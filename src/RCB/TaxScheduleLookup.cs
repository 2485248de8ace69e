/*
 * Opens the host's tax schedule lookup window and returns the chosen Tax Schedule ID through a
 * select handler. Open disposes any earlier instance in the static field, then creates and opens a
 * wrapper around the window's Select Button and the scroll's Tax Schedule ID field. A script then
 * calls the form's INITIALIZE with the seed. UnMapEvents disposes the lookup for a matching
 * handler target.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class TaxScheduleLookup : DexLookupWindow
    {
        private TaxScheduleLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string taxScheduleId, LookupSelectHandler selectHandler)
        {
            // A null seed becomes an empty string before AppendEscapedString.
            if (taxScheduleId == null)
                taxScheduleId = "";
            // Reopening disposes the previous tax schedule lookup.
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["Tax_Schedule_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Tax_Schedule_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Tax_Schedule_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Tax Schedule ID"];

            _lookup = new TaxScheduleLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The arguments are 1, 0, the escaped ID and one escaped empty string. For
                // example, "AVATAX" is passed as the third argument.
                script.Append("call INITIALIZE of form Tax_Schedule_Lookup,1,0,");
                script.AppendEscapedString(taxScheduleId);
                script.Append(",");
                script.AppendEscapedString("");
                script.Append(";\r\n");

                script.Execute(hostApplication.MainProduct);
            }
        }

        private static TaxScheduleLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Disposes only when the handler's Target is the given object.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
