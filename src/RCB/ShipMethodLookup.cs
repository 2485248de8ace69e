/*
 * Opens the host's shipping method lookup window and returns the selected Shipping Method through
 * a select handler. Open disposes any earlier instance in the static field, resolves the form,
 * window, scroll and select field by name, and opens a new wrapper. A script then seeds the
 * Shipping Method field and runs Redisplay Button. UnMapEvents disposes the lookup for a matching
 * handler target.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class ShipMethodLookup : DexLookupWindow
    {
        private ShipMethodLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string shippingMethodSeed, LookupSelectHandler selectHandler)
        {
            // A null seed is replaced with an empty string before escaping.
            if (shippingMethodSeed == null)
                shippingMethodSeed = "";
            // At most one shipping method lookup exists at a time.
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["Shipping_Method_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Shipping_Method_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Shipping_Method_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Shipping Method"];

            _lookup = new ShipMethodLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // For seed "GROUND", the field is set to the escaped "GROUND", and the following
                // Redisplay Button refreshes the list from it.
                script.Append("set 'Shipping Method' of window Shipping_Method_Lookup of form Shipping_Method_Lookup to  " + DexApplication.EscapeString(shippingMethodSeed) + ";\r\n");
                script.Append("run script 'Redisplay Button' of window Shipping_Method_Lookup of form Shipping_Method_Lookup;\r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static ShipMethodLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Leaves the lookup open when the handler belongs to a different target.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
