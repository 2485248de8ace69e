/*
 * Opens the host's unit of measure lookup for one item's price list and returns the selected U Of
 * M through a select handler. Open disposes any earlier instance in the static field and opens a
 * new wrapper. It then runs a script that reads the item row by number, builds an IV_Item object
 * from it, flags the window open and calls Display with the price level and seed. UnMapEvents
 * disposes the lookup for a matching handler target.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class UnitOfMeasureLookup : DexLookupWindow
    {
        private UnitOfMeasureLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string ItemNumber, string PriceLevel, string UnitOfMeasureSeed, LookupSelectHandler selectHandler)
        {
            // Only the unit seed is normalized from null here.
            if (UnitOfMeasureSeed == null)
                UnitOfMeasureSeed = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            // The form and the window share the name ivItemPriceListUofmLookup, and the scroll is
            // LookupScroll.
            DexForm lookupForm = hostApplication.MainProduct.Forms["ivItemPriceListUofmLookup"];
            DexWindow lookupWindow = lookupForm.Windows["ivItemPriceListUofmLookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["LookupScroll"];

            DexWindowField selectField = scrollingWindow.Fields["U Of M"];

            _lookup = new UnitOfMeasureLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // Adds a script local named Item with IV_Item, which CreateWithTable fills below.
                script.Locals.Add("Item", "IV_Item");
                // The item row is keyed by the escaped ItemNumber.
                script.Append("set 'Item Number' of table IV_Item_MSTR to ");
                script.AppendEscapedString(ItemNumber);
                script.Append(";\r\n");

                script.Append("get table IV_Item_MSTR;\r\n");
                // If the read fails, the script stops here, so CreateWithTable and Display never
                // run for that item.
                script.Append("if err(table IV_Item_MSTR) <> OKAY then\r\n");
                script.Append("abort script;\r\n");
                script.Append("end if;\r\n");

                // Builds Item from the row just read, using RS_GET.
                script.Append("call CreateWithTable of form IV_Item,Item,table IV_Item_MSTR,RS_GET;\r\n");

                // Sets the window's Open flag to true before Display is called.
                script.Append("Open of window ivItemPriceListUofmLookup of form ivItemPriceListUofmLookup = true;\r\n");

                // Display gets 0, Item, ivGetFuncCurrID(), the escaped PriceLevel, the escaped
                // seed and an escaped empty string. For example, a price level of "RETAIL" and a
                // seed of "EACH" are sent fourth and fifth.
                script.Append("call Display of form ivItemPriceListUofmLookup,0,Item,ivGetFuncCurrID(),");
                script.AppendEscapedString(PriceLevel);
                script.Append(",");
                script.AppendEscapedString(UnitOfMeasureSeed);
                script.Append(",");
                script.AppendEscapedString("");
                script.Append(";\r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static UnitOfMeasureLookup _lookup;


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
