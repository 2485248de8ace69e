using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalvanix.DexToNET;
using LannoTro.GPFramework;
using RCB.DataAccess;

namespace RCB
{
    /// <summary>
    /// The setup options window: shows the one setup record of the company (a new one when the
    /// company has none yet) with its settable members bound to the edits, and saves it through
    /// ThisApplication.RCBDataSession.Options. A field's error shows beside the field; Save lists
    /// the errors and saves nothing while any stand. Cancel closes without saving.
    /// </summary>
    public partial class RCBSetupOptionsForm : RCBBaseForm
    {
        /// <summary>
        /// Upper bound on how many errors the list shown by Save holds.
        /// </summary>
        private const int MAXERRORS = 5;

        private RCBSetupOptions _options;

        /// <summary>
        /// Which options property each bound edit shows, so the edit can show that property's error.
        /// </summary>
        private Dictionary<Control, string> _optionsBindingsByControl = new Dictionary<Control, string>();

        public RCBSetupOptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the option lists, loads the setup record (New() when there is none) and binds it.
        /// </summary>
        private void RCBSetupOptionsForm_LoadedInHostApplication(object sender, EventArgs e)
        {
            RCBFormUtils.SetLookupEdit(processHoldIdTextBox);
            AddItems(billingCycleTypeComboBox, new object[] { BillingCycleType.InArrears, BillingCycleType.InAdvance });
            AddItems(itemDescriptionComboBox, new object[] { ItemDescription.ItemDescID, ItemDescription.ItemDescBD,
                ItemDescription.ItemDescIDBD, ItemDescription.ItemDescSD, ItemDescription.ItemDescIDSD });
            object[] rolldownBehaviours = new object[] { RolldownBehaviour.NoRolldown, RolldownBehaviour.AutomaticRolldown, RolldownBehaviour.PromptUser };
            AddItems(trackCustomerCardChangesComboBox, rolldownBehaviours);
            AddItems(trackItemCardChangesComboBox, rolldownBehaviours);
            AddItems(roundToComboBox, new object[] { RoundingTo.None, RoundingTo.Up, RoundingTo.Down, RoundingTo.Nearest });
            AddItems(roundHowComboBox, new object[] { RoundHow.Multiple, RoundHow.Ends });
            AddItems(prorateToComboBox, new object[] { ProrateTo.None, ProrateTo.Up, ProrateTo.Down, ProrateTo.Nearest });
            AddItems(prorateHowComboBox, new object[] { ProrateHow.Days, ProrateHow.Months });

            RCBSetupOptions options = ThisApplication.RCBDataSession.Options.Load();
            if (options == null)
            {
                options = ThisApplication.RCBDataSession.Options.New();
            }
            BindToOptions(options);
        }

        private static void AddItems(DevExpress.XtraEditors.ComboBoxEdit comboBox, object[] items)
        {
            foreach (object item in items)
            {
                comboBox.Properties.Items.Add(item);
            }
        }

        private void BindToOptions(RCBSetupOptions options)
        {
            _options = options;
            optionsBindingSource.DataSource = _options;
            if (_optionsBindingsByControl.Count > 0)
            {
                return;
            }
            BindControl(nextContractNumberTextBox, "NextContractNumber");
            BindControl(processHoldIdTextBox, "ProcessHoldId");
            BindControl(billingCycleTypeComboBox, "BillingCycleType");
            BindControl(itemDescriptionComboBox, "ItemDescription");
            BindControl(trackCustomerCardChangesComboBox, "TrackCustomerCardChanges");
            BindControl(trackItemCardChangesComboBox, "TrackItemCardChanges");
            BindControl(useSeperateShippingProcessCheckEdit, "UseSeperateShippingProcess");
            BindControl(rollbacksEnabledCheckEdit, "RollbacksEnabled");
            BindControl(multiRollbacksEnabledCheckEdit, "MultiRollbacksEnabled");
            BindControl(rollbackOptionsTextBox, "RollbackOptions");
            BindControl(enableEndingContractCheckEdit, "EnableEndingContract");
            BindControl(endingContractOptionsTextBox, "EndingContractOptions");
            BindControl(enableCreateDefClosedPerInOpenPerCheckEdit, "EnableCreateDefClosedPerInOpenPer");
            BindControl(passwordToAllowDiscontinuedItemBillingTextBox, "PasswordToAllowDiscontinuedItemBilling");
            BindControl(passwordToAllowInactiveCustomerBillingTextBox, "PasswordToAllowInactiveCustomerBilling");
            BindControl(passwordToAllowCustomerOnHoldBillingTextBox, "PasswordToAllowCustomerOnHoldBilling");
            BindControl(roundToComboBox, "RoundTo");
            BindControl(roundHowComboBox, "RoundHow");
            BindControl(roundAmountCalcEdit, "RoundAmount");
            BindControl(prorateCheckEdit, "Prorate");
            BindControl(prorateToComboBox, "ProrateTo");
            BindControl(prorateHowComboBox, "ProrateHow");
            BindControl(userDefinedTextLabel1TextBox, "UserDefinedTextLabel1");
            BindControl(userDefinedTextLabel2TextBox, "UserDefinedTextLabel2");
            BindControl(userDefinedTextLabel3TextBox, "UserDefinedTextLabel3");
            BindControl(userDefinedTextLabel4TextBox, "UserDefinedTextLabel4");
            BindControl(userDefinedDateLabel1TextBox, "UserDefinedDateLabel1");
            BindControl(userDefinedDateLabel2TextBox, "UserDefinedDateLabel2");
            BindControl(userDefinedDateLabel3TextBox, "UserDefinedDateLabel3");
            BindControl(userDefinedDateLabel4TextBox, "UserDefinedDateLabel4");
            BindControl(userDefinedNumericLabel1TextBox, "UserDefinedNumericLabel1");
            BindControl(userDefinedNumericLabel2TextBox, "UserDefinedNumericLabel2");
            BindControl(userDefinedNumericLabel3TextBox, "UserDefinedNumericLabel3");
            BindControl(userDefinedNumericLabel4TextBox, "UserDefinedNumericLabel4");
            BindControl(userDefinedCheckBoxLabel1TextBox, "UserDefinedCheckBoxLabel1");
            BindControl(userDefinedCheckBoxLabel2TextBox, "UserDefinedCheckBoxLabel2");
            BindControl(userDefinedCheckBoxLabel3TextBox, "UserDefinedCheckBoxLabel3");
            BindControl(userDefinedCheckBoxLabel4TextBox, "UserDefinedCheckBoxLabel4");
            BindControl(userDefinedTextLabel01TextBox, "UserDefinedTextLabel01");
            BindControl(userDefinedTextLabel02TextBox, "UserDefinedTextLabel02");
            BindControl(userDefinedDateLabel01TextBox, "UserDefinedDateLabel01");
            BindControl(userDefinedDateLabel02TextBox, "UserDefinedDateLabel02");
            BindControl(userDefinedNumericLabel01TextBox, "UserDefinedNumericLabel01");
            BindControl(userDefinedNumericLabel02TextBox, "UserDefinedNumericLabel02");
            BindControl(userDefinedCBLabel01TextBox, "UserDefinedCBLabel01");
            BindControl(userDefinedCBLabel02TextBox, "UserDefinedCBLabel02");
        }

