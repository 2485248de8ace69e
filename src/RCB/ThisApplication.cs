/*
 * Connects the RCB add-in to its Dex host application. Startup captures the host from the service
 * provider. AfterStartup then builds the GP and RCB data sessions and subscribes to the Loaded
 * events of three host windows. Each Loaded handler opens the matching .NET form, and the two
 * contract handlers first try to find a contract number to load. The static properties expose the
 * host, the sessions and the active form to the rest of the add-in, so they hold values only once
 * Startup and AfterStartup have run. Shutdown releases the GP session first and the host last.
 */
using System;
using System.Windows;
using LannoTro.ActivityTracking;
using LannoTro.GPFramework;
using LannoTro.GPFramework.Dex;
using RCB;
using RCB.DataAccess;
using RCB.DataAccess.Dex;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Forms;
using forms = System.Windows.Forms;

namespace RCB
{
    public class ThisApplication : HostedApplication
    {
        private static DexApplication _hostApplication;
        private static GPSession _gpSession;
        private static RCBDataSession _rcbDataSession;
        private static DexMDIChildForm _activeForm;

        public static DexApplication HostApplication
        {
            get { return _hostApplication; }
        }

        public static GPSession GPSession
        {
            get { return _gpSession; }
        }


        public static RCBDataSession RCBDataSession
        {
            get { return _rcbDataSession; }
        }

        /// <summary>
        /// Both dictionary properties look the product up again on every read, keyed by the RCB
        /// constants.
        /// </summary>
        public static DexProduct RCBDictionary
        {
            get { return _hostApplication.Products[RCBConstants.DexRCBProductId]; }
        }
        public static DexProduct PTDictionary
        {
            get { return _hostApplication.Products[RCBConstants.DexPTProductId]; }
        }

        public static DexMDIChildForm ActiveForm
        {
            get
            {
                if (null != _activeForm)
                {
                    // The cached form is dropped on read once it is disposed or disposing, or when
                    // it is unfocused and its container is not the host's active window. The
                    // object cast makes that a reference comparison.
                    if (_activeForm.IsDisposed || _activeForm.Disposing ||
                        (!_activeForm.Focused && ((object)_activeForm.ContainerWindow != HostApplication.ActiveWindow)))
                    {
                        _activeForm = null;
                    }
                }
                return _activeForm;
            }
            set { _activeForm = value; }
        }

        #region RCB Windows

        private void SetupOptionsWindow_Loaded(object sender, EventArgs e)
        {
            new RCBSetupOptionsForm().Show(HostApplication);
        }
        private void ContractEntryWindow_Loaded(object sender, EventArgs e)
        {
	
		   // Reads the host window's temporary control number, which names the contract to open.
		   DexForm RCBDexForm = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet"];
		   string id;
		   
            id = (string)RCBDexForm.Windows["ME_Recurring_Invoice_Maintenance"].Fields["(L) Temp Control Number"].Value;
		   // An empty number falls back to the deferred revenue window, but only if that form is
		   // open. A null number skips the fallback and is turned into empty below.
		   if (id == string.Empty)
		   {
               DexForm dexForm = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Deferred_Revenue_Recognition"];
			   if(dexForm.IsOpen)
               {
			       id = (string)dexForm.Windows["ME_Deferred_Revenue_Recognition"].Fields["(L) Temp Control Number"].Value;
               }
		   }
	       if(id==null)
	       {
	            id = string.Empty;
           }
           // The form is shown even without a number, and a contract is loaded only when the
           // number is non-empty.
           RCBContractEntryForm form = RCBContractEntryForm.Instance;
           form.Show(HostApplication);
           if( null != id && "" != id)
               form.LoadContract(id);
        }
        /// <summary>
        /// Mirrors the entry handler but reads the inquiry window and opens the inquiry form.
        /// </summary>
        private void ContractEntryInquiryWindow_Loaded(object sender, EventArgs e)
        {

		   DexForm RCBDexForm = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Inquiry_DotNet"];
		   string id;
		   
           id = (string)RCBDexForm.Windows["ME_Recurring_Invoice_Maintenance_Inquiry"].Fields["(L) Temp Control Number"].Value;
		   if (id == string.Empty)
		   {
               DexForm dexForm = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Deferred_Revenue_Recognition"];
			   if(dexForm.IsOpen)
               {
			       id = (string)dexForm.Windows["ME_Deferred_Revenue_Recognition"].Fields["(L) Temp Control Number"].Value;
               }
		   }
	       if(id==null)
	       {
	            id = string.Empty;
           }
           RCBContractEntryFormInquiry form = RCBContractEntryFormInquiry.Instance;
           form.Show(HostApplication);
           if( null != id && "" != id)
               form.LoadContract(id);
        }
        /// <summary>
        /// These window properties resolve the form and window by name on each access rather than
        /// caching them.
        /// </summary>
        public static DexWindow SetupOptionsWindow
        {
            get { return HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Setup_Batch_Invoice"].Windows["ME_Batch_Invoice_Setup"]; }
        }
        public static DexWindow ContractEntryWindow
        {
            get { return HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet"].Windows["ME_Recurring_Invoice_Maintenance"]; }
        }

        public static DexWindow ContractEntryInquiryWindow
        {
            get { return HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Inquiry_DotNet"].Windows["ME_Recurring_Invoice_Maintenance_Inquiry"]; }
        }
        #endregion

        public override void Startup(IServiceProvider serviceProvider)
        {
            // Only the host is captured here, because the sessions are built later in
            // AfterStartup.
            _hostApplication = (DexApplication) new DexApplicationProvider()[serviceProvider];
        }

        public override void AfterStartup()
        {
            // The GP session wraps the host, and the RCB data session needs both, so they are
            // created in this order.
            _gpSession = new DexToNETGPSession(HostApplication);
            _rcbDataSession = new DexRCBDataSession(HostApplication, _gpSession);
            // The handlers are attached only after both sessions exist, so any window that loads
            // can use them.
            SetupOptionsWindow.Loaded += new EventHandler(SetupOptionsWindow_Loaded);
            ContractEntryWindow.Loaded += new EventHandler(ContractEntryWindow_Loaded);
            ContractEntryInquiryWindow.Loaded += new EventHandler(ContractEntryInquiryWindow_Loaded);
		}


        public override void Shutdown()
        {
            // Each disposal is wrapped so that a failure in the GP session still lets the host be
            // released. The fields are then nulled.
            if (null != _gpSession)
            {
                try { _gpSession.Dispose(); }
                catch { }
                _gpSession = null;
            }
            if (null != _hostApplication)
            {
                try { _hostApplication.Dispose(); }
                catch { }
                _hostApplication = null;
            }
        }
    }
}
