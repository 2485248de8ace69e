/*
 * Implements the deferral profile group factory over the ME_Deferral_Profile_Group table, using a
 * DexDataAdapter with the DeferalProfileGroup key for each read and write. New binds a group to a
 * blank row added to the fetched table. Load narrows the range to one DeferralProfileGroupID and
 * requires exactly one match. Save sends the bound DataTable through Update before accepting its
 * changes.
 */
using System.Data;
using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex
{
	public class DexRCBDeferralProfileGroupFactory : RCBDeferralProfileGroupFactory
	{
		private DexRCBDataSession _rcbSession;

		public DexRCBDeferralProfileGroupFactory(DexRCBDataSession rcbSession)
		{
			_rcbSession = rcbSession;
		}

		public override RCBDataSession RCBDataSession
		{
			get { return (_rcbSession); }
		}

		public override RCBDeferralProfileGroup New()
		{
			RCBDeferralProfileGroup deferralProfileGroup;

			DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Deferral_Profile_Group"];
			DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

			// Load all fields.
			dexDataAdapter.SelectFields.AddAll();

			dexDataAdapter.SelectKey = dexTable.Keys["DeferalProfileGroup"];

			DataTable factoryTable = dexDataAdapter.GetData(DataOrder.Ascending, 0);

			// The blank row is appended to the fetched table, and the group is created on row 0.
			DataRow newRow = factoryTable.NewRow();
			factoryTable.Rows.Add(newRow);

			deferralProfileGroup = new DexRCBDeferralProfileGroup(this, factoryTable, 0);

			return (deferralProfileGroup);
		}

		public override RCBDeferralProfileGroup Load(string deferralProfileGroupId)
		{
			RCBDeferralProfileGroup deferralProfileGroup;

			DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Deferral_Profile_Group"];
			DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

			// Load all fields.
			dexDataAdapter.SelectFields.AddAll();

			dexDataAdapter.SelectKey = dexTable.Keys["DeferalProfileGroup"];

			DexTableField dexField = dexTable.Fields["DeferralProfileGroupID"];
			// Identical start and end values confine the range to a single group id.
			dexDataAdapter.RangeStartValues[dexField].Value = deferralProfileGroupId;
			dexDataAdapter.RangeEndValues[dexField].Value = deferralProfileGroupId;

			DataTable factoryTable = dexDataAdapter.GetDataByRange(DataOrder.Ascending);

			// No match, or more than one, raises RCBIdDoesNotExistException.
			if (factoryTable.Rows.Count != 1)
			{
				throw new RCBIdDoesNotExistException();
			}

			deferralProfileGroup = new DexRCBDeferralProfileGroup(this, factoryTable, 0);

			return (deferralProfileGroup);
		}

		public override void Save(RCBDeferralProfileGroup deferralProfileGroup)
		{
			DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Deferral_Profile_Group"];
			DexKey dexKey = dexTable.Keys["DeferalProfileGroup"];

			DexDataAdapter dataAdapter = new DexDataAdapter(dexTable);

			// Load all of the fields.
			dataAdapter.SelectFields.AddAll();

			int rowsAffected = dataAdapter.Update(deferralProfileGroup.DataTable, dexKey);

			// A count other than one fails only when column 0 of row 0 has non-blank error text.
			// Empty or whitespace-only error text lets the save go on.
			if (rowsAffected != 1)
			{
				string errorMessage = deferralProfileGroup.DataTable.Rows[0].GetColumnError(0);
				if (errorMessage != null && errorMessage.Trim().Length > 0)
				{
					throw new RCBDataException("", errorMessage);
				}
			}

			// Marks every row of the table unchanged once Update has returned without a thrown
			// error.
			deferralProfileGroup.DataTable.AcceptChanges();
		}
	}


}
