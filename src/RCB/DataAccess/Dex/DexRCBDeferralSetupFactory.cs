/*
 * Loads the deferral setup record from the PP_Prepayment_SETUP table of the product with the RED
 * product id, using the PP_Prepayment_Setup_Key1 key. It returns a DexRCBDeferralSetup bound to
 * row 0 of the result, or null.
 */
using System.Data;
using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex
{
    public class DexRCBDeferralSetupFactory : RCBDeferralSetupFactory
    {
        private DexRCBDataSession _rcbSession;

        public DexRCBDeferralSetupFactory(DexRCBDataSession rcbSession)
        {
            _rcbSession = rcbSession;
        }

        public override RCBDataSession RCBDataSession
        {
            get { return (_rcbSession); }
        }

        public override RCBDeferralSetup Load()
        {
            // Any exception while opening the product, table or key, or while fetching data, is
            // swallowed and returned as null. That is the same result as an empty table, so
            // callers cannot tell the two apart.
            try
            {
                RCBDeferralSetup rcbDeferralSetup = null;

                DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexREDProductId].Tables["PP_Prepayment_SETUP"];
                DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

                // Load all fields.
                dexDataAdapter.SelectFields.AddAll();

                dexDataAdapter.SelectKey = dexTable.Keys["PP_Prepayment_Setup_Key1"];

                DataTable resultsTable = dexDataAdapter.GetData();

                if (resultsTable.Rows.Count == 0)
                {
                    return (null);
                }
                else
                {
                    rcbDeferralSetup = new DexRCBDeferralSetup(_rcbSession.DexApp,
                        resultsTable, 0);
                    return (rcbDeferralSetup);
                }
            }
            catch
            {
                return (null);
            }
        }
    }


}
