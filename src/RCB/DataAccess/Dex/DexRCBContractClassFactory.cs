/*
 * Creates, loads and saves contract class records in the ME_Batch_Invoice_Contract_CLASS table,
 * through DexDataAdapter instances keyed on BICContactClass_Key1. Load narrows the range to one
 * contract class id and requires exactly one match. Save pushes the bound DataTable through Update
 * and then accepts its changes.
 */
using System.Data;
using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex
{
	public class DexRCBContractClassFactory : RCBContractClassFactory
	{
		private DexRCBDataSession _rcbSession;

		public DexRCBContractClassFactory(DexRCBDataSession rcbSession)
		{
			_rcbSession = rcbSession;
		}

		public override RCBDataSession RCBDataSession
		{
			get { return (_rcbSession); }
		}

		public override RCBContractClass New()
		{
			RCBContractClass contractClass;

			DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_Contract_CLASS"];
			DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

			// Load all fields.
			dexDataAdapter.SelectFields.AddAll();

			dexDataAdapter.SelectKey = dexTable.Keys["BICContactClass_Key1"];

			DataTable factoryTable = dexDataAdapter.GetData(DataOrder.Ascending, 0);

			// A blank row is appended to the fetched table, and the contract class is created on
			// row 0.
			DataRow newRow = factoryTable.NewRow();
			factoryTable.Rows.Add(newRow);

			contractClass = new DexRCBContractClass(this, factoryTable, 0);

			return (contractClass);
		}

		public override RCBContractClass Load(string contractClassId)
		{
			RCBContractClass contractClass;

			DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_Contract_CLASS"];
			DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

			// Load all fields.
			dexDataAdapter.SelectFields.AddAll();

			dexDataAdapter.SelectKey = dexTable.Keys["BICContactClass_Key1"];

			DexTableField dexField = dexTable.Fields["ME_Contract_Class"];
			// Setting the range start and end to the same id limits GetDataByRange to that one
			// contract class.
			dexDataAdapter.RangeStartValues[dexField].Value = contractClassId;
			dexDataAdapter.RangeEndValues[dexField].Value = contractClassId;

			DataTable factoryTable = dexDataAdapter.GetDataByRange(DataOrder.Ascending);

			// Zero matches and several matches both raise RCBIdDoesNotExistException.
			if (factoryTable.Rows.Count != 1)
			{
				throw new RCBIdDoesNotExistException();
			}

			contractClass = new DexRCBContractClass(this, factoryTable, 0);

			return (contractClass);
		}

		public override void Save(RCBContractClass contractClass)
		{
			DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_Contract_CLASS"];
			DexKey dexKey = dexTable.Keys["BICContactClass_Key1"];

			DexDataAdapter dataAdapter = new DexDataAdapter(dexTable);

			// Load all of the fields.
			dataAdapter.SelectFields.AddAll();

			int rowsAffected = dataAdapter.Update(contractClass.DataTable, dexKey);

			// Unlike the batch activity save, a count other than one is an error here only when
			// column 0 of the first row carries non-blank error text.
			if (rowsAffected != 1)
			{
				string errorMessage = contractClass.DataTable.Rows[0].GetColumnError(0);
				if (errorMessage != null && errorMessage.Trim().Length > 0)
				{
					throw new RCBDataException("", errorMessage);
				}
			}

			// Also reached when Update affected no rows but left no error text, so the table's
			// changes are accepted in that case too.
			contractClass.DataTable.AcceptChanges();
		}

	}
}
