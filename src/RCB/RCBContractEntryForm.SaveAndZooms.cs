/*
 * Sets up a new contract on the entry form, saves it after a series of checks, and opens related
 * host windows by building script text and running it in the host application. The shared state is
 * the bound `_contract`, plus `_savedAccountNumber`, `CommentWindow` and the binding map filled by
 * `BindControl`. `Save` runs a fixed sequence of checks and stops at the first that fails: commit
 * pending edits, check billing status, run full validation, then check PT distributions, and only
 * then write. Error text reaches the user through a host script that raises it as an error. The
 * comment window works as a pair of calls: `CommentIdExpand` attaches a Closing handler and
 * disables this form, and `commentWindow_Closing` copies accepted changes back, re-enables the
 * form and detaches itself.
 */
namespace RCB
{
    using System.Windows.Forms;
    using System;

    public partial class RCBContractEntryForm:RCBBaseForm
    {
        #region "event handlers"

        /// <summary>
        /// Asks the data session for a new contract; when one is returned it is bound to the form,
        /// and the loaded setup options decide the grouping radio buttons and whether grid columns
        /// 1 and 2 can be edited.
        /// </summary>
        public void NewContract()
        {
            RCB.DataAccess.RCBContract contract = null;
            // A null result goes to the else branch, which calls New with false and shows the
            // cannot-create warning without rebinding the form.
            contract = ThisApplication.RCBDataSession.Contracts.New(true);

            if (contract != null)
            {
                this.BindToContract(contract);

                RCB.DataAccess.RCBSetupOptions setupOptions = ThisApplication.RCBDataSession.Options.Load();

                // With grouping enabled the group box stays usable and DocumentCreationGrouping
                // picks the default: a value of 1 selects Summary, and any other value selects
                // None.
                if (setupOptions.EnableItemClassGrouping == true)
                {
                    documentGroupingGB.Enabled = true;

                    if (setupOptions.DocumentCreationGrouping == 1)
                    {
                        documentGroupingSummaryRB.Checked = true;
                        documentGroupingNoneRB.Checked = false;
                    }
                    else
                    {
                        documentGroupingSummaryRB.Checked = false;
                        documentGroupingNoneRB.Checked = true;
                    }
                }
                else
                {
                    // With grouping off the box is locked and None is forced, so the column check
                    // below always takes its first branch.
                    documentGroupingGB.Enabled = false;
                    documentGroupingSummaryRB.Checked = false;
                    documentGroupingNoneRB.Checked = true;
                }

                // Exactly one radio button is checked at this point, so one branch always runs:
                // for example, option value 1 with grouping on makes columns 1 and 2 editable,
                // while grouping off makes them read-only whatever the option value.
                if (documentGroupingNoneRB.Checked || !setupOptions.EnableItemClassGrouping)
                {
                    this.contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit = false;
                    this.contractLineItemDetailGridView.Columns[2].OptionsColumn.AllowEdit = false;
                }
                else if (documentGroupingSummaryRB.Checked && setupOptions.EnableItemClassGrouping)
                {
                    this.contractLineItemDetailGridView.Columns[1].OptionsColumn.AllowEdit = true;
                    this.contractLineItemDetailGridView.Columns[2].OptionsColumn.AllowEdit = true;
                }
            }
            else
            {
                contract = ThisApplication.RCBDataSession.Contracts.New(false);
                Jalvanix.DexToNET.DexMessageBox.Show(HostApplication.MainProduct, Warnings.CanNotCreateNewContract);
            }
        }
        #endregion

        /// <summary>
        /// Binds a control property to a member of the contract binding source with formatting on,
        /// records which data member the control shows, and routes each binding's completion to
        /// DataBinding_BindingComplete.
        /// </summary>
        private void BindControl(Control control, string controlPropertyName, string dataPropertyName)
        {
            Binding binding = control.DataBindings.Add(controlPropertyName, 
                    contractBindingSource, dataPropertyName);

            binding.FormattingEnabled = true;
            _contractBindingsByControl.Add(control, dataPropertyName);
            binding.BindingComplete += new BindingCompleteEventHandler(DataBinding_BindingComplete);
        }

        #region "control events handlers"

