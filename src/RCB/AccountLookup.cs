/*
 * Opens the host's account lookup window seeded from the caller's arguments, and keeps at most one
 * live wrapper in a static field. Open disposes any earlier wrapper and binds a new one to the
 * window, its Select Button and the scroll's Account Number field. It then runs a script that
 * fills the account segments, display series, sort order and type filters. UnMapEvents drops the
 * wrapper when its handler belongs to the given object.
 */
using System;
using LannoTro.GPFramework;
// Requires Jalvanix.DexToNET to be added as a reference.
using Jalvanix.DexToNET;
using RCB.DataAccess;

namespace RCB
{
    public class AccountLookup : DexLookupWindow
    {
        static AccountLookup _lookup;

        public static void Open(DexApplication hostApplication,
            string accountSeed, DisplaySeries displaySeries,
			bool includePosting, bool includeUnit, bool includeUnitAlloc,
			bool includePostingAlloc, SortOrder sortOrder, LookupSelectHandler selectHandler)
        {
			// Only the first character of the string global is used, so the global must be
			// non-empty. Example: separator '-' splits the seed "000-1100-00" into "000", "1100"
			// and "00".
			char accountSegmentSeperator = ((string)hostApplication.MainProduct.Globals["Account Segment Seperator"].Value)[0];
			if (accountSeed == null)
			{
				accountSeed = "";
			}
	        string[] lookupAccountSegments = accountSeed.Split(accountSegmentSeperator);

            // Disconnect from the lookup if it is already being used.
            if (_lookup != null)
            {
                _lookup.Dispose();
                _lookup = null;
            }

	        DexForm lookupForm = hostApplication.MainProduct.Forms["Account_Lookup"];
	        DexWindow lookupWindow = lookupForm.Windows["Account_Lookup"];
	        DexScrollingWindow lookupScroll = lookupForm.ScrollingWindows["Account_Scroll"];

	        _lookup = new AccountLookup(lookupWindow, lookupWindow.Fields["Select Button"], lookupScroll.Fields["Account Number"]);
	        _lookup.Open(selectHandler);

	        using (DexScript script = hostApplication.CreateScript())
	        {
		        script.Append("default form to Account_Lookup;\r\n");
		        script.Append("default window to Account_Lookup;\r\n");

		        script.Append("if not isopen(form Account_Lookup) then\r\n");
		        script.Append("abort script;\r\nend if;\r\n");

		        // Split of an empty seed still yields one empty element, so this check keeps an
		        // empty seed from writing a blank first component.
		        if (accountSeed.Length != 0)
		        {
			        for (int accountSegment = 0; accountSegment < lookupAccountSegments.Length; accountSegment++)
			        {
				        // Components count from one, hence the +1. The example seed writes
				        // component(1) = "000" through component(3) = "00", each trimmed and
				        // escaped.
				        script.Append("component(");
				        script.Append(accountSegment + 1);
				        script.Append(") of field '(L) Account Number' = ");
				        script.AppendEscapedString(lookupAccountSegments[accountSegment].Trim());
				        script.Append(";\r\n");
			        }
		        }

		        script.AppendFieldAssignment(lookupWindow.Fields["Display Series"], (short)displaySeries);
		        script.AppendFieldAssignment(lookupWindow.Fields["Sort By"], (short)sortOrder);

		        // A false flag writes nothing, so that account type field keeps whatever the
		        // window already holds.
		        if (includePosting)
		        {
			        script.AppendFieldAssignment(lookupWindow.Fields["(L) Account Type1"],
				        (short)AccountType.Posting);
		        }
	 		    if (includeUnit)
		        {
			        script.AppendFieldAssignment(lookupWindow.Fields["(L) Account Type2"],
				        (short)AccountType.Unit);
		        }
		        if (includeUnitAlloc)
		        {
			        script.AppendFieldAssignment(lookupWindow.Fields["(L) Account Type3"],
				        (short)AccountType.UnitAlloc);
		        }
		        if (includePostingAlloc)
		        {
			        script.AppendFieldAssignment(lookupWindow.Fields["(L) Account Type4"],
				        (short)AccountType.PostingAlloc);
		        }

		        // These run only after every field is set, so the window's own scripts filter and
		        // sort on the seeded values.
		        script.Append("run script 'Restricted Type' of window Account_Lookup;\r\n");
		        script.Append("run script delayed 'Sort By' of window Account_Lookup;\r\n");

				script.Execute(hostApplication.MainProduct);
	        }
        }

        public static void UnMapEvents(object eventTarget)
        {
            // The handler's target is compared by reference, so only the object that supplied the
            // handler can dispose the lookup this way.
            if (_lookup != null && _lookup.SelectHandler != null && _lookup.SelectHandler.Target == eventTarget)
            {
                _lookup.Dispose();
                _lookup = null;
            }
        }

	public enum DisplaySeries : short
	{
		All = 1,
	}

	public enum SortOrder : short
	{
		Account = 5,
	}

    private AccountLookup(DexWindow lookupWindow, DexWindowField selectButton, DexWindowField selectField)
        : base(lookupWindow, selectButton, selectField)
    {
    }

    }
}
