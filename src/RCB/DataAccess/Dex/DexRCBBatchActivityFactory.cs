/*
 * Creates, loads, saves and clears the batch activity record kept in the
 * ME_Recurring_Batch_Avtivity table of the product with the RCB Dex product id. Each method builds
 * a fresh DexDataAdapter keyed on Bnumber_Key1P. New and Load return an activity bound to row 0 of
 * the DataTable they fetch, and Save later hands that same DataTable to the adapter's Update.
 * Clear chains Load, a row delete and Save.
 */
using System.Data;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;


namespace RCB.DataAccess.Dex
{
    public class DexRCBBatchActivityFactory : RCBBatchActivityFactory
    {
        /// <summary>
        /// Session that supplies the Dex application; it is set once in the constructor.
        /// </summary>
        private DexRCBDataSession _rcbSession;

        public DexRCBBatchActivityFactory(DexRCBDataSession rcbSession)
        {
            _rcbSession = rcbSession;
        }

        public override RCBDataSession RCBDataSession
        {
            get { return (_rcbSession); }
        }

        public override RCBBatchActivity New()
        {
            RCBBatchActivity batchActivity;

            DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Recurring_Batch_Avtivity"];
            DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

            // Load all fields.
            dexDataAdapter.SelectFields.AddAll();

            dexDataAdapter.SelectKey = dexTable.Keys["Bnumber_Key1P"];

            // Important!!! This statement declares and loads the _factoryTable for this instance of the BatchActivityFactory.
            DataTable factoryTable = dexDataAdapter.GetData(DataOrder.Ascending, 0);

            // The table from GetData provides the columns. A blank row is added to it before the
            // activity is created on row 0.
            DataRow newRow = factoryTable.NewRow();
            factoryTable.Rows.Add(newRow);

            batchActivity = new DexRCBBatchActivity(_rcbSession.DexApp, factoryTable, 0);

            return (batchActivity);
        }

        public override RCBBatchActivity Load()
        {
            RCBBatchActivity batchActivity;

            DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Recurring_Batch_Avtivity"];
            DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

            // Load all fields.
            dexDataAdapter.SelectFields.AddAll();

            dexDataAdapter.SelectKey = dexTable.Keys["Bnumber_Key1P"];

            // Important!!! This statement declares and loads the _factoryTable for this instance of the RCBBatchActivityFactory.
            DataTable factoryTable = dexDataAdapter.GetData();

            // An empty result gives null rather than an exception, and Clear relies on that to
            // skip the delete.
            if (factoryTable.Rows.Count == 0)
            {
                return (null);
            }

            // Only the first row is used, even if the table holds more than one.
            batchActivity = new DexRCBBatchActivity(_rcbSession.DexApp, factoryTable, 0);

            return (batchActivity);
        }

        public override void Save(RCBBatchActivity batchActivity)
        {
            // GetChanges returns null when no row was added, modified or deleted. An untouched
            // activity therefore raises a NothingToSave warning instead of reaching Update.
            if (batchActivity.DataTable.GetChanges() == null)
            {
                throw new RCBDataException("", Warnings.NothingToSave);
            }

            DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_Recurring_Batch_Avtivity"];
            DexKey dexKey = dexTable.Keys["Bnumber_Key1P"];

            DexDataAdapter dataAdapter = new DexDataAdapter(dexTable);

            // Load all of the fields.
            dataAdapter.SelectFields.AddAll();

            // Update writes the pending row changes, using Bnumber_Key1P to locate the record. Any
            // count other than one affected row is treated as a failure.
            int rowsAffected = dataAdapter.Update(batchActivity.DataTable, dexKey);

            if (rowsAffected != 1)
            {
                // The exception message is the column error stored on column 0 of the first row.
                throw new RCBDataException("", batchActivity.DataTable.Rows[0].GetColumnError(0));
            }

            // AcceptChanges runs only after a successful update, so a failed save keeps the row's
            // pending changes for another attempt.
            batchActivity.DataTable.AcceptChanges();
        }

        public override void Clear()
        {
            RCBContractFactory rcbContractFactory = _rcbSession.Contracts;
            RCBBatchActivity batchActivity = Load();

            if (batchActivity != null)
            {
                // Delete marks the loaded row as deleted, and the following Save passes that
                // deletion to Update.
                batchActivity.DataTable.Rows[0].Delete();
                Save(batchActivity);
            }
        }
    }


}
