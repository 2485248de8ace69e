/*
 * Opens the host's address lookup for one customer, and keeps at most one live wrapper in a static
 * field. Open returns at once when there is no customer number. Otherwise it disposes any earlier
 * wrapper and binds a new one to the window's Select Button and the scroll's Address Code field.
 * It then runs a script that sets the sort, customer number, name and address code and reruns the
 * Sort By script.
 */
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;

namespace RCB
{
    public class AddressLookup : DexLookupWindow
    {
        static AddressLookup _lookup;

        public static void Open(DexApplication hostApplication, string customerNumber, string customerName, string addressCode, LookupSelectHandler selectHandler)
        {
            // A null or empty customer number opens nothing and leaves any existing lookup
            // untouched, since this return comes before the dispose below.
            if (customerNumber == null || customerNumber == "")
            {
                return;
            }
            // Null name and code become empty strings so the escaped assignments below always have
            // a value.
            if (customerName == null)
            {
                customerName = "";
            }
            if (addressCode == null)
            {
                addressCode = "";
            }
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }
            DexForm lookupForm = hostApplication.MainProduct.Forms["Address_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Address_Lookup"];
            DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Address_Lookup_Scroll"];
            DexWindowField lookupField = lookupScroll.Fields["Address Code"];

            _lookup = new AddressLookup(
              lookupWindow, lookupWindow.Fields["Select Button"], lookupField);
            _lookup.Open(selectHandler);
            using (DexScript script = hostApplication.CreateScript())
            {
                // Each field is named with its window and form, so the script needs no default
                // form setting; Sort By is fixed at 1.
                script.Append("'Sort By' " +
                    "of window Address_Lookup of form Address_Lookup = 1;\r\n");
                script.Append("'Customer Number' " +
                    "of window Address_Lookup of form Address_Lookup = ");
                script.AppendEscapedString(customerNumber);
                script.Append(";\r\n");
                script.Append("'Customer Name' " +
                    "of window Address_Lookup of form Address_Lookup = ");
                script.AppendEscapedString(customerName);
                script.Append(";\r\n");
                script.Append("'Address Code' " +
                    "of window Address_Lookup of form Address_Lookup = ");
                script.AppendEscapedString(addressCode);
                script.Append(";\r\n");
                // Runs last so the window's sort script sees all the seeded values.
                script.Append("run script 'Sort By' " +
                    "of window Address_Lookup of form Address_Lookup;\r\n");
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

        private AddressLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {
        }

    }

}
