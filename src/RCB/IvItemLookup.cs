/*
 * Opens the host's inventory item lookup window and returns the selected Item Number through a
 * select handler. Open replaces any earlier instance held in the static field and wires the
 * window's Select Button and the scroll's Item Number field into a new wrapper. It opens that
 * wrapper, then runs a script that seeds and redisplays the list. UnMapEvents releases the lookup
 * for the matching handler target.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class IvItemLookup : DexLookupWindow
    {
        private IvItemLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string itemNumber, LookupSelectHandler selectHandler)
        {
            // A null item number becomes an empty string, so the escaped seed always has a value.
            if (itemNumber == null)
                itemNumber = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["IV_Item_Number_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["IV_Item_Number_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["IV_Item_Number_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Item Number"];

            _lookup = new IvItemLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // For itemNumber "BOLT", the field is set to the escaped "BOLT", and Redisplay
                // Button then runs on the seeded window.
                script.Append("set 'Item Number' of window IV_Item_Number_Lookup of form IV_Item_Number_Lookup to  " + DexApplication.EscapeString(itemNumber) + ";\r\n");
                script.Append("run script 'Redisplay Button' of window IV_Item_Number_Lookup of form IV_Item_Number_Lookup;\r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static IvItemLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // A lookup whose handler targets another object is left open.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