        /// <summary>
        /// Returns true only when every check passes and the contract is written; each failing step
        /// returns false and leaves the contract marked as modified.
        /// </summary>
        private bool Save()
        {
            // Form.Validate validates the control that has focus, so its pending edit is pushed
            // through its binding into the contract before any check reads the contract.
            this.Validate();

            // A ContractBillingStatus data exception is tested first; when present, the save stops
            // before full validation runs.
            if (_contract.GetFieldException(typeof(RCB.DataAccess.RCBDataException), "ContractBillingStatus") != null)
            {
                this.ShowErrorList();
                return false;
            }
            else if (!this.ValidateData())
            {
                this.ShowErrorList();
                return false;
            }

            // No error list is shown here, because this check shows its own messages and may open
            // the distributions window.
            if (!this.ValidatePTDistributions())
            {
                return false;
            }

            try
            {
                ThisApplication.RCBDataSession.Contracts.Save(_contract);
            }
            catch (LannoTro.ActivityTracking.ActivityLockException)
            {
                this.HandleActivityLockException();
                return false;
            }
            // These steps run only after a successful write: the modified flag is cleared, then
            // activity status and currency id are refreshed.
            this.IsContractModified = false;
            this.RefreshActivityStatus();
            this.RefreshCurrencyId();
            return true;
        }

        /// <summary>
        /// Shows at most five contract-level messages, plus one line-item summary line when there
        /// is room.
        /// </summary>
        private void ShowErrorList()
        {
            ScriptValidationErrors(5);
        }

        /// <summary>
        /// Gathers up to MaxErrors contract messages and, when there is room, a single summary line
        /// for line-item errors, then raises the text as a host error by running a script in the
        /// RCB product.
        /// </summary>
        void ScriptValidationErrors(int MaxErrors)
        {
            System.Collections.ArrayList validationErrors = _contract.GetExceptions(MaxErrors);
            bool hasDetailsExceptions = false;

            // Lines are scanned only when fewer than MaxErrors header messages came back. With
            // MaxErrors 5, five header errors skip the scan, while three header errors trigger it.
            // The scan stops at the first line that has any exception.
            if (validationErrors == null || validationErrors.Count < MaxErrors)
            {
                foreach (RCB.DataAccess.RCBContractLine line in _contract.Lines)
                {
                    if (line.GetExceptions(1) != null)
                    {
                        hasDetailsExceptions = true;
                        break;
                    }
                }
            }

            // When there are no header messages and no line errors, nothing is shown.
            if ((validationErrors != null) || hasDetailsExceptions)
            {
                System.Text.StringBuilder collectedErrors = new System.Text.StringBuilder();

                if (validationErrors != null)
                {
                    foreach (string errString in validationErrors)
                    {
                        // Each message becomes one entry: the "°  " marker, then the message, then
                        // a carriage return as the separator.
                        collectedErrors.Append("°  " + errString + "\r");

                        // The limit is checked after appending, so the message that crosses 20000
                        // characters is kept and the rest are dropped.
                        if (collectedErrors.Length > 20000)
                        {
                            break;
                        }
                    }
                }

                if (hasDetailsExceptions)
                {
                    // Only one summary warning is added, however many lines have errors.
                    collectedErrors.Append("°  " + Warnings.LineItemsHasErrors + "\r");
                }

                // Declares a text local, appends the collected text as an escaped string literal,
                // and raises it with the script's error statement; the using block disposes the
                // script.
                using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
                {
                    script.Locals.Add("errMsg", Jalvanix.DexToNET.DexPrimitiveDataType.Text);
                    script.Append("errMsg = errMsg + ");
                    script.AppendEscapedString(collectedErrors.ToString());
                    script.Append(";");
                    script.Append("error errMsg;");

                    // Runs in the RCB product context rather than the main product.
                    script.Execute(HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId]);
                }
            }
        }

        /// <summary>
        /// Builds a newline-led list of up to MaxErrors contract messages. For example, messages
        /// "A" and "B" give "\n°  A\n°  B". A null or empty result gives an empty string.
        /// </summary>
        string CollectValidationErrors(int MaxErrors)
        {
            System.Collections.ArrayList validationErrors = _contract.GetExceptions(MaxErrors);
            string errorString = "";

            if ((validationErrors != null) && (validationErrors.Count > 0))
            {
                foreach (string errString in validationErrors)
                {
                    errorString = errorString + "\n" + "°  " + errString;
                }
            }

            return string.Format(errorString);
        }

