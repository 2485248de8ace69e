/*
 * Opens the host's customer lookup window and passes the chosen customer number back through a
 * select handler. Open disposes any earlier instance held in the static field and resolves the
 * form, window, scroll and select field by name. It then opens a new wrapper with the handler and
 * runs a script that seeds the window. UnMapEvents lets an owner drop the lookup it opened.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class CustomerLookup : DexLookupWindow
    {
        private CustomerLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string customerNumber, string customerName, LookupSelectHandler selectHandler)
        {
            if (customerNumber == null)
                customerNumber = "";
            if (customerName == null)
                customerName = "";
            // Only one customer lookup is kept at a time, so reopening disposes the previous one
            // first.
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["Customer_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Customer_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Customer_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Customer Number"];

            _lookup = new CustomerLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // INITIALIZE gets 1, 0, the escaped number and name, then four escaped empty
                // strings. For example, number "A100" with a null name sends "A100" and an escaped
                // empty string.
                script.Append("call INITIALIZE" +
                    " of form Customer_Lookup, 1, 0, \r\n" +
                    DexApplication.EscapeString(customerNumber) + ", \r\n" +
                    DexApplication.EscapeString(customerName) + ", \r\n" +
                    DexApplication.EscapeString("") + ", " + DexApplication.EscapeString("") + ", " + DexApplication.EscapeString("") + ", " + DexApplication.EscapeString("") + ";\r\n ");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static CustomerLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Matches on the handler's Target, so a lookup opened for some other object is kept. A
            // null handler never matches.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
