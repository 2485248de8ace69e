/*
 * Creates, reads, steps through, saves and deletes contract header rows in the Dex table
 * ME_Batch_Invoice_MSTR_HDR, keyed by ContractNumber_Key1, and loads and saves their detail rows
 * from ME_Batch_Invoice_MSTR_DTL. Each method looks the table up through the session's DexApp and
 * builds its own DexDataAdapter, so the only state shared between calls is the session given to
 * the constructor. Save and Delete both write through InternalSave, which stores the header, then
 * the lines, then new or changed line comments. Afterwards both unlock an Activity named by the
 * product id followed by the contract number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LannoTro.ActivityTracking;
using LannoTro.GPFramework;
using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex
{
	public class DexRCBContractFactory : RCBContractFactory
	{
		private DexRCBDataSession _rcbSession;

		public DexRCBContractFactory(DexRCBDataSession rcbSession)
		{
			this._rcbSession = rcbSession;
		}

		#region RCBContractFactory Members

		public override RCBDataSession RCBDataSession
		{
			get { return this._rcbSession; }
		}

		public override RCBContract New(bool autoGenerateContractNumber)
		{
			RCBContract newContract;

			DexTable contractTable = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_MSTR_HDR"];
			DexDataAdapter loader = new DexDataAdapter(contractTable);
			loader.SelectFields.AddAll();
			loader.SelectKey = contractTable.Keys["ContractNumber_Key1"];
			System.Data.DataTable data = loader.GetData(DataOrder.Ascending, 0);
			// A blank row is added to the table the header adapter returns, so the new contract's
			// row has the table's columns.
			System.Data.DataRow dataRow = data.NewRow();
			data.Rows.Add(dataRow);

			try
			{
				newContract = new DexRCBContract(this, data, 0, autoGenerateContractNumber);
			}
			catch
			{
				newContract = null;
			}

			return newContract;
		}

		public override RCBContract Load(string contractNumber)
		{
			RCBContract contract;

			DexTable contractTable = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_MSTR_HDR"];
			DexDataAdapter loader = new DexDataAdapter(contractTable);
			loader.SelectFields.AddAll();
			loader.SelectKey = contractTable.Keys["ContractNumber_Key1"];
			System.Data.DataTable data;
			DexTableField contractNumberField = contractTable.Fields["ME_Contract_Number"];
			// Start and end values are the same, so the range holds only rows with exactly this
			// contract number.
			loader.RangeStartValues[contractNumberField].Value = contractNumber;
			loader.RangeEndValues[contractNumberField].Value = contractNumber;

			data = loader.GetDataByRange(DataOrder.Ascending);

			// No match and more than one match both give null.
			if (data.Rows.Count != 1)
			{
				return null;
			}

			contract = new DexRCBContract(this, data, 0);

			return contract;
		}

		/// <summary>
		/// Presently sorts based on ContractNumber.
		/// </summary>
		public override RCBContract LoadNextContract(string contractNumber)
		{
			if (contractNumber == null)
			{
				throw new ArgumentNullException("contractNumber");
			}

			DexTable contractTable = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_MSTR_HDR"];
			DexDataAdapter loader = new DexDataAdapter(contractTable);
			loader.SelectFields.AddAll();
			loader.SelectKey = contractTable.Keys["ContractNumber_Key1"];
			System.Data.DataTable data;
			DexTableField contractNumberField = contractTable.Fields["ME_Contract_Number"];
			loader.RangeStartValues[contractNumberField].Value = contractNumber;
			// The range runs from the given number upward with an open end, so the first row is
			// either that contract itself or the next one after it.
			loader.RangeEndValues[contractNumberField].Fill();

			data = loader.GetDataByRange(DataOrder.Ascending, 2);

			if (data.Rows.Count == 0)
			{
				return null;
			}

			// With contracts A, B and C, asking for B gives rows B, C and returns C at index 1;
			// asking for BB, which doesn't exist, gives C first and returns it at index 0; asking
			// for C gives one row and null.
			if (data.Rows[0]["ME_Contract_Number"].Equals(contractNumber))
			{
				if (data.Rows.Count > 1)
				{
					return new DexRCBContract(this, data, 1);
				}
			}
			else
			{
				return new DexRCBContract(this, data, 0);
			}

			return null;
		}

		public override RCBContract LoadPreviousContract(string contractNumber)
		{
			DexTable contractTable = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_MSTR_HDR"];
			DexDataAdapter loader = new DexDataAdapter(contractTable);
			loader.SelectFields.AddAll();
			loader.SelectKey = contractTable.Keys["ContractNumber_Key1"];
			System.Data.DataTable data;
			DexTableField contractNumberField = contractTable.Fields["ME_Contract_Number"];
			// The range runs from an open start down to the given number and is read descending,
			// so the first row is that contract or the nearest one before it.
			loader.RangeStartValues[contractNumberField].Clear();
			loader.RangeEndValues[contractNumberField].Value = contractNumber;

			data = loader.GetDataByRange(DataOrder.Descending, 2);

			if (data.Rows.Count == 0)
			{
				return null;
			}

			if (data.Rows[0]["ME_Contract_Number"].Equals(contractNumber))
			{
				if (data.Rows.Count > 1)
				{
					return new DexRCBContract(this, data, 1);
				}
			}
			else
			{
				return new DexRCBContract(this, data, 0);
			}
			return null;
		}

		private void InternalSave(RCBContract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}

			DexTable contractTable = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_MSTR_HDR"];
			DexKey contractNumKey = contractTable.Keys["ContractNumber_Key1"];
			DexDataAdapter updater = new DexDataAdapter(contractTable);
			updater.SelectFields.AddAll();
			int rc = updater.Update(contract.DataTable, contractNumKey);
			// A result other than one updated row throws only when row 0 carries a non-blank error
			// in column 0; otherwise the save goes on.
			if (rc != 1)
			{
				string error = contract.DataTable.Rows[0].GetColumnError(0);
				if ((error != null) && (error.Trim().Length > 0))
				{
					throw new RCBDataException("", error);
				}
			}
			// Accepting changes here resets the header row state before the lines and comments are
			// written, so a failure after this point leaves the header already stored.
			contract.DataTable.AcceptChanges();
			SaveLines(contract.Lines);
			SaveLineComments(contract.Lines);
		}

		public override void Save(RCBContract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}

			((IEditableObject)contract).EndEdit();
			contract.ModifiedDate = this.RCBDataSession.GPSession.CurrentUserDate;
			contract.ModifiedUserId = this.RCBDataSession.GPSession.CurrentUser.Id;

			// A contract that fails validation throws before anything is written.
			if (!contract.Validate())
			{
				throw new RCBDataException("", string.Format(Warnings.DataObjectCannotBeSaved, Messages.Contract));
			}

			InternalSave(contract);

			Activity activity = new Activity(this.RCBDataSession.GPSession.CurrentCompany.CreateConnection(), 
				RCBConstants.DexRCBProductId.ToString() + contract.ContractNumber, _rcbSession.GPSession.CurrentUser.Id);
			// After a successful save the activity is unlocked and the contract goes back to view
			// status.
			activity.Unlock();
			contract.EditingStatus = ActivityStatus.View;
		}

		public override void Delete(RCBContract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}

			((IEditableObject)contract).CancelEdit();
			if(contract.IsNew)
				{
					return;
				}
			// have to use InternalSave because deleted cannot be validated
			Activity activity = new Activity(this.RCBDataSession.GPSession.CurrentCompany.CreateConnection(), RCBConstants.DexRCBProductId.ToString() +
				contract.ContractNumber, _rcbSession.GPSession.CurrentUser.Id);
			// The lock is taken only when activity tracking is on, but Unlock below runs either
			// way.
			if (Globals.EnableContractActivityTracking)
			{
				activity.Lock();
			}
			contract.EditingStatus = ActivityStatus.Deleted;

			// Lines are removed from the last index down, so removing one doesn't shift the
			// indices still to be visited.
			for (int i = contract.Lines.Count-1; i >= 0; i--)
			{
				contract.Lines.Remove(contract.Lines[i]);
			}
			// The header row is marked deleted, so InternalSave's update removes it instead of
			// writing it.
			contract.DataRow.Delete();

			InternalSave(contract);

			activity.Unlock();
			contract.EditingStatus = ActivityStatus.View;
		}

		#endregion

		#region RCBContractFactory Members

		internal override RCBContractLineCollection LoadLines(RCBContract contract)
		{
			DexTable lineTable = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_MSTR_DTL"];
			DexKey lineKey = lineTable.Keys["ContractNum_LineSeq_Key1"];
			DexTableField contractNumberField = lineTable.Fields["ME_Contract_Number"];
			DexTableField lineSequenceField = lineTable.Fields["Line Item Sequence"];
			DexDataAdapter lineAdapter = new DexDataAdapter(lineTable);
			lineAdapter.SelectFields.AddAll();
			lineAdapter.SelectKey = lineKey;
			// The contract number is fixed at both ends, while the cleared start and filled end of
			// the sequence field take in every line of that contract.
			lineAdapter.RangeStartValues[contractNumberField].Value = contract.ContractNumber;
			lineAdapter.RangeStartValues[lineSequenceField].Clear();
			lineAdapter.RangeEndValues[contractNumberField].Value = contract.ContractNumber;
			lineAdapter.RangeEndValues[lineSequenceField].Fill();
			System.Data.DataTable data = lineAdapter.GetDataByRange(DataOrder.Ascending);

			RCBContractLineCollection lines = new RCBContractLineCollection(this, contract, data);

			return lines;
		}

		internal override RCBContractLine NewLine(RCBContract contract, System.Data.DataTable table, int tableRowIndex)
		{
			return new DexRCBContractLine(this, contract, table, tableRowIndex);
		}

		internal override void SaveLines(RCBContractLineCollection contractLines)
		{
			DexTable lineTable = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_MSTR_DTL"];
			DexKey lineKey = lineTable.Keys["ContractNum_LineSeq_Key1"];
			DexDataAdapter lineLoader = new DexDataAdapter(lineTable);
			lineLoader.SelectFields.AddAll();
			// The updated row count isn't checked; failures are found from each row's column 0
			// error below.
			lineLoader.Update(contractLines.DataTable, lineKey);
				foreach (System.Data.DataRow row in  contractLines.DataTable.Rows)
				{
					string error = row.GetColumnError(0);
					if ((error != null) && (error.Trim().Length > 0))
					{
						// The first row with a non-blank error throws before AcceptChanges, so the
						// rows keep their pending state.
						throw new RCBDataException("", error);
					}
				}

			contractLines.DataTable.AcceptChanges();
		}


		private void SaveLineComments(RCBContractLineCollection contractLines)
		{
			RCBLineComment lineComment;
			foreach (RCBContractLine line in contractLines)
			{
				lineComment = line.LineComment;
				// Lines without a comment are skipped, and only new or changed comments are passed
				// to the session's LineComments for saving.
				if (lineComment != null)
				{
					if (lineComment.IsNew || lineComment.IsChanged)
					{
						this._rcbSession.LineComments.Save(lineComment);
					}
				}
			}
		}
		#endregion
	}
}
