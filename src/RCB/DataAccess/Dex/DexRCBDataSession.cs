/*
 * Ties an RCB data session to a Dex application and a GP session. The constructor builds one Dex
 * factory of each kind and passes this session to it, so the factories can reach DexApp later. The
 * properties return those same instances for the session's lifetime. IsModuleRegistered runs a
 * one-line Dex script whose boolean result lands in a BoolArrayDataHandler.
 */
using LannoTro.GPFramework;
using System;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;

namespace RCB.DataAccess.Dex
{
    public class DexRCBDataSession : RCBDataSession
    {
        /// <summary>
        /// The factories open product tables and create scripts through this via DexApp.
        /// </summary>
        private DexApplication _dexApp;
        private GPSession _gpSession;
        private RCBContractFactory _contractFactory;
        private RCBContractClassFactory _contractClassFactory;

        private RCBInvoiceHistoryFactory _invoiceHistoryFactory;
        private RCBDeferralProfileGroupFactory _deferralProfileGroupFactory;
        private RCBSetupOptionsFactory _setupOptionsFactory;
        private RCBDeferralSetupFactory _dererralSetupFactory;
        private RCBBatchActivityFactory _batchActivityFactory;
        private RCBLineCommentFactory _lineCommentFactory;

        /// <summary>
        /// Each factory is handed this session, so its methods can reach the Dex application and GP
        /// session through it.
        /// </summary>
        public DexRCBDataSession(DexApplication dexApp, GPSession gpSesion)
        {
            _dexApp = dexApp;
            _gpSession = gpSesion;
            _contractFactory = new DexRCBContractFactory(this);
            _contractClassFactory = new DexRCBContractClassFactory(this);
            _invoiceHistoryFactory = new DexRCBInvoiceHistoryFactory(this);
            _deferralProfileGroupFactory = new DexRCBDeferralProfileGroupFactory(this);
            _setupOptionsFactory = new DexRCBSetupOptionsFactory(this);
            _dererralSetupFactory = new DexRCBDeferralSetupFactory(this);
            _batchActivityFactory = new DexRCBBatchActivityFactory(this);
            _lineCommentFactory = new DexRCBLineCommentFactory(this);
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the Dex factories, can reach the Dex
        /// application.
        /// </summary>
        internal DexApplication DexApp
        {
            get { return (_dexApp); }
        }

        internal override GPSession GPSession
        {
            get { return (_gpSession); }
        }

        public override RCBContractFactory Contracts
        {
            get { return (_contractFactory); }
        }

        public override RCBContractClassFactory ContractClasses
        {
            get { return (_contractClassFactory); }
        }

        public override RCBInvoiceHistoryFactory InvoiceHistories
        {
            get { return (_invoiceHistoryFactory); }
        }

        public override RCBDeferralProfileGroupFactory DeferralProfileGroups
        {
            get { return (_deferralProfileGroupFactory); }
        }

        public override RCBSetupOptionsFactory Options
        {
            get { return (_setupOptionsFactory); }
        }

        public override RCBDeferralSetupFactory DeferralSetup
        {
            get { return (_dererralSetupFactory); }
        }

        public override RCBBatchActivityFactory BatchActivities
        {
            get { return (_batchActivityFactory); }
        }

        public override RCBLineCommentFactory LineComments
        {
            get { return (_lineCommentFactory); }
        }

        public override bool IsModuleRegistered(RCBModule module)
        {
            // Holds at index 0 the single boolean the script returns.
            BoolArrayDataHandler isRegisteredHandler = new BoolArrayDataHandler(1);

            using (DexScript script = _dexApp.CreateScript(isRegisteredHandler))
            {
                // The module's value is spliced into the script text; for example, a module value
                // of 2 yields IsRegistered(2) of form EBS_API.
                script.AddBooleanReturnStatement("IsRegistered(" + Convert.ToString(module.Value) + ") " +
                    "of form EBS_API;\r\n");
                script.Execute(_dexApp.Products[RCBConstants.DexRCBProductId]);

                // Read after Execute has run the script and the handler has received the value.
                return (isRegisteredHandler.Array[0]);
            }
        }
    }
}
