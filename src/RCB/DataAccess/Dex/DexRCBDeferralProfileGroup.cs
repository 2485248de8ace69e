/*
 * Dex-backed deferral profile group that passes its factory, table and row index unchanged to its
 * base.
 */
using System.Data;

namespace RCB.DataAccess.Dex
{
	public class DexRCBDeferralProfileGroup : RCBDeferralProfileGroup
	{
		internal DexRCBDeferralProfileGroup(DexRCBDeferralProfileGroupFactory factory, DataTable table, int tableRowIndex)
			: base(factory, table, tableRowIndex)
		{
		}
	}
}
