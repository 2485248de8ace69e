/*
 * Opens the host's item class lookup seeded with an item class code, and keeps at most one live
 * wrapper in a static field. Open disposes any earlier wrapper and binds a new one to the window's
 * Select Button and the Item_Class_Scroll's Item Class Code field. It then runs a script that sets
 * the seed and runs the redisplay script.
 */
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;

namespace RCB
{
    public class IvItemClassCodeLookup : DexLookupWindow
    {
        static IvItemClassCodeLookup _lookup;

        public static void Open(DexApplication hostApplication, string IvItemClassCodeIdSeed, LookupSelectHandler selectHandler)
        {
            // A null seed becomes empty, so the escaped set statement below always has a string to
            // write.
            if (IvItemClassCodeIdSeed == null)
            {
                IvItemClassCodeIdSeed = "";
            }

            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }
            DexForm lookupForm = hostApplication.MainProduct.Forms["IV_Item_Class_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["IV_Item_Class_Lookup"];
            DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Item_Class_Scroll"];
            DexWindowField lookupField = lookupScroll.Fields["Item Class Code"];

            _lookup = new IvItemClassCodeLookup(
              lookupWindow, lookupWindow.Fields["Select Button"], lookupField);
            _lookup.Open(selectHandler);
            
            using (DexScript script = hostApplication.CreateScript())
            {
                // Sets the escaped seed into the window's Item Class Code field, then runs the
                // redisplay script so the list is rebuilt from it; no sort field is set here.
                script.Append("set 'Item Class Code' " +
                    "of window IV_Item_Class_Lookup of form IV_Item_Class_Lookup to " +
                    " " + DexApplication.EscapeString(IvItemClassCodeIdSeed) + ";\r\n");
                script.Append("run script 'Redisplay Button' " +
                    "of window IV_Item_Class_Lookup " +
                    "of form IV_Item_Class_Lookup;\r\n");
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

        private IvItemClassCodeLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {
        }

    }

}
