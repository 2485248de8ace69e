/*
 * Opens the host's price level lookup window and returns the selected PriceLevel through a select
 * handler. Open disposes any earlier instance in the static field, builds and opens a new wrapper,
 * and then runs a multi-step script. That script enables the zoom button, sets the current record
 * from the seed, sets the sort order to IV_PL_SORT_BY_ID and redisplays the list. UnMapEvents
 * disposes the lookup for the matching handler target.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class PriceLevelLookup : DexLookupWindow
    {
        private PriceLevelLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string PriceLevelSeed, LookupSelectHandler selectHandler)
        {
            // A null seed becomes an empty string, so AppendEscapedString always gets text.
            if (PriceLevelSeed == null)
                PriceLevelSeed = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["IV_Price_Level_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["IV_Price_Level_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Price_Level_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["PriceLevel"];

            _lookup = new PriceLevelLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // Enables 'Zoom Button' on the lookup window before the list is set up.
                script.Append("enable 'Zoom Button' of window IV_Price_Level_Lookup  of form IV_Price_Level_Lookup;\r\n");
                // Passes the escaped seed, an escaped empty string and IV_PL_SORT_BY_ID. For seed
                // "RETAIL", the call receives the escaped "RETAIL" first.
                script.Append("call PrivateSetCurrentRecord of form IV_Price_Level_Lookup,");
                script.AppendEscapedString(PriceLevelSeed);
                script.Append(",");
                script.AppendEscapedString("");
                script.Append(",IV_PL_SORT_BY_ID;\r\n");
                // Uses the same IV_PL_SORT_BY_ID as the record call above, together with the
                // window's 'Sort By' field.
                script.Append("call SetSortBy of form IV_Price_Level_Lookup,IV_PL_SORT_BY_ID,'Sort By' of window IV_Price_Level_Lookup of form IV_Price_Level_Lookup;\r\n");
                // Redisplay runs last, after the current record and the sort order are both set.
                script.Append("run script 'Redisplay Button' of window IV_Price_Level_Lookup of form IV_Price_Level_Lookup;\r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static PriceLevelLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Disposes only for the handler's own target.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
