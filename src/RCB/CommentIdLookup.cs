/*
 * Opens the host's comment lookup seeded with a comment ID, and keeps at most one live wrapper in
 * a static field. Open disposes any earlier wrapper and binds a new one to the window's Select
 * Button and the scroll's Comment ID field. It then runs a script that sets the seed and sort and
 * runs the redisplay script.
 */
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;
using RCB.DataAccess;

namespace RCB
{
    public class CommentIdLookup : DexLookupWindow
    {
        static CommentIdLookup _lookup;

        public static void Open(DexApplication hostApplication, string commentIdSeed, LookupSelectHandler selectHandler)
        {
            // A null seed becomes empty, so the escaped set statement below always has a string to
            // write.
            if (commentIdSeed == null)
            {
                commentIdSeed = "";
            }

            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }
            DexForm lookupForm = hostApplication.MainProduct.Forms["Comment_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["Comment_Lookup"];
            DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Comment_Lookup_Scroll"];
            DexWindowField lookupField = lookupScroll.Fields["Comment ID"];

            _lookup = new CommentIdLookup(
              lookupWindow, lookupWindow.Fields["Select Button"], lookupField);
            _lookup.Open(selectHandler);
            
            using (DexScript script = hostApplication.CreateScript())
            {
                // The seed goes through EscapeString before being concatenated into the script
                // text; the sort field is then fixed at 1.
                script.Append("set 'Comment ID' " +
                    "of window Comment_Lookup of form Comment_Lookup to " +
                    " " + DexApplication.EscapeString(commentIdSeed) + ";\r\n");
                script.Append("set '(L) Sort By' " +
                    "of window Comment_Lookup of form Comment_Lookup to 1;\r\n");
                // Runs after both fields are set so the list is rebuilt from the seed and sort.
                script.Append("run script 'Redisplay Button' " +
                    "of window Comment_Lookup " +
                    "of form Comment_Lookup;\r\n");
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

        private CommentIdLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {
        }

    }

}
