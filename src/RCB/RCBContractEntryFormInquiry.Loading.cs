/*
 * Handles the contract this entry form shows: saving or discarding edits, binding a contract to
 * the controls, and linking the form to the optional RCB API and Project Tracking dictionaries.
 * HandleChanges asks whether to keep edits; after a save it reloads the contract through
 * BindToContract. BindToContract swaps the binding source and line grid, refreshes the UI and
 * announces the new contract to the RCB API through a script. These members share _contract,
 * IsContractModified, _rcbApiMethods and _projectDistributionsExtra, and every product-dictionary
 * call is wrapped so that a missing optional product does not stop the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;

namespace RCB
{
  public partial class RCBContractEntryFormInquiry : RCBBaseForm
  {
    // 
    // General operations
    //
    DialogResult HandleChanges(bool validatePTDistributions)
    {
      // NOTE(2008-11-12) Changed this function to resemble the OE
      // Sales Entry Window. It now validates the data before a
      // save is done, regardless of whether the PTDistributions are
      // validated or not.
      if (!Validate())
      {
        // Validation for a field failed (see the IDataErrorInfo
        // implementation in the Lines BindingList) and thus, saving
        // changes fails. This functionality is the same as the OE
        // Sales Entry Window.

        return DialogResult.Cancel;
      }

      // Stays OK when the contract is unmodified or has been saved, and becomes No only when the
      // user discards edits.
      DialogResult result = DialogResult.OK;

      if (_contract != null && IsContractModified)
      {
        DialogResult saveGPInventoryDistResult;

        // With PT validation the user may also cancel outright; without it only Yes/No is offered
        // and No is mapped to Cancel below, so the No case in the switch is reachable only when
        // validatePTDistributions is true.
        if (validatePTDistributions)
        {
          saveGPInventoryDistResult = DexMessageBox.Show(HostApplication, Messages.SaveChangesContractYesNoCancel, MessageBoxButtons.YesNoCancel);
        }
        else
        {
          saveGPInventoryDistResult = DexMessageBox.Show(HostApplication, Messages.SaveChangesContractYesNoCancel, MessageBoxButtons.YesNo);

          if (saveGPInventoryDistResult == DialogResult.No)
            saveGPInventoryDistResult = DialogResult.Cancel;
        }

        switch (saveGPInventoryDistResult)
        {
          case DialogResult.Yes:
            try
            {
              // A false return from Save counts as a failed save, and Cancel keeps the form open
              // with the edits still in place.
              if (!Save())
                return DialogResult.Cancel;
            }
            catch (Exception e)
            {
              // The exception message is shown instead of rethrowing, so a database error during
              // save leaves the caller with Cancel.
              DexMessageBox.Show(HostApplication, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return DialogResult.Cancel;
            }

            // This is done to force a reload of the just saved data from the database and re-create the appropriate memory objects
            BindToContract(ThisApplication.RCBDataSession.Contracts.Load(_contract.ContractNumber));

            // _contract now refers to the reloaded object, so the status shows the number as
            // stored, including a number the backend generated for a new contract.
            ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);
            break;
          case DialogResult.No:
            ((IEditableObject)_contract).CancelEdit();
            IsContractModified = false;
            result = DialogResult.No;
            break;
          case DialogResult.Cancel:
            return DialogResult.Cancel;
        }
      }

      // PT distributions are checked only after a successful save or when nothing changed; a
      // discard returns No without this check.
      if (validatePTDistributions && result == DialogResult.OK && !ValidatePTDistributions())
        return DialogResult.Cancel;

      return result;
    }

    void BindToContract(RCB.DataAccess.RCBContract contract)
    {
      // Before the form is loaded in the host, the call is queued to run again later with the same
      // contract. A form that is disposing or disposed drops the request instead.
      if (!_isLoadedInDex)
      {
        if (IsDisposed || Disposing)
          return;

        ThisApplication.HostApplication.QueueInvoke(new ContractHandler(BindToContract), contract);
        return;
      }
      // Edits to the previous contract are cancelled only when a different contract number
      // arrives. A reload of the same number, as after a save, skips this.
      if (_contract != null && contract != null && contract.ContractNumber != _contract.ContractNumber)
      {
        ((IEditableObject)_contract).CancelEdit();
      }

      if (contract != null)
      {
        // Binding is suspended while the data source, grid and read-only state change, so controls
        // do not push values into a half-switched contract.
        contractBindingSource.SuspendBinding();
        try
        {
          _contract = contract;

          contractBindingSource.DataSource = _contract;

          lineGrid.DataSource = _contract.Lines;

          if (_contract.IsNew)
          {
            // A new contract starts with an empty number and the field stays editable. The first
            // tab is selected.
            contract.ContractNumber = ""; // Number generated in backend

            contractNumberTextBox.Properties.ReadOnly = false;
            contractNumberTextBox.Properties.Appearance.Options.UseBackColor = false;
            contractTabControl.SelectedIndex = 0;
          }
          else
          {
            // Existing contracts keep their number: the field is read-only and painted with the
            // disabled back colour.
            contractNumberTextBox.Properties.ReadOnly = true;
            contractNumberTextBox.Properties.Appearance.Options.UseBackColor = true;
            contractNumberTextBox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;
          }
          MakeFieldsMultiCurrency();

          autoPayment3rdPartyTextBox.Text = _contract.AutoPaymentId;

          // Selects the combo item equal to the contract's EFT instruction. If none matches the
          // selection is left as it was; if several match, the last one wins.
          foreach (RCB.DataAccess.EftInstruction item in autoPaymentTypeComboBox.Properties.Items)
          {
            if (item.Equals(_contract.EftInstructions))
            {
              autoPaymentTypeComboBox.SelectedItem = item;
            }
          }

          // The handler is attached to each contract bound here, so property changes on the bound
          // contract reach _contract_PropertyChanged.
          _contract.PropertyChanged += _contract_PropertyChanged;
        }
        finally
        {
          contractBindingSource.ResumeBinding();
          // The controls read the newly bound contract (Mono's ResumeBinding does not push it).
          contractBindingSource.ResetBindings(false);
        }

        // Runs after binding resumes so the activity status, note icon, currency and auto-payment
        // error provider read the new contract.
        RefreshContractEntryUI();

        // Trigger EntryFormCurrentContractChanged
        try
        {
          // Builds a call with four arguments: contract number, customer number, EFT instruction
          // value and auto-payment id. Strings are escaped so quotes in the data cannot break the
          // script.
          using (DexScript script = HostApplication.CreateScript())
          {
            script.Append("call Trigger_EntryFormCurrentContractChanged of form RCB_API, ");

            if (_contract != null)
            {
              script.AppendEscapedString(_contract.ContractNumber);
              script.Append(", ");
              script.AppendEscapedString(_contract.CustomerNumber);

              script.Append(", ");
              script.Append(_contract.EftInstructions.Value);

              script.Append(", ");
              script.AppendEscapedString(_contract.AutoPaymentId);
              script.Append(";");
            }
            else
            {
              script.AppendEscapedString("");
              script.Append(", ");
              script.AppendEscapedString("");
              script.Append(", 0, ");
              script.AppendEscapedString(_contract.AutoPaymentId);
              script.Append(";");
            }

            script.Execute(ThisApplication.RCBDictionary);
          }
        }
        catch
        {
          // Silently ignore failures since the RCB API is optional
          // and some users might not need or want to install it. It
          // is installed very early in the process, as soon as the RCB
          // GROW package is installed.
        }
      }
      else
      {
        // A null contract is reported as a connection failure, and the previously bound contract
        // stays in place.
        DexMessageBox.Show(HostApplication.MainProduct, Warnings.ConnectionFailure);
      }
    }

    void RefreshContractEntryUI()
    {
      // Each refresh reads the currently bound _contract, so this must follow any change of
      // contract.
      RefreshActivityStatus();
      RefreshRecordNoteIcon();
      RefreshCurrencyId();

      autoPaymentTypeRefreshErrorProvider();
    }

    #region Delegate handling
    /// <summary>
    /// Maps ten RCB API product calls to local handlers and keeps each DexMethod in _rcbApiMethods
    /// so UnRegisterRCBAutoPaymentTriggers can unmap them. If an exception occurs partway, the
    /// methods added before it stay in the list and ReOpen is skipped.
    /// </summary>
    void RegisterRCBAutoPaymentTriggers()
    {
      try
      {
        DexMethod newMethod;

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_AddAutoPaymentType");
        newMethod.Executed += rcbApi_AddAutoPaymentType_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_SetAutoPaymentIdLabel");
        newMethod.Executed += rcbApi_SetAutoPaymentIdLabel_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_SetCurrentAutoPaymentId");
        newMethod.Executed += rcbApi_SetAutoPaymentId_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_AddAutoPaymentTypeIdButton");
        newMethod.Executed += rcbApi_AddAutoPaymentTypeIdButton_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_ShowAutoPaymentId");
        newMethod.Executed += rcbApi_ShowAutoPaymentId_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_HideAutoPaymentId");
        newMethod.Executed += rcbApi_HideAutoPaymentId_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_EnableAutoPaymentId");
        newMethod.Executed += rcbApi_EnableAutoPaymentId_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_DisableAutoPaymentId");
        newMethod.Executed += rcbApi_DisableAutoPaymentId_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_EnableAutoPaymentIdZoom");
        newMethod.Executed += rcbApi_EnableAutoPaymentIdZoom_Executed;
        _rcbApiMethods.Add(newMethod);

        newMethod = new DexMethod(ThisApplication.RCBDictionary, RcbApiForm, DexMethodType.ProductCall, "EntryForm_DisableAutoPaymentIdZoom");
        newMethod.Executed += rcbApi_DisableAutoPaymentIdZoom_Executed;
        _rcbApiMethods.Add(newMethod);

        RcbApiForm.ReOpen(); // This is necessary
      }
      catch
      {
        // Silently ignore failures since the RCB API is optional
        // and some users might not need or want to install it. It
        // is installed very early in the process, as soon as the RCB
        // GROW package is installed.
      }
    }

    /// <summary>
    /// Unmaps every registered method from this form, then empties the list so a later registration
    /// starts from nothing.
    /// </summary>
    void UnRegisterRCBAutoPaymentTriggers()
    {
      foreach (DexMethod dexMethod in _rcbApiMethods)
      {
        dexMethod.UnMapEvents(this);
      }

      _rcbApiMethods.Clear();
    }
    #endregion

    #region PT functionality
    void SynchronizeSalesPersonId()
    {
      // The call with true is used only for its count. The question is asked only when that count
      // is positive, and only a Yes answer runs the call without an argument, whose return value
      // is substituted into message 22502.
      if ((_contract.SynchronizeSalesPersonId(true) > 0) &&
        (DexMessageBox.Show(
          HostApplication.MainProduct,
          HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Messages
          [22503].ToString(), HostApplication.MainProduct.Messages[5].ToString(),
          HostApplication.MainProduct.Messages[6].ToString(), "") ==
          AskDialogResult.Yes))
      {
        DexMessageBox.Show(
          HostApplication.MainProduct,
          HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Messages
          [22502].Substitute(new [] {
            this._contract.SynchronizeSalesPersonId().ToString()}).ToString());
      }
    }

    void SynchronizeSalesTerritory()
    {
      // Same pattern as the salesperson sync, applied to sales territory ids.
      if ((_contract.SynchronizeSalesTerritoryId(true) > 0) &&
        (DexMessageBox.Show(
          HostApplication.MainProduct,
          HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Messages[22503].ToString(),
          HostApplication.MainProduct.Messages[5].ToString(),
          HostApplication.MainProduct.Messages[6].ToString(), "") ==
        AskDialogResult.Yes))
      {
        DexMessageBox.Show(
          HostApplication.MainProduct, 
          HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Messages[22502].Substitute(new [] {
            this._contract.SynchronizeSalesTerritoryId().ToString()}).ToString());
      }
    }
    #endregion

    #region Events

    /// <summary>
    /// Adds the Project Distributions Inquiry menu item once, guarded by the null check. It appears
    /// only when the PT dictionary exists and reports itself registered; any failure just leaves
    /// the menu without it.
    /// </summary>
    private void RCBContractEntryFormInquiry_LoadingInHostApplication(object sender, EventArgs e)
    {
      try
      {
        //  If Project Tracking is installed and registered, then we should show the menu item for 
        //  project cost distributions inquiry
        if (ThisApplication.PTDictionary != null && IsProductRegistered(ThisApplication.PTDictionary) && _projectDistributionsExtra == null)
        {
          _projectDistributionsExtra = ((DexWindowBase)ContainerWindow).Form.MenuItems.Add("Project Distributions Inquiry", "J");
          _projectDistributionsExtra.Click += projectDistributionsExtra_Click;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Runs IsRegistered() of form EBS_API inside the given product's dictionary and reads the
    /// answer from the one-slot boolean handler. Exceptions are not caught here; the caller above
    /// catches them.
    /// </summary>
    bool IsProductRegistered(DexProduct product)
    {
      BoolArrayDataHandler retval = new BoolArrayDataHandler(1);
      using (DexScript getIsRegisteredscript = HostApplication.CreateScript(retval))
      {
        getIsRegisteredscript.AddBooleanReturnStatement("IsRegistered() of form EBS_API");

        getIsRegisteredscript.Execute(product);

        return retval.Array[0];
      }
    }

    /// <summary>
    /// Reports whether Project Tracking has a setup record. It returns false when the PT dictionary
    /// is absent or the script throws.
    /// </summary>
    bool IsPTConfigured()
    {
      try
      {
        if (ThisApplication.PTDictionary != null)
        {
          ArrayDataHandler retval = new ArrayDataHandler(1);
          using (DexScript script = HostApplication.CreateScript(retval))
          {
            // Add a place to store whether the tables are empty (not set up)
            script.Locals.Add("lReturn", DexPrimitiveDataType.DexBoolean);

            // Get the single JC setup record for projects
            script.Append("get first table ME_Job_Cost_SETP;\r\n");

            // If OK, then Project Tracking has been configured correctly
            script.Append("if err() = OKAY then ");
            // lReturn is set to true only when reading the first ME_Job_Cost_SETP record succeeds.
            script.Append("\tlReturn = true; ");
            script.Append("end if;");

            script.AddBooleanReturnStatement("lReturn");

            script.Execute(ThisApplication.PTDictionary);

            return retval.GetBoolean(0);
          }
        }

        return false;
      }
      catch
      {
        return false;
      }
    }

    private void projectDistributionsExtra_Click(object sender, EventArgs e)
    {
      // Distributions need at least one contract line, and PT setup is checked only after that.
      if (this._contract.Lines.Count > 0)
      {
        if (IsPTConfigured())
        {
          this.openProjectTrackingDistributions();
        }
        else
        {
          DexMessageBox.Show(HostApplication, Warnings.PTIsNotConfigured);
        }
      }
      else
      {
        DexMessageBox.Show(HostApplication, Warnings.NoLinesForDistributeInquiry);
      }
    }

    private void contractNumberingExtra_Click(object sender, EventArgs e)
    {
      // Each click opens a new, non-modal setup options window owned by the host application.
      RCBSetupOptionsForm f = new RCBSetupOptionsForm();
      f.Show(HostApplication);
    }

    #endregion
  }
}
