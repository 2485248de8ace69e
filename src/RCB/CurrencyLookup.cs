/*
 * Opens the host's currency lookup seeded with a currency ID, and keeps at most one live wrapper
 * in a static field. Open disposes any earlier wrapper and binds a new one to the Currency Lookup
 * window's Select Button and the scroll's Currency ID field. It then calls the form's OPEN
 * procedure with the seed.
 */
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;

namespace RCB
{
    public class CurrencyLookup : DexLookupWindow
    {
        static CurrencyLookup _lookup;

        public static void Open(DexApplication hostApplication, string currencyId, string currencyDesc, LookupSelectHandler selectHandler)
        {
            if (currencyId == null)
            {
                currencyId = "";
            }
            // The description argument is overwritten here, so the OPEN call always receives an
            // empty description whatever the caller passed.
            currencyDesc = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }
            DexForm lookupForm = hostApplication.MainProduct.Forms["Currency_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Currency Lookup"];
            DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Currency Lookup Scroll"];
            DexWindowField lookupField = lookupScroll.Fields["Currency ID"];

            _lookup = new CurrencyLookup(
              lookupWindow, lookupWindow.Fields["Select Button"], lookupField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The ID and description are escaped into the argument list, followed by the fixed
                // values 1, 1 and 0. For ID "USD" the call passes the escaped "USD", an empty
                // string, 1, 1 and 0.
                script.Append(
                    "call OPEN of form Currency_Lookup, \r\n" +
                    "" + DexApplication.EscapeString(currencyId) + ", \r\n" +
                    "" + DexApplication.EscapeString(currencyDesc) + ", 1, 1, 0;\r\n "
                    );
                script.Execute(hostApplication.MainProduct);
            }
        }


        public static void UnMapEvents(object eventTarget)
        {
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }

        private CurrencyLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {
        }

    }
   
}
