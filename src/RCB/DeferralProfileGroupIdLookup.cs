/*
 * Opens the deferral profile group lookup window from the product keyed by
 * RCBConstants.DexRCBProductId and returns the chosen DeferralProfileGroupID through a select
 * handler. Open disposes any earlier instance in the static field, then builds and opens a new
 * wrapper. After that it runs a script that writes the seed into the window and redisplays it.
 * UnMapEvents disposes the lookup only for the object its handler targets.
 */
using System.Linq;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;

using RCB.DataAccess;

namespace RCB
{
    public class DeferralProfileGroupIdLookup : DexLookupWindow
    {
        private DeferralProfileGroupIdLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {

        }

        public static void Open(DexApplication hostApplication, string deferralProfileGroupSeed, LookupSelectHandler selectHandler)
        {
            // A null seed becomes an empty string before it is escaped into the script.
            if (deferralProfileGroupSeed == null)
                deferralProfileGroupSeed = "";
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

            // The form lookup and the script execution both use this same product id rather than
            // MainProduct.
            DexForm lookupForm = hostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Deferral_Profile_Group_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["ME_Deferral_Profile_Group_Lookup"];
            DexScrollingWindow scrollingWindow = lookupForm.ScrollingWindows["Deferral_Profile_Group_Lookup_Scroll"];

            DexWindowField selectField = scrollingWindow.Fields["DeferralProfileGroupID"];

            _lookup = new DeferralProfileGroupIdLookup(lookupWindow, lookupWindow.Fields["Select Button"], selectField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The seed is written to the window field first, and Redisplay Button then runs
                // from that value. For seed "GRP1", the field is set to the escaped "GRP1" before
                // the redisplay.
                script.Append("set 'DeferralProfileGroupID' of window ME_Deferral_Profile_Group_Lookup of form ME_Deferral_Profile_Group_Lookup to  " + DexApplication.EscapeString(deferralProfileGroupSeed) + ";\r\n");
                script.Append("run script 'Redisplay Button' of window ME_Deferral_Profile_Group_Lookup of form ME_Deferral_Profile_Group_Lookup;\r\n");
                script.Execute(hostApplication.Products[RCBConstants.DexRCBProductId]);
            }
        }
        
        private static DeferralProfileGroupIdLookup _lookup;


        public static void UnMapEvents(object eventTarget)
        {
            // Disposes and clears the shared instance only when the handler's Target is the given
            // object; a null handler is skipped.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }
    }
}
