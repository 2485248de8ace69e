/*
 * Dex-backed contract class that hands its factory, data table and row index to its base.
 */
using System.Data;

namespace RCB.DataAccess.Dex
{
	public class DexRCBContractClass : RCBContractClass
	{
		internal DexRCBContractClass(DexRCBContractClassFactory factory, DataTable table, int tableRowIndex)
			: base(factory, table, tableRowIndex)
		{
		}
	}
}
