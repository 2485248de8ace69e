/*
 * Ties contract number handling to the Dexterity-backed session: reserving a new number and
 * releasing one both go through the session's setup options factory.
 */
using Jalvanix.DexToNET;
using System.Data;

namespace RCB.DataAccess.Dex
{
	public class DexRCBContract : RCBContract
	{
		#region Constructors

		internal DexRCBContract(DexRCBContractFactory factory, DataTable table, int tableRowIndex, bool autoGenerateContractNumber)
			: base(factory, table, tableRowIndex, autoGenerateContractNumber)
		{

		}

		internal DexRCBContract(DexRCBContractFactory factory, DataTable table, int tableRowIndex)
			: base(factory, table, tableRowIndex)
		{

		}

		protected override string GenerateContractNumber()
		{
			RCBSetupOptionsFactory optionsFactory = Factory.RCBDataSession.Options;
			return optionsFactory.ReserveNextContractNumber();
		}

		/// <summary>
		/// Gives back a number reserved by GenerateContractNumber through the same options factory.
		/// </summary>
		protected override void ReleaseContractNumber(string contractNumber)
		{
			RCBSetupOptionsFactory optionsFactory = Factory.RCBDataSession.Options;
			optionsFactory.ReleaseNextContractNumber(contractNumber);
		}
		#endregion
	}
}
