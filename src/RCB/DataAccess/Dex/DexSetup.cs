/*
 * Creates, loads and saves the single setup record of the ME_Batch_Invoice_SETP table through
 * DexDataAdapter, wrapping each in a DexRCBSetupOptions built on row 0 of the resulting DataTable.
 * Contract numbering is layered on top: ReserveNextContractNumber loads the setup, skips numbers
 * already used by a contract, optionally locks the chosen number through an Activity record, then
 * stores the next number with Save. ReleaseNextContractNumber undoes that only when no later
 * number has been handed out and neither number has a contract.
 */
using System;

using LannoTro.ActivityTracking;

using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex {
	public class DexRCBSetupOptionsFactory : RCBSetupOptionsFactory {

		#region Private Members

		/// <summary>
		/// The session that supplies the Dexterity application, the GP session and the contract
		/// factory to every method below.
		/// </summary>
		private DexRCBDataSession _rcbSession;

		#endregion Private Members

		#region Constructors

		public DexRCBSetupOptionsFactory(DexRCBDataSession rcbSession) {
			_rcbSession = rcbSession;
		}

		#endregion Constructors

		#region Properties

		public override RCBDataSession RCBDataSession {
			get { return _rcbSession; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Builds a setup record in memory with default values; nothing is written until Save is
		/// called with the returned options.
		/// </summary>
		public override RCBSetupOptions New() {

			DexRCBSetupOptions options;

			DexTable t = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_SETP"];
			DexDataAdapter a = new DexDataAdapter(t);
			a.SelectFields.AddAll();
			a.SelectKey = t.Keys["ME_Batch_Invoice_SETP_Key1"];
			// The fetched table supplies the column layout that NewRow needs for the default row.
			System.Data.DataTable dt = a.GetData(DataOrder.Ascending, 0);

			// Enum-backed columns store their Int16 codes through explicit casts, and user-defined
			// prompt columns start blank.
			System.Data.DataRow dr = dt.NewRow();
			dr["SETUPKEY"] = (short)1;
			dr["ME_Rollback_Enabled"] = true;
			dr["ME_Contract_Number"] = "CTR000000000001";
			dr["PRCHLDID"] = "";
			dr["MEAllowDiscontinuedItems"] = "";
			dr["MEAllowInactiveCustomers"] = "";
			dr["MEProcessCustomerHold"] = "";
			dr["ME_Use_Seperate_Shipping"] = false;
			dr["ME_Update_Contract_From_"] = (short)RolldownBehaviour.PromptUser;
			dr["ME_Update_Contr_ItemRG"] = (short)RolldownBehaviour.PromptUser;
			dr["ME_Billing_Options_RG"] = (short)BillingCycleType.InArrears;
			dr["USRDFPR1"] = "";
			dr["USRDRPR2"] = "";
			dr["USRDRPR3"] = "";
			dr["USRDRPR4"] = "";
			dr["USRDRPR5"] = "";
			dr["USRDRPR6"] = "";
			dr["USRDRPR7"] = "";
			dr["USRDRPR8"] = "";
			dr["USRDRPR9"] = "";
			dr["USRDRP10"] = "";
			dr["USRDRP11"] = "";
			dr["USRDRP12"] = "";
			dr["USRDFPR13"] = "";
			dr["USRDFPR14"] = "";
			dr["USRDFPR15"] = "";
			dr["USRDFPR16"] = "";
			dr["Prorate"] = true;
			dr["ProrateHow"] = (short)ProrateHow.Months;
			dr["ProrateTo"] = (short)ProrateTo.Nearest;
			dr["ROUNDTO"] = (short)RoundingTo.Nearest;
			dr["ROUNDHOW"] = (short)RoundHow.Multiple;
			dr["RNDGAMNT"] = 0.01d;
			dr["User_Defined_Prompt01"] = "";
			dr["User_Defined_Prompt02"] = "";
			dr["User_Defined_Prompt03"] = "";
			dr["User_Defined_Prompt04"] = "";
			dr["User_Defined_Prompt05"] = "";
			dr["User_Defined_Prompt06"] = "";
			dr["User_Defined_Prompt07"] = "";
			dr["User_Defined_Prompt08"] = "";
			dr["CrtDefInOpenPer"] = false;
			dr["VALNOTEC_ItemDescription"] = (short)ItemDescription.ItemDescID;
			dr["ME_Rollback_AllowMulti"] = false;
			dr["DocumentCreationGrouping"] = (short)0;
			dr["Default_Item_Class_on_Co"] = false;
			dr["ME_Enable_ItemClassGroup"] = false;
			dr["ME_Rollback_OptionsRG"] = (short)0;
			dr["ME_Enable_End_Contract"] = false;
			dr["ME_End_Contract_Options"] = (short)0;
			dt.Rows.Add(dr);

			// The options wrap row 0 of the table and keep a reference to this factory.
			options = new DexRCBSetupOptions(this, _rcbSession.DexApp, dt, 0);
			return options;
		}

		/// <summary>
		/// Returns null rather than throwing when the setup table holds no record, so callers must
		/// handle a missing setup.
		/// </summary>
		public override RCBSetupOptions Load() {
			DexRCBSetupOptions options;

			DexTable t = this._rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_SETP"];
			DexDataAdapter a = new DexDataAdapter(t);
			a.SelectFields.AddAll();
			a.SelectKey = t.Keys["ME_Batch_Invoice_SETP_Key1"];
			
			System.Data.DataTable dt = a.GetData();
			if (dt.Rows.Count == 0) {
				return null;
			}

			options = new DexRCBSetupOptions(this, _rcbSession.DexApp, dt, 0);
			return options;
		}

		/// <summary>
		/// Writes the options' DataTable back through the table's first key and expects exactly one
		/// row to be affected.
		/// </summary>
		public override void Save(RCBSetupOptions options) {

			System.Data.DataTable dataTable = options.DataTable;
			// A table with no pending changes is rejected with a NothingToSave warning instead of
			// issuing an update.
			if (dataTable.GetChanges() == null) {
				RCBDataException rcbDataException = new RCBDataException("", Warnings.NothingToSave);
				throw rcbDataException;
			}

			DexTable t = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Batch_Invoice_SETP"];
			DexKey key = t.Keys["ME_Batch_Invoice_SETP_Key1"];

			DexDataAdapter a = new DexDataAdapter(t);
			a.SelectFields.AddAll();
			int count = a.Update(dataTable, key);
			if (count != 1) {
				// Any affected count other than 1 throws, with the message taken from the first
				// row's error on column 0.
				RCBDataException exception = new RCBDataException("", dataTable.Rows[0].GetColumnError(0));
				throw exception;
			}
			// Clears the change state only after a successful update, so an unchanged second Save
			// throws NothingToSave.
			dataTable.AcceptChanges();
		}

		/// <summary>
		/// Returns the first free contract number and leaves the stored next number one increment
		/// beyond it.
		/// </summary>
		public override String ReserveNextContractNumber() {
			RCBContractFactory contractFactory;
			RCBSetupOptions options;
			String result = null;
			bool reserved = false;

			contractFactory = this._rcbSession.Contracts;
			options = Load();
			// At most 100 candidates are tried; a number already used by a contract, or a lookup
			// that throws, moves the in-memory next number on by one increment and tries again,
			// and these increments are persisted only by the Save after the loop.
			for (int maxRetries = 1; !reserved && maxRetries <= 100; maxRetries++) {
				try {
					result = options.NextContractNumber;
					if (contractFactory.Load(result) == null) {
						reserved = true;
					} else {
						options.NextContractNumber = RCBUtils.IncrementString(options.NextContractNumber);
					}
				}
				catch {
					options.NextContractNumber = RCBUtils.IncrementString(options.NextContractNumber);
				}
			}

			if (reserved) {
				try {
					// The activity key joins the product id with the number just reserved, because
					// NextContractNumber still equals result until the increment below.
					Activity activity = new Activity(
						this.RCBDataSession.GPSession.CurrentCompany.CreateConnection(),
						RCBConstants.DexRCBProductId.ToString() + options.NextContractNumber,
						_rcbSession.GPSession.CurrentUser.Id);
					if (Globals.EnableContractActivityTracking) {
						activity.Lock();
					}

					// Advancing and saving after the lock means the next reservation starts from
					// the following number.
					options.NextContractNumber = RCBUtils.IncrementString(options.NextContractNumber);
					this.Save(options);
				}
				catch {
					// Any failure while locking or saving is reported as a connection failure,
					// replacing the original exception.
					throw new RCBDataException("", Warnings.ConnectionFailure);
				}

			} else {
				// All 100 candidates were in use or failed, so no number is returned.
				throw new RCBDataException("", Warnings.CouldNotGenerateNextContractNumber);
			}

			return result;
		}

		/// <summary>
		/// Rolls the stored next number back to the released one, but only when no later
		/// reservation has moved it on.
		/// </summary>
		public override void ReleaseNextContractNumber(String releaseContractNumber) {

			RCBContractFactory contractFactory;
			RCBSetupOptions options;

			contractFactory = this._rcbSession.Contracts;
			options = this.Load();
			// For example, releasing A succeeds only while the stored next number equals
			// IncrementString(A); otherwise the call returns without changes.
			if (options.NextContractNumber == RCBUtils.IncrementString(releaseContractNumber)) {
				RCBContract contract;
				contract = contractFactory.Load(options.NextContractNumber);
				if (contract == null) {
					contract = contractFactory.Load(releaseContractNumber);
					if (contract == null) {
						// Both the next number and the released number must be free of contracts
						// before the counter is stepped back and saved.
						options.NextContractNumber = releaseContractNumber;
						this.Save(options);
						try {
							Activity activity = new Activity(
								this.RCBDataSession.GPSession.CurrentCompany.CreateConnection(),
								RCBConstants.DexRCBProductId.ToString() + options.NextContractNumber,
								_rcbSession.GPSession.CurrentUser.Id);
							// Removes the lock taken for this number under the same key used when
							// reserving; failures here are ignored, so the rollback stays saved
							// even when unlocking fails.
							activity.Unlock();
						}
						catch {
						}
					}
				}
			}
		}

		#endregion Methods

	}

	#region DexRCBSetupOptions

	/// <summary>
	/// Adds nothing to RCBSetupOptions; the internal constructor means only code in this assembly,
	/// such as the factory above, creates instances.
	/// </summary>
	public class DexRCBSetupOptions : RCBSetupOptions {

		#region Constructors

		internal DexRCBSetupOptions(
			DexRCBSetupOptionsFactory factory,
			DexApplication dexApp,
			System.Data.DataTable table,
			int tableRowIndex) :
			base(factory, dexApp, table, tableRowIndex) {
		}

		#endregion Constructors

	}

	#endregion DexRCBSetupOptions

}