        /// <summary>
        /// Runs the contract's own validation, then calls the binding-complete handler directly
        /// with a null binding and a successful data-source-update state. Whatever that handler
        /// does after an update therefore also runs after validation. The validation result is
        /// returned unchanged.
        /// </summary>
        private bool ValidateData()
        {
            bool returnValue = _contract.Validate();
            DataBinding_BindingComplete(null, new BindingCompleteEventArgs(
                (Binding)null, BindingCompleteState.Success, BindingCompleteContext.DataSourceUpdate));

            return returnValue;
        }

        /// <summary>
        /// When no contract is loaded, or IsPTConfigured is false, the method returns true with no
        /// host call. Otherwise it asks the host procedure to check the contract's distributions
        /// and acts on the integer code it returns.
        /// </summary>
        private bool ValidatePTDistributions()
        {
            if ((_contract != null) && IsPTConfigured())
            {
                // The handler's single slot receives the value that AddIntegerReturnStatement
                // returns from l_disterr; GetInt16(0) reads it below.
                var dataHandler = new Jalvanix.DexToNET.Handlers.ArrayDataHandler(1);

                using (Jalvanix.DexToNET.DexScript vbscript = HostApplication.CreateScript(dataHandler))
                {
                    vbscript.Locals.Add("l_disterr", Jalvanix.DexToNET.DexPrimitiveDataType.Integer);
                    vbscript.Locals.Add("errmsg", Jalvanix.DexToNET.DexPrimitiveDataType.Char);
                    vbscript.Append("call ME_Check_for_Full_Distribution,");
                    // The contract number goes in as an escaped string literal ahead of the two
                    // output locals.
                    vbscript.AppendEscapedString(_contract.ContractNumber);
                    vbscript.Append(",l_disterr,errmsg;");

                    vbscript.AddIntegerReturnStatement("l_disterr");
                    vbscript.Execute(HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId]);
                    var error = dataHandler.GetInt16(0);

                    // Code 0 passes, and code 1 always blocks the save and opens the distributions
                    // window. Codes 2, 3 and 5 let the user choose. Any other code, 4 included,
                    // falls through to return true.
                    switch (error)
                    {
                        case 0:
                            break;
                        case 1:
                            Jalvanix.DexToNET.DexMessageBox.Show(HostApplication.MainProduct, 
                                RCB.Warnings.NotDistributedToPt);
                            openProjectTrackingDistributions();
                            return false;
                        case 2:
                            // The dialog offers Continue and Distribute; the code treats an
                            // AskDialogResult of No as the Distribute choice.
                            Jalvanix.DexToNET.AskDialogResult result = Jalvanix.DexToNET.DexMessageBox.Show(
                                HostApplication.MainProduct, RCB.Warnings.PtDistributionsDiffer,
                                RCB.Messages.Continue, RCB.Messages.Distribute, "");
                            
                            // Choosing Distribute opens the distributions window and stops the
                            // save; Continue breaks out and the save goes on.
                            if (result == Jalvanix.DexToNET.AskDialogResult.No)
                            {
                                openProjectTrackingDistributions();
                                return false;
                            }
                            break;
                        case 3:
                            Jalvanix.DexToNET.AskDialogResult res = Jalvanix.DexToNET.DexMessageBox.Show(
                                HostApplication.MainProduct, RCB.Warnings.PTDistMissingReqField,
                                RCB.Messages.Continue, RCB.Messages.Distribute, "");
                            
                            // Same choice as code 2, shown with the missing-required-field
                            // warning.
                            if (res == Jalvanix.DexToNET.AskDialogResult.No)
                            {
                                openProjectTrackingDistributions();
                                return false;
                            }
                            break;
                        case 5:
                            Jalvanix.DexToNET.AskDialogResult resultUn = Jalvanix.DexToNET.DexMessageBox.Show(
                                HostApplication.MainProduct, RCB.Warnings.PtUnitDistributionsDiffer,
                                RCB.Messages.Continue, RCB.Messages.Distribute, "");
                    
                            // Same choice as code 2, shown with the unit-distribution warning.
                            if (resultUn == Jalvanix.DexToNET.AskDialogResult.No)
                            {
                                openProjectTrackingDistributions();
                                return false;
                            }
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the host item quantities and locations form. If its window opened, the script sets
        /// the item and location into temp fields and sets display option 1. It then runs the item
        /// field's script before the location field's script.
        /// </summary>
        private void AddLocationForItem(string itemNumber, string locationCode)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form IV_Item_Qtys_Locs; \r\n");
                script.Append("if isopen(window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs) then \r\n");
                script.Append("set '(L) Temp Control Number' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs to ");
                // Both values go through AppendEscapedString, so they enter the script as escaped
                // string literals rather than raw text.
                script.AppendEscapedString(itemNumber);
                script.Append("; \r\n");
                script.Append("set '(L) Temp Location Code' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs to ");
                script.AppendEscapedString(locationCode);
                script.Append("; \r\n");
                script.Append("set '(L) Display Options' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs to 1; \r\n");
                script.Append("run script '(L) Temp Control Number' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs; \r\n");
                script.Append("run script '(L) Temp Location Code' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Same zoom pattern as most methods below: open the host form, and only if it opened, set
        /// its temp control field to the escaped id. Running that field's script then positions the
        /// window, and everything runs in the main product.
        /// </summary>
        private void CustomerIdZoom(string zoomCustomerId)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form RM_Customer_Maintenance; \r\n");
                script.Append("if isopen(form RM_Customer_Maintenance) then \r\n");
                // The set statement is split across two appends; the line break is only whitespace
                // inside the script text.
                script.Append("set '(L) Temp Control Number' of window RM_Customer_Maintenance of form \r\n");
                script.Append("RM_Customer_Maintenance to ");
                script.AppendEscapedString(zoomCustomerId);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Control Number' of window RM_Customer_Maintenance of form RM_Customer_Maintenance; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// After the zoom script runs, the form subscribes to the Closed event of the item
        /// maintenance window. That window is looked up through the RCB product's form collection.
        /// </summary>
        private void ItemNumberZoom(string zoomItemNumber)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form IV_Item_Maintenance; \r\n");
                script.Append("if isopen(form IV_Item_Maintenance) then \r\n");
                script.Append("set '(L) Temp Control Number' of window IV_Item_Maintenance of form \r\n");
                script.Append("IV_Item_Maintenance to ");
                script.AppendEscapedString(zoomItemNumber);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Control Number' of window IV_Item_Maintenance of form IV_Item_Maintenance; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }

            Jalvanix.DexToNET.DexWindow itemMaintenanceWindow = HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId].Forms["IV_Item_Maintenance"].Windows["IV_Item_Maintenance"];
            itemMaintenanceWindow.Closed += new EventHandler(ItemMaintenance_Closed);
        }

        /// <summary>
        /// Calls the price level form's Open procedure with the escaped level and a Status local;
        /// Status is declared for the call but is not read back.
        /// </summary>
        private void PriceLevelZoom(string zoomPriceLevel)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Locals.Add("Status", Jalvanix.DexToNET.DexPrimitiveDataType.Integer);
                script.Append("call Open of form IV_Price_Level_Setup, \r\n");
                script.AppendEscapedString(zoomPriceLevel);
                script.Append(", Status; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Unlike the customer zoom, the script also tests the id for emptiness, so an empty
        /// salesperson opens the window without positioning it. It assigns the field with = instead
        /// of set.
        /// </summary>
        private void SalesPersonZoom(string zoomSalesPerson)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form RM_Salesperson; \r\n");
                script.Append("if isopen(form RM_Salesperson) then \r\n");
                script.Append("if not empty(");
                script.AppendEscapedString(zoomSalesPerson);
                script.Append(") then \r\n");
                script.Append("'(L) Temp Control Number' of window RM_Salesperson of form RM_Salesperson = ");
                script.AppendEscapedString(zoomSalesPerson);
                script.Append("; \r\n");
                // The tab character inside the run script statement is plain whitespace in the
                // script.
                script.Append("run script '(L) Temp Control Number'\tof window RM_Salesperson of form RM_Salesperson; \r\n");
                script.Append("end if; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Same script shape as the salesperson zoom, with the empty check, aimed at the sales
        /// territory form.
        /// </summary>
        private void SalesTerritoryZoom(string zoomSalesTerritory)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form RM_Sales_Territory; \r\n");
                script.Append("if isopen(form RM_Sales_Territory) then \r\n");
                script.Append("if not empty(");
                script.AppendEscapedString(zoomSalesTerritory);
                script.Append(") then \r\n");
                script.Append("'(L) Temp Control Number' of window RM_Sales_Territory of form RM_Sales_Territory = ");
                script.AppendEscapedString(zoomSalesTerritory);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Control Number'\tof window RM_Sales_Territory of form RM_Sales_Territory; \r\n");
                script.Append("end if; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// The ship-to address id is passed to the address window procedure after the customer
        /// number, both as escaped literals.
        /// </summary>
        private void ShipToAddressZoom(string customNumber, string zoomShipToAddress)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("call OpenWindow of form RM_Customer_Address, ");
                script.AppendEscapedString(customNumber);
                script.Append(", ");
                script.AppendEscapedString(zoomShipToAddress);
                script.Append("; ");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Checks the window rather than the form for being open, has no empty check, and drives
        /// '(L) Temp Shipping Method' instead of the usual temp control field.
        /// </summary>
        private void ShippingMethodZoom(string zoomShippingMethod)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form SY_Shipping_Methods; \r\n");
                script.Append("if isopen(window SY_Shipping_Methods of form SY_Shipping_Methods) then \r\n");
                script.Append("'(L) Temp Shipping Method' of window SY_Shipping_Methods of form SY_Shipping_Methods = ");
                script.AppendEscapedString(zoomShippingMethod);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Shipping Method'\tof window SY_Shipping_Methods of form SY_Shipping_Methods; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Same script shape as the salesperson zoom, with the empty check, aimed at the tax
        /// schedule form.
        /// </summary>
        private void TaxScheduleZoom(string zoomTaxSchedule)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form Tax_Schedule_Maintenance; \r\n");
                script.Append("if isopen(form Tax_Schedule_Maintenance) then \r\n");
                script.Append("if not empty(");
                script.AppendEscapedString(zoomTaxSchedule);
                script.Append(") then \r\n");
                script.Append("'(L) Temp Control Number' of window Tax_Schedule_Maintenance of form Tax_Schedule_Maintenance = ");
                script.AppendEscapedString(zoomTaxSchedule);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Control Number'\tof window Tax_Schedule_Maintenance of form Tax_Schedule_Maintenance; \r\n");
                script.Append("end if; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Sets the contract class field itself rather than a temp field, and runs in the RCB
        /// product because the form belongs there.
        /// </summary>
        private void ContractClassZoom(string zoomContractClassId)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form ME_Contract_Classes; \r\n");
                script.Append("if isopen(form ME_Contract_Classes) then \r\n");
                script.Append("set ME_Contract_Class of window ME_Contract_Classes of form ME_Contract_Classes to \r\n");
                script.AppendEscapedString(zoomContractClassId);
                script.Append("; \r\n");
                script.Append("run script ME_Contract_Class of window ME_Contract_Classes of form ME_Contract_Classes; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId]);
            }
        }

        /// <summary>
        /// Has two paths. If the typed account is unknown, it queues an add-on-the-fly call.
        /// Otherwise it opens the account lookup with the current account, or with none.
        /// </summary>
        private void AccountNumberZoom()
        {
            // Commits the account text box into the contract first, so the index and field
            // exception checked below reflect what was typed.
            this.Validate();

            // An index of 0 together with an RCBIdDoesNotExistException on the account number
            // field means the typed account was not found.
            if ((_contract.AccountReceivableAccountIndex == 0) && (_contract.GetFieldException(typeof(RCB.DataAccess.RCBIdDoesNotExistException), "AccountReceivableAccountNumber") != null))
            {
                // QueueInvoke defers the script, so this method returns at once. The empty catch
                // ignores any failure of the deferred call.
                HostApplication.QueueInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    try
                    {
                        // Add account on the fly
                        using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
                        {
                            script.Locals.Add("lCancel", Jalvanix.DexToNET.DexPrimitiveDataType.Boolean);
                            script.Locals.Add("lAccountNumber", "'Account Number'");
                            LannoTro.GPFramework.AccountInfo info = ThisApplication.GPSession.CurrentCompany.AccountInfo;
                            // Splits on the first separator character, and segment i (counting
                            // from 1) goes into component(i). For example, with separator '-' and
                            // three segments, "000-1200-00" gives "000", "1200" and "00".
                            string[] accountNumberSegments = _savedAccountNumber.Split(info.SegmentSeparator[0]);
                            for(int numberOfSegment = 1; numberOfSegment <= info.SegmentCount; numberOfSegment++)
                            {
                                script.Append("component(" + Convert.ToString(numberOfSegment) + ") of field lAccountNumber = ");
                                // Underscores in each segment are replaced by spaces before the
                                // segment is written; the lookup path below writes segments
                                // unchanged.
                                script.AppendEscapedString(accountNumberSegments[numberOfSegment - 1].Replace("_", " "));
                                script.Append(";\r\n");
                            }
                            script.Append("call GS_Add_Account_On_The_Fly,\r\n");
                            script.Append("true,");//lIsLegacy
                            script.Append("false,");//lIsCheckbook
                            script.Append("true,");//lIsReceivables
                            script.Append("true,");//lPostingType
                            script.Append("true,");//lIsActive
                            script.Append("lAccountNumber,");//lAccountNumber
                            script.Append("lCancel;");//lCancel
                            
                            script.Execute(HostApplication.MainProduct);
                        }
                    }
                    catch { }
                }));
                return;
            }

            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Locals.Add("lAccountNumber", "'Account Number'");
                // An empty contract account clears the local, so the lookup opens without an
                // account.
                if (_contract.AccountReceivableAccountNumber == "")
                {
                    script.Append("clear lAccountNumber;\r\n");
                }
                else
                {
                    // _savedAccountNumber is filled only while null, so later zooms reuse the
                    // first account number captured, even if the contract's number has since
                    // changed.
                    if (_savedAccountNumber == null)
                    {
                        _savedAccountNumber = _contract.AccountReceivableAccountNumber;
                    }
                    LannoTro.GPFramework.AccountInfo info = ThisApplication.GPSession.CurrentCompany.AccountInfo;
                    string[] accountNumberSegments = _savedAccountNumber.Split(info.SegmentSeparator[0]);
                    for (int numberOfSegment = 1; numberOfSegment <= info.SegmentCount; numberOfSegment++)
                    {
                        script.Append("component(" + Convert.ToString(numberOfSegment) + ") of field lAccountNumber = ");
                        script.AppendEscapedString(accountNumberSegments[numberOfSegment - 1]);
                        script.Append(";\r\n");
                    }
                }
                // Opens the host account lookup for the built account against the GL_Account_MSTR
                // table.
                script.Append("call RM_Account_Zoom, lAccountNumber, file GL_Account_MSTR;\r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Same zoom pattern, using the "run script field" form of the statement for the temp
        /// control field.
        /// </summary>
        private void LocationCodeZoom(string zoomLocationCode)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form IV_Location_Setup; \r\n");
                script.Append("if isopen(form IV_Location_Setup) then \r\n");
                script.Append("set '(L) Temp Control Number' of window IV_Location_Setup of form IV_Location_Setup to \r\n");
                script.AppendEscapedString(zoomLocationCode);
                script.Append("; \r\n");
                script.Append("run script field '(L) Temp Control Number' of window IV_Location_Setup of form IV_Location_Setup; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }
        
        /// <summary>
        /// Passes the escaped payment terms id straight to the setup form's OpenWindow procedure.
        /// </summary>
        private void PaymentTermsIdZoom(string zoomPaymentTermsId)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("call OpenWindow of form SY_Payment_Terms, \r\n");
                script.AppendEscapedString(zoomPaymentTermsId);
                script.Append("; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }    

        /// <summary>
        /// The window is Comment_Setup on form SY_Comment_Setup. The id is set and its script run
        /// only when it differs from the text of host message 16839.
        /// </summary>
        private void CommentIdZoom(string zoomCommentId)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("open form SY_Comment_Setup; \r\n");
                script.Append("if isopen(window Comment_Setup of form SY_Comment_Setup) then \r\n");
                script.Append("if ");
                script.AppendEscapedString(zoomCommentId);
                script.Append(" <> getmsg(16839) then \r\n");
                script.Append("set '(L) Temp Control Number' of window Comment_Setup of form SY_Comment_Setup to  \r\n");
                script.AppendEscapedString(zoomCommentId);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Control Number' of window Comment_Setup of form SY_Comment_Setup; \r\n");
                script.Append("end if; \r\n");             
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Uses the OpenWindow procedure of the deferral profile group form, run in the RCB
        /// product.
        /// </summary>
        private void DeferralProfileGroupIdZoom(string zoomDeferralProfileGroupId)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Append("call OpenWindow of form DeferralProfileGroup, \r\n");
                script.AppendEscapedString(zoomDeferralProfileGroupId);
                script.Append("; \r\n");
                script.Execute(HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId]);
            }
        }

        /// <summary>
        /// Compares the int argument with DocumentType values cast to short to pick the quote,
        /// order or invoice setup form. Any other type leaves the script empty, though it is still
        /// executed.
        /// </summary>
        private void documentTypeIdZoom(int documentType, string zoomdocumentTypeId)
        {
            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                if (documentType == (short)RCB.DataAccess.DocumentType.Quote)
                {
                    // Unlike the other zooms, there is no isopen check before setting the temp
                    // field.
                    script.Append("open form SOP_Quote_Setup; \r\n");
                    script.Append("set '(L) Temp Control Number' of window SOP_Quote_Setup of form SOP_Quote_Setup to \r\n");
                    script.AppendEscapedString(zoomdocumentTypeId);
                    script.Append("; \r\n");
                    script.Append("run script '(L) Temp Control Number' of window SOP_Quote_Setup of form SOP_Quote_Setup; \r\n");
                }
                else if (documentType == (short)RCB.DataAccess.DocumentType.Order)
                {
                    script.Append("open form SOP_Order_Setup; \r\n");
                    script.Append("set '(L) Temp Control Number' of window SOP_Order_Setup of form SOP_Order_Setup to  \r\n");
                    script.AppendEscapedString(zoomdocumentTypeId);
                    script.Append("; \r\n");
                    script.Append("run script '(L) Temp Control Number' of window SOP_Order_Setup of form SOP_Order_Setup; \r\n");
                }
                else if (documentType == (short)RCB.DataAccess.DocumentType.Invoice)
                {
                    script.Append("open form SOP_Invoice_Setup; \r\n");
                    script.Append("set '(L) Temp Control Number' of window SOP_Invoice_Setup of form SOP_Invoice_Setup to \r\n");
                    script.AppendEscapedString(zoomdocumentTypeId);
                    script.Append("; \r\n");
                    script.Append("run script '(L) Temp Control Number' of window SOP_Invoice_Setup of form SOP_Invoice_Setup; \r\n");
                }

                script.Execute(HostApplication.MainProduct);
            }
        }

        /// <summary>
        /// Opens the host contract comments window for the contract's comment and disables this
        /// form while that window is open. Changes come back only through commentWindow_Closing.
        /// </summary>
        private void CommentIdExpand()
        {
            // Removing before adding keeps exactly one subscription, since removing a handler that
            // is not attached does nothing.
            CommentWindow.Closing -= new System.ComponentModel.CancelEventHandler(commentWindow_Closing);
            CommentWindow.Closing += new System.ComponentModel.CancelEventHandler(commentWindow_Closing);

            // A blank text box leaves the contract's CommentId as it was; otherwise the untrimmed
            // text is stored.
            if (commentIdTextBox.Text.Trim().Length > 0)
            {
                _contract.CommentId = commentIdTextBox.Text;
            }

            using (Jalvanix.DexToNET.DexScript script = HostApplication.CreateScript())
            {
                script.Locals.Add("l_error", Jalvanix.DexToNET.DexPrimitiveDataType.Integer);
                script.Locals.Add("l_comment", "'Comment ID'");
                script.Locals.Add("l_comment_text", Jalvanix.DexToNET.DexPrimitiveDataType.Text);
                // If Is_Open reports anything other than OKAY, the script aborts before setting
                // locals or opening the comments form.
                script.Append("call Is_Open of form ME_Contract_Comments,l_error;\r\n");
                script.Append("if l_error <> OKAY then\r\n");
                script.Append("abort script;\r\n");
                script.Append("end if;\r\n");
                script.Append("set l_comment to ");
                script.AppendEscapedString(_contract.CommentId);
                script.Append(";\r\n");
                script.Append("set l_comment_text to ");
                script.AppendEscapedString(_contract.CommentText);
                script.Append(";\r\n");
                script.Append("open form ME_Contract_Comments;\r\n");
                // The comments form receives the contract-entry constant plus the comment id and
                // text locals.
                script.Append("call OPEN of form ME_Contract_Comments, ME_CONTRACT_ENTRY, l_comment, l_comment_text;\r\n");
                script.Append("set 'Comment Text' of window ME_Contract_Comments of form ME_Contract_Comments to l_comment_text;\r\n"); //if the comment exist this will set the comment text stored in contract at the entry (to match potentially changed description)
                script.Execute(HostApplication.Products[RCB.DataAccess.RCBConstants.DexRCBProductId]);
                // Disables this form only if the comment window really opened;
                // commentWindow_Closing enables it again.
                this.Enabled = !CommentWindow.IsOpen;
                this.Refresh();
            }
        }


        /// <summary>
        /// Runs when the host comment window closes. If the trimmed id or text differ from the
        /// contract, it settles whether to keep the change. It then re-enables the form, resets the
        /// save flag and detaches itself.
        /// </summary>
        private void commentWindow_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            Jalvanix.DexToNET.DexWindow commentWindow = CommentWindow;

            try
            {
                if (commentWindow.Fields["Comment ID"].Value.ToString().Trim() != _contract.CommentId.Trim()
                        || commentWindow.Fields["Comment Text"].Value.ToString().Trim() != _contract.CommentText.Trim())
                {
                    Jalvanix.DexToNET.AskDialogResult result;

                    // A save flag of 1 means keep and 2 means discard. Any other value asks the
                    // user, using host messages for the prompt and for the Save, Discard and
                    // Cancel captions.
                    if (Convert.ToInt32(commentWindow.Fields["(L) Save Flag"].Value) == 1)
                    {
                        result = Jalvanix.DexToNET.AskDialogResult.Yes;
                    }
                    else if (Convert.ToInt32(commentWindow.Fields["(L) Save Flag"].Value) == 2)
                    {
                        result = Jalvanix.DexToNET.AskDialogResult.No;
                    }
                    else
                    {
                        result = Jalvanix.DexToNET.DexMessageBox.Show(HostApplication.MainProduct,
                            HostApplication.MainProduct.Messages[1000].ToString(),
                            HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["SAVE"].Value)].ToString(),
                            HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["DISCARD"].Value)].ToString(),
                            HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["CANCEL"].Value)].ToString());
                    }

                    // Cancel aborts the close and returns early, so the form stays disabled and
                    // this handler stays attached for the next close attempt.
                    if (result == Jalvanix.DexToNET.AskDialogResult.Cancel)
                    {
                        CommentWindow.AbortClose();
                        return;
                    }

                    // Keeping copies the id, the four comment lines and the full text from the
                    // window into the contract.
                    if (result == Jalvanix.DexToNET.AskDialogResult.Yes)
                    {
                        _contract.CommentId = commentWindow.Fields["Comment ID"].Value.ToString();
                        _contract.Comment1 = commentWindow.Fields["Comment[1]"].Value.ToString();
                        _contract.Comment2 = commentWindow.Fields["Comment[2]"].Value.ToString();
                        _contract.Comment3 = commentWindow.Fields["Comment[3]"].Value.ToString();
                        _contract.Comment4 = commentWindow.Fields["Comment[4]"].Value.ToString();
                        _contract.CommentText = commentWindow.Fields["Comment Text"].Value.ToString();
                    }
                }
            }
            catch (LannoTro.ActivityTracking.ActivityLockException)
            {
                // An activity lock raised while setting contract values is handled here, and the
                // steps below still run.
                HandleActivityLockException();
            }
            this.Enabled = true;
            // The save flag is reset to 2 after the decision, and the handler is then detached so
            // later closes of the window do not reach this method.
            commentWindow.Fields["(L) Save Flag"].Value = (Object)2;
            CommentWindow.Closing -= new System.ComponentModel.CancelEventHandler(commentWindow_Closing);
            Refresh();
        }
        #endregion
    }
}
