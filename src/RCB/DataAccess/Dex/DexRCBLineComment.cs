/*
 * Dex-backed line comment that hands its factory, table and row index to its base.
 */
using System.Data;

namespace RCB.DataAccess.Dex
{
	public class DexRCBLineComment : RCBLineComment
	{
		internal DexRCBLineComment(DexRCBLineCommentFactory factory, DataTable table, int tableRowIndex)
            : base(factory, table, tableRowIndex)
		{
		}
	}
}