        /// <summary>
        /// Binds an edit's EditValue to an options property, as the contract forms bind theirs.
        /// </summary>
        private void BindControl(Control control, string dataPropertyName)
        {
            Binding binding = control.DataBindings.Add("EditValue", optionsBindingSource, dataPropertyName);
            binding.FormattingEnabled = true;
            _optionsBindingsByControl.Add(control, dataPropertyName);
            binding.BindingComplete += new BindingCompleteEventHandler(this.DataBinding_BindingComplete);
        }

        /// <summary>
        /// Sets each bound edit's error from the record's current error for its property, so a message
        /// clears once its field is valid.
        /// </summary>
        private void DataBinding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            foreach (KeyValuePair<Control, string> pair in _optionsBindingsByControl)
            {
                errorProvider.SetError(pair.Key, _options[pair.Value]);
            }
            if (e.Binding != null && e.Binding.Control != null && e.Exception != null)
            {
                errorProvider.SetError(e.Binding.Control, e.ErrorText);
            }
        }

        /// <summary>
        /// Writes every edit into the record; each setter checks its own field. Validate() then checks
        /// the record as a whole. The record is saved only when no error stands; otherwise the errors
        /// show beside their fields and are listed. Returns true when the record was saved.
        /// </summary>
        private bool Save()
        {
            foreach (Control control in _optionsBindingsByControl.Keys)
            {
                control.DataBindings["EditValue"].WriteValue();
            }
            bool valid = _options.Validate();
            DataBinding_BindingComplete(null, new BindingCompleteEventArgs(null, BindingCompleteState.Success, BindingCompleteContext.DataSourceUpdate));
            if (!valid)
            {
                ShowErrorList();
                return false;
            }
            try
            {
                ThisApplication.RCBDataSession.Options.Save(_options);
            }
            catch (RCBDataException exception)
            {
                DexMessageBox.Show(HostApplication, exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void ShowErrorList()
        {
            StringBuilder errorStr = new StringBuilder();
            ArrayList messages = _options.GetExceptions(MAXERRORS);
            if (messages != null)
            {
                foreach (string message in messages)
                {
                    errorStr.Append("°  " + message + "\r\n");
                }
            }
            DexMessageBox.Show(HostApplication, errorStr.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void saveButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Save())
            {
                Close();
            }
        }

        private void cancelButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A lookup still open hands its selection to this form no more.
        /// </summary>
        private void RCBSetupOptionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SopProcessHoldsLookup.UnMapEvents(this);
        }

        private void processHoldIdTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag.Equals("lookup"))
            {
                SopProcessHoldsLookup.Open(HostApplication, processHoldIdTextBox.Text,
                                           new LookupSelectHandler(processHoldIdSelected));
            }
        }

        private void processHoldIdSelected(DexWindowField selection)
        {
            _options.ProcessHoldId = (string)selection.Value;
            // The edit reads the hold back from the record; the other edits keep what was typed.
            processHoldIdTextBox.DataBindings["EditValue"].ReadValue();
            DataBinding_BindingComplete(null, new BindingCompleteEventArgs(null, BindingCompleteState.Success, BindingCompleteContext.ControlUpdate));
        }
    }
}
