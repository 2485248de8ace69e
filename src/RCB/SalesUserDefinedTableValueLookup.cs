/*
 * Opens the host's sales user defined values lookup on one table, and keeps at most one live
 * wrapper in a static field. Open disposes any earlier wrapper and binds a new one to the window's
 * Select Button and the Table_Values scroll's User Defined Table Value field. It then runs a
 * script that sets the index, the seed value and the table name prompt before redisplaying.
 */
using System;
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;

namespace RCB
{
    public class SalesUserDefinedTableValueLookup : DexLookupWindow
    {
        static SalesUserDefinedTableValueLookup _lookup;

        public static void Open(DexApplication hostApplication, short indexSeed, string salesUserDefinedTableValueSeed, string tableValuePrompt, LookupSelectHandler selectHandler)
        {
            // A null seed becomes empty so the escaped set statement below always has a string to
            // write.
            if (salesUserDefinedTableValueSeed == null)
            {
                salesUserDefinedTableValueSeed = "";
            }

            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }
            DexForm lookupForm = hostApplication.MainProduct.Forms["SOP_User_Defined_Values_Lookup"];
            DexWindow lookupWindow = lookupForm.Windows["SOP_User_Defined_Values_Lookup"];
            DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Table_Values"];
            DexWindowField lookupField = lookupScroll.Fields["User Defined Table Value"];

            _lookup = new SalesUserDefinedTableValueLookup(
              lookupWindow, lookupWindow.Fields["Select Button"], lookupField);
            _lookup.Open(selectHandler);

            using (DexScript script = hostApplication.CreateScript())
            {
                // The short index is written into the script as a plain number, not escaped: an
                // index of 3 produces a statement ending "to 3;".
                script.Append("set Index of window SOP_User_Defined_Values_Lookup" +
                    " of form SOP_User_Defined_Values_Lookup to " +
                    "" + indexSeed + ";\r\n");
                script.Append("set 'User Defined Table Value' " +
                    "of window SOP_User_Defined_Values_Lookup of form SOP_User_Defined_Values_Lookup to " +
                    " " + DexApplication.EscapeString(salesUserDefinedTableValueSeed) + ";\r\n");
                // The prompt text is written into '(L) Table Name', escaped in the same way as the
                // seed.
                script.Append("set '(L) Table Name' of window SOP_User_Defined_Values_Lookup" +
                    " of form SOP_User_Defined_Values_Lookup to " +
                    "" + DexApplication.EscapeString(tableValuePrompt) + ";\r\n");
                // Runs after index, seed and table name are set so the list is rebuilt from all
                // three.
                script.Append("run script 'Redisplay Button' of window SOP_User_Defined_Values_Lookup " +
                    "of form SOP_User_Defined_Values_Lookup;\r\n");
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

        private SalesUserDefinedTableValueLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
            : base(lookupWindow, selectButton, selectField)
        {
        }

    }

}
