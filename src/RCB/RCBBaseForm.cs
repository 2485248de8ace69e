using System;
using DevExpress.XtraEditors;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Forms;
using LannoTro.GPFramework;
using RCB.DataAccess;

namespace RCB
{
    /// <summary>
    /// Base of the add-in's forms: a .NET form that the host shows in place of one of its own
    /// windows (DexMDIChildForm.Show(DexApplication) takes the container window and raises the
    /// LoadingInHostApplication and LoadedInHostApplication steps).
    /// </summary>
    public partial class RCBBaseForm : DexMDIChildForm
    {
        private AddIn _thisApplication = new AddIn();
        private StyleController _defaultStyleController = new StyleController();

        /// <summary>
        /// The host the add-in was started in.
        /// </summary>
        public DexApplication HostApplication
        {
            get { return global::RCB.ThisApplication.HostApplication; }
        }

        /// <summary>
        /// Shows the form for the host window being opened. The loading steps run once per form:
        /// a form that is already showing (the host opened its window again) is only brought to
        /// the front, so its bindings and menu extras are not set up twice.
        /// </summary>
        public new void Show(DexApplication hostApplication)
        {
            if (Visible)
            {
                Activate();
                return;
            }
            base.Show(hostApplication);
        }

        /// <summary>
        /// The style the forms' disabled edits take.
        /// </summary>
        protected StyleController DefaultStyleController
        {
            get { return _defaultStyleController; }
        }

        /// <summary>
        /// The add-in as the forms see it, so that this.ThisApplication reaches the add-in's
        /// session and dictionaries.
        /// </summary>
        protected AddIn ThisApplication
        {
            get { return _thisApplication; }
        }

        /// <summary>
        /// Hands the members of the static class RCB.ThisApplication to the forms.
        /// </summary>
        protected class AddIn
        {
            public DexMDIChildForm ActiveForm
            {
                get { return global::RCB.ThisApplication.ActiveForm; }
                set { global::RCB.ThisApplication.ActiveForm = value; }
            }

            public DexApplication HostApplication
            {
                get { return global::RCB.ThisApplication.HostApplication; }
            }

            public GPSession GPSession
            {
                get { return global::RCB.ThisApplication.GPSession; }
            }

            public RCBDataSession RCBDataSession
            {
                get { return global::RCB.ThisApplication.RCBDataSession; }
            }

            public DexProduct RCBDictionary
            {
                get { return global::RCB.ThisApplication.RCBDictionary; }
            }

            public DexProduct PTDictionary
            {
                get { return global::RCB.ThisApplication.PTDictionary; }
            }
        }
    }
}
