/*
 * Opens the host's payment terms lookup window and returns the selected Payment Terms ID through a
 * select handler. Open disposes any earlier instance in the static field, then creates and opens a
 * wrapper around the window's Select Button and the scroll's Payment Terms ID field. A script then
 * writes the seed into the window and redisplays it. UnMapEvents disposes the lookup when its
 * handler targets the given object.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

namespace RCB
{
    public class PaymentTermsLookup : DexLookupWindow
    {
        private PaymentTermsLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string paymentTermsSeed, LookupSelectHandler selectHandler)
        {
            // Null is treated as an empty seed.
            if (paymentTermsSeed == null)
                paymentTermsSeed = "";
            // Reopening first disposes the previous lookup, so a single instance exists.
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            DexForm lookupForm = hostApplication.MainProduct.Forms["Payment_Terms_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Payment_Terms_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Payment_Terms_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["Payment Terms ID"];

            _lookup = new PaymentTermsLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // Setting the field and then running Redisplay Button positions the list on the
                // seed. For example, "Net 30" is written escaped before the redisplay.
                script.Append("set 'Payment Terms ID' of window Payment_Terms_Lookup of form Payment_Terms_Lookup to  " + DexApplication.EscapeString(paymentTermsSeed) + ";\r\n");
                script.Append("run script 'Redisplay Button' of window Payment_Terms_Lookup of form Payment_Terms_Lookup;\r\n");
                script.Execute(hostApplication.MainProduct);
            }
        }

        private static PaymentTermsLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // A null handler, or one bound to a different target, leaves the lookup untouched.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
