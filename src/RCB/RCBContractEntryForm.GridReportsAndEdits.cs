/*
 * Handles the contract entry form's printing and report actions, the markdown expansion popup, the
 * contract line grid's drawing, menus and zooms, toolbar commands, and the locking of key fields
 * once they are entered. Most actions read the form's current _contract or the single selected
 * RCBContractLine. Many then build a DexScript through HostApplication.CreateScript, append
 * arguments in order, and execute it against the RCB product. The markdown flow disables this
 * form, opens the host window, passes the line's values, and hooks the window's OK Button so the
 * edited values are written back to the same selected line. Mouse-down stores
 * _lineGridLastCursorPosition, which the later Click handler hit-tests, and the find panel state
 * is shared through _showFindPanel and _EmptyContractHideFind.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

using Jalvanix.DexToNET;
using LannoTro.ActivityTracking;

using RCB.DataAccess;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {

        #region Print and Reports

        /// <summary>
        /// Prints the form's current _contract; the parameter is never read. A new or modified
        /// contract must first be saved, reloaded and post-processed by a host script before the
        /// report runs, and choosing Cancel, a failed save or any exception in that path stops the
        /// print.
        /// </summary>
        private void PrintContract(RCB.DataAccess.RCBContract contract)
        {
            // Validate commits pending editor values to the bound contract, so a false result
            // means a control rejected its value and nothing is saved or printed.
            if (!Validate()) return;

            if (_contract != null)
            {
                if (IsContractModified == true || _contract.IsNew)
                {

                    // Only OK or Cancel can come back from this dialog, so the switch below has
                    // one case for each.
                    DialogResult dResult = DexMessageBox.Show(
                        HostApplication,
                        Messages.SaveChangesYesNoCancel,
                        MessageBoxButtons.OKCancel);

                    switch (dResult)
                    {
                        case DialogResult.OK:
                            try
                            {
                                // Save reports failure by returning false, in which case the
                                // method returns with the form unchanged and no report is run.
                                if (Save() == false) return;

                                // Rebinds the form to the stored copy of the contract, so the
                                // status text, the script and the report all read the saved
                                // contract number and the stored state rather than the edited
                                // in-memory object.
                                BindToContract(ThisApplication.RCBDataSession.Contracts.Load(_contract.ContractNumber));

                                ActivityStatusBarEditItem.EditValue = string.Format(Messages.ActivityStatusSaved, _contract.ContractNumber);

                                // The script declares a local, assigns it the escaped contract
                                // number and passes it to RCB_UpdateLineCMTOnSave; the number goes
                                // through AppendEscapedString so it is inserted as an escaped
                                // string literal rather than raw script text.
                                using (DexScript ds = HostApplication.CreateScript())
                                {
                                    ds.Locals.Add("l_contractnumber", "'ME_Contract_Number'");
                                    ds.Append("set l_contractnumber to ");
                                    ds.AppendEscapedString(_contract.ContractNumber);
                                    ds.Append(";\r\n");
                                    ds.Append("call RCB_UpdateLineCMTOnSave,\r\n");
                                    ds.Append("l_contractnumber");
                                    ds.Append(";\r\n");
                                    ds.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from the save, the reload or the script is shown
                                // to the user and ends the print, so the report never runs against
                                // a partly processed contract.
                                DexMessageBox.Show(HostApplication, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            break;
                        case DialogResult.Cancel:
                            return;
                    }
                }
            }

            if (_contract != null)
            {
                // Restriction expression that limits the report to rows of
                // ME_Batch_Invoice_MSTR_HDR whose ME_Contract_Number equals this contract's
                // number, escaped by DexApplication.EscapeString.
                string param1 = "ME_Contract_Number of table ME_Batch_Invoice_MSTR_HDR = "
                    + DexApplication.EscapeString(_contract.ContractNumber);

                // Runs the report by name with only the restriction set; the remaining arguments
                // are passed as null or 0.
                HostApplication.Products[RCBConstants.DexRCBProductId].Reports["Subscription Billing Contract Agreement"]
                  .Run(param1, null, null, null, 0, 0, null, null);
            }
        }

        /// <summary>
        /// The toolbar print button and the contract report menu item both print the same current
        /// contract through PrintContract.
        /// </summary>
        private void printButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PrintContract(_contract);
        }

        private void contractReportBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            PrintContract(_contract);
        }

        private void otherReportBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the maintenance reports form with no contract passed, so it starts without any
            // selection from this window.
            HostApplication.Products[RCBConstants.DexRCBProductId]
               .Forms["ME_Batch_Invoice_Maintenance_Reports"].Open();
        }

        private void invoiceHistoryButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Acts only on a saved contract with a non-blank number; a new contract or an empty
            // number leaves the click without effect.
            if (_contract != null && _contract.ContractNumber != "" && !_contract.IsNew)
            {
                using (DexScript ds = HostApplication.CreateScript())
                {
                    // Opens the form first, then sets its contract number field and runs that
                    // field's script, so the window loads the invoices as if the number had been
                    // entered there; setting the field before the form is open would have no
                    // window to write to.
                    ds.Append("open form ME_Contract_Invoices;\r\n");
                    ds.Append("ME_Contract_Number of window ME_Contract_Invoices of form ME_Contract_Invoices = ");
                    ds.AppendEscapedString(_contract.ContractNumber);
                    ds.Append("; \r\n");
                    ds.Append("run script ME_Contract_Number of window ME_Contract_Invoices of form ME_Contract_Invoices;\r\n");
                    ds.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                }
            }
        }

        #endregion

        #region Markdown expansion

        private void contractTabControl_Resize(object sender, EventArgs e)
        {
            // Keeps the band at 174 pixels when the tab control is 803 wide and adds or removes
            // the difference, e.g. a width of 1003 gives 374 and a width of 700 gives 71.
            gridBand1.Width = 174 + (contractTabControl.Size.Width - 803);
        }

        private void markdownAmountRepositoryButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (sender is ButtonEdit)
            {
                // Editor buttons are told apart by their Tag string; only "expansion" is handled
                // and clicks on any other button of this editor do nothing here.
                switch ((string)e.Button.Tag)
                {
                    case "expansion":
                        // Commits the grid's pending cell edit first, so the markdown window
                        // receives the values the user just typed.
                        Validate();
                        openDexMarkdownExpansion();
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the host markdown window for exactly one selected line that has an item number,
        /// passes the line's values into it, and attaches the handlers that later copy the edited
        /// values back; when any guard fails nothing opens and the form stays enabled.
        /// </summary>
        private void openDexMarkdownExpansion()
        {
            if (_contract.ContractNumber == "")
            {
                return;
            }

            int[] selectedRowsArray = contractLineGridView.GetSelectedRows();

            // No selection or a multi-row selection is rejected because the write-back handler
            // also needs a single selected row to know which line to update.
            if (selectedRowsArray == null || selectedRowsArray.Length != 1)
            {
                return;
            }

            RCBContractLine contractLine;
            contractLine = (RCBContractLine)contractLineGridView.GetRow(selectedRowsArray[0]);

            if (contractLine == null)
            {
                return;
            }

            if (contractLine.ItemNumber == "")
            {
                return;
            }

            DexWindow window;
            window = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Markdown_Amount"].Windows["ME_Markdown_Amount"];

            // While this form is disabled the selected row cannot change, which keeps the OK
            // handler's re-read of the selection pointing at the line that was sent; on success
            // the form stays disabled here and only the catch below re-enables it.
            this.Enabled = false;
            try
            {
                window.Open();

                using (DexScript script = HostApplication.CreateScript())
                {
                    // The values are positional arguments of the OPEN call, separated by commas
                    // and ended with a semicolon, so inserting, dropping or reordering one shifts
                    // every later argument to the wrong parameter.
                    script.Append("call OPEN of form ME_Markdown_Amount,\r\n");
                    script.Append(contractLine.MarkdownAmount);
                    script.Append(",\r\n");
                    script.Append(contractLine.MarkdownPercent);
                    script.Append(",\r\n");
                    script.AppendDate(contractLine.MarkdownDate);
                    script.Append(",\r\n");
                    script.Append(contractLine.UnitCost);
                    script.Append(",\r\n");
                    script.Append(contractLine.UnitPrice);
                    script.Append(",\r\n");
                    script.Append(contractLine.ExtendedPrice);
                    script.Append(",\r\n");
                    script.Append(contractLine.ItemQuantity);
                    script.Append(",\r\n");
                    // The same value, ItemCurrencyPrecision + 1, is passed in three positions; a
                    // precision of 2 sends 3 in each.
                    script.Append(contractLine.ItemCurrencyPrecision + 1);
                    script.Append(",\r\n");
                    script.Append(contractLine.ItemCurrencyPrecision + 1);
                    script.Append(",\r\n");
                    script.Append(contractLine.ItemCurrencyPrecision + 1);
                    script.Append(",\r\n");
                    script.Append(contractLine.MarkdownType.Value);
                    script.Append(",\r\n");
                    // Text values go through AppendEscapedString so quotes or other characters in
                    // item numbers and descriptions become escaped literals, while numbers, the
                    // flag and the date use the typed Append and AppendDate overloads.
                    script.AppendEscapedString(contractLine.ItemNumber);
                    script.Append(",\r\n");
                    script.AppendEscapedString(contractLine.ItemDescription);
                    script.Append(",\r\n");
                    script.Append(contractLine.OriginatingUnitCost);
                    script.Append(",\r\n");
                    script.Append(contractLine.OriginatingUnitPrice);
                    script.Append(",\r\n");
                    script.Append(contractLine.OriginatingMarkdownAmount);
                    script.Append(",\r\n");
                    script.Append(contractLine.OriginatingExtendedPrice);
                    script.Append(",\r\n");
                    script.AppendEscapedString(contractLine.CurrencyId);
                    script.Append(",\r\n");
                    script.Append(contractLine.ItemIsNonInventory);
                    script.Append(";\r\n");
                    script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                }

                // Handlers are attached only after the script has run, so a failure in Open or the
                // script leaves no handler behind; ValueChanging on the OK Button is what triggers
                // the write-back.
                window.Fields["OK Button"].ValueChanging += new CancelEventHandler(MarkdownExpansionClosing_ValueChanged);

                window.Closed += new EventHandler(LineItemDetailWindow_Closed);

                window.Fields["Markdown Amount"].Focus();
            }
            catch
            {
                this.Enabled = true;
                window.UnMapEvents(this);
            }
            // Runs on both the success and the failure path so the disabled or re-enabled state is
            // painted immediately.
            this.Refresh();
        }

        /// <summary>
        /// Called when a field of the markdown window is about to change; only the OK Button is
        /// acted on, and it copies the window's markdown fields into the line that is still
        /// selected in the grid.
        /// </summary>
        private void MarkdownExpansionClosing_ValueChanged(object sender, CancelEventArgs e)
        {
            if (sender is DexWindowField)
            {
                DexWindowField windowField = sender as DexWindowField;

                int[] selectedRowsArray = contractLineGridView.GetSelectedRows();

                // The selection is read again rather than kept from the open call, so it must
                // still be a single row for the values to land anywhere.
                if (selectedRowsArray == null || selectedRowsArray.Length != 1)
                {
                    return;
                }

                RCBContractLine contractLine;
                contractLine = (RCBContractLine)contractLineGridView.GetRow(selectedRowsArray[0]);

                if (contractLine == null)
                {
                    return;
                }

                try
                {
                    switch (windowField.Name)
                    {
                        case "OK Button":
                            DexWindow window = windowField.Window as DexWindow;
                            // The field value is unboxed as Int16 before the enum conversion, so
                            // it must hold a boxed short or the cast throws. Percentage markdowns
                            // read the percent and the two "(L)" fields; every other type forces
                            // the percent to 0 and reads the amount fields.
                            if ((MarkdownType)(Int16)window.Fields["Markdown Type"].Value == MarkdownType.Percentage)
                            {
                                contractLine.MarkdownPercent = (Int16)window.Fields["Markdown Percent"].Value;
                                contractLine.OriginatingMarkdownAmount = (decimal)window.Fields["(L) Originating Markdown"].Value;
                                contractLine.MarkdownAmount = (decimal)window.Fields["(L) Markdown"].Value;
                            }
                            else
                            {
                                contractLine.MarkdownPercent = 0;
                                contractLine.OriginatingMarkdownAmount = (decimal)window.Fields["Originating Markdown Amount"].Value;
                                contractLine.MarkdownAmount = (decimal)window.Fields["Markdown Amount"].Value;
                            }

                            // Type and end date are written after the amounts for both branches,
                            // and RefreshRow then redraws just that one row with the new values.
                            contractLine.MarkdownType = (MarkdownType)(Int16)window.Fields["Markdown Type"].Value;
                            contractLine.MarkdownDate = (DateTime)window.Fields["Markdown End Date"].Value;
                            contractLineGridView.RefreshRow(selectedRowsArray[0]);
                            break;
                    }
                }
                catch (ActivityLockException)
                {
                    // Only ActivityLockException raised while setting the line's properties is
                    // handled here; any other exception leaves this handler.
                    HandleActivityLockException();
                }
            }
        }

        #endregion


        #region Grid events

        /// <summary>
        /// Recolours only the unit price column: rows whose isContractPriceGridColumn value is true
        /// keep the default appearance, and all others are painted with the form's background
        /// colour. GetDataRow returns null for rows that are not backed by a DataRow, and those
        /// rows are left unchanged.
        /// </summary>
        private void mainContractLineGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow dr = contractLineGridView.GetDataRow(e.RowHandle);

            if (dr != null && e.Column == this.unitPriceGridColumn)
            {
                if ((bool)dr["isContractPriceGridColumn"] == true)
                {
                    e.Appearance.Options.UseBackColor = false;
                }
                else
                {
                    e.Appearance.BackColor = this.BackColor;
                }
            }
        }

        #endregion

        #region Find Panel Stuff

        /// <summary>
        /// The stored point is hit-tested later by contractLineGridView_Click, because the Click
        /// event itself carries no mouse position.
        /// </summary>
        private void contractLineGridView_MouseDown(object sender, MouseEventArgs e)
        {
            //Save the mouse position to determine what field on the grid was selected
            _lineGridLastCursorPosition = e.Location;
        }

        /// <summary>
        /// Replaces the grid's built-in menu with a one-item strip that toggles the find panel,
        /// choosing "Hide" or "Show" from the panel's current visibility.
        /// </summary>
        private void contractLineGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                // The resource manager is used only to load the "Lookup.png" image shown next to
                // the menu item.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCBContractEntryForm));

                // Setting e.Menu to null stops the grid from showing its own menu alongside the
                // custom strip.
                e.Menu = (GridViewMenu)null;

                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();

                if (contractLineGridView.IsFindPanelVisible)
                {
                    contextMenuStrip.Items.Add("Hide Find Panel", (Image)resources.GetObject("Lookup.png"), new EventHandler(contractLineGridView_HideFind));
                }
                else
                {
                    contextMenuStrip.Items.Add("Show Find Panel", (Image)resources.GetObject("Lookup.png"), new EventHandler(contractLineGridView_ShowFind));
                }

                // A new strip is built and assigned on every right-click, replacing the grid
                // control's previous ContextMenuStrip.
                contractLineGridView.GridControl.ContextMenuStrip = contextMenuStrip;

                contextMenuStrip.Show(e.Point);
            }
            catch (Exception)
            {
            }
        }

        private void contractLineGridView_ShowFind(object sender, EventArgs e)
        {
            contractLineGridView.ShowFindPanel();
        }

        private void contractLineGridView_HideFind(object sender, EventArgs e)
        {
            contractLineGridView.HideFindPanel();
        }

        /// <summary>
        /// Event handler for click - used to activate the zoom based on what field was clicked on grid
        /// </summary>
        private void contractLineGridView_Click(object sender, EventArgs e)
        {
            // Header resizing and column dragging also raise Click, so those gestures return
            // before any zoom is attempted.
            if (contractLineGridView.IsSizingState || contractLineGridView.IsDraggingState)
            {
                //Check if the state of the grid is resizing which means the user clicked on the 
                //the seperator between the headers, don't want to zoom in this case
                return;
            }

            //Make sure changes to the main contract as saved
            Validate();

            //and to the contract lines
            RCBContractLine contractLine;
            // The zoom uses the focused row's line, not the row under the mouse, so the value
            // opened is always the focused line's.
            contractLine = contractLineGridView.GetRow(contractLineGridView.FocusedRowHandle) as RCBContractLine;

            if (contractLine != null)
            {
                BandedGridHitInfo hitInfo;
                // InColumnPanel is true only when the stored mouse-down point lies on a column
                // header, so a zoom opens when the header of the item number, price level or
                // comment column is clicked, using the focused line's value.
                hitInfo = contractLineGridView.CalcHitInfo(_lineGridLastCursorPosition);

                // Mouse down info yields diffrent data than current selection - need to test both the mouse position
                // and see if the column has focus
                if (hitInfo.InColumnPanel && hitInfo.Column == itemNumberGridColumn)
                {
                    this.ItemNumberZoom(contractLine.ItemNumber);
                }
                else if (hitInfo.InColumnPanel && hitInfo.Column == priceLevelIdGridColumn)
                {
                    this.PriceLevelZoom(contractLine.PriceLevelId);
                }
                else if (hitInfo.InColumnPanel && hitInfo.Column == commentIdGridColumn)
                {
                    this.CommentIdZoom(contractLine.CommentId);
                }
            }
        }

        /// <summary>
        /// Opens a zoom for the focused master line when a column of the detail view is pressed.
        /// Columns are matched by FieldName, so this works for whichever GridView raises the click,
        /// even when its column objects are not the designer's instances.
        /// </summary>
        private void contractLineItemDetailGridView_Click(object sender, EventArgs e)
        {
            RCBContractLine contractLine;
            contractLine = contractLineGridView.GetRow(contractLineGridView.FocusedRowHandle) as RCBContractLine;
            if (contractLine != null)
            {
                GridView view = (GridView)sender;

                if (view.PressedColumn != null)
                {
                    if (view.PressedColumn.FieldName == SalespersonIdGridColumn.FieldName)
                    {
                        SalesPersonZoom(contractLine.SalespersonId);
                    }
                    else if (view.PressedColumn.FieldName == SalesTerritoryIdGridColumn.FieldName)
                    {
                        SalesTerritoryZoom(contractLine.SalesTerritoryId);
                    }
                    else if (view.PressedColumn.FieldName == ShippingMethodIdGridColumn.FieldName)
                    {
                        ShippingMethodZoom(contractLine.ShippingMethodId);
                    }
                    else if (view.PressedColumn.FieldName == ShipAddressCodeGridColumn.FieldName)
                    {
                        // The ship-to zoom needs the contract's customer number as well, because
                        // an address code is looked up under a customer.
                        ShipToAddressZoom(_contract.CustomerNumber, contractLine.ShipAddressCode);
                    }
                    else if (view.PressedColumn.FieldName == TaxScheduleIdGridColumn.FieldName)
                    {
                        TaxScheduleZoom(contractLine.TaxScheduleId);
                    }
                }
            }
        }

        #endregion

        #region Master Detail Stuff

        /// <summary>
        /// Every master row reports four relations, and the next handler names indexes 0 to 3; an
        /// index outside that range would leave RelationName unset.
        /// </summary>
        private void contractLineGridView_MasterRowGetRelationCount(object sender, MasterRowGetRelationCountEventArgs e)
        {
            e.RelationCount = 4;
        }

        private void contractLineGridView_MasterRowGetRelationName(object sender, MasterRowGetRelationNameEventArgs e)
        {
            switch (e.RelationIndex)
            {
                case 0:
                    e.RelationName = "AdditionalDetail";
                    break;

                case 1:
                    e.RelationName = "UserDefined";
                    break;

                case 2:
                    e.RelationName = "ItemDetail";
                    break;

                case 3:
                    e.RelationName = "DistributionAccounts";
                    break;
            }
        }


        /// <summary>
        /// Each detail level is given a one-item list holding the master line itself, so all four
        /// relation views show fields of the same RCBContractLine; if the row is not an
        /// RCBContractLine, the list holds a single null.
        /// </summary>
        private void contractLineGridView_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            List<RCBContractLine> childList = new List<RCBContractLine>();
            childList.Add(contractLineGridView.GetRow(e.RowHandle) as RCBContractLine);
            e.ChildList = childList;
        }


        #endregion

        #region Tool bar and Menu button click events

        /// <summary>
        /// OK and No from HandleChanges both go on to a new contract; any other result, such as
        /// Cancel, keeps the current one untouched.
        /// </summary>
        private void NewBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (HandleChanges(true))
            {
                case DialogResult.OK:
                case DialogResult.No:
                    if (_contract != null)
                    {
                        // Pending edits on the old contract are cancelled before NewContract
                        // replaces it, so they are not carried over.
                        _contract.CancelEdit();
                    }

                    NewContract();
                    // Reset after NewContract so that filling in the blank contract does not count
                    // as a user modification.
                    IsContractModified = false;

                    contractNumberTextBox.Focus();

                    break;

                default:
                    break;
            }
        }

        #endregion

        #region TAB PAGE - Contract Linee

        /// <summary>
        /// Sets the status bar text from the contract's lock state, reading ActivityStatus when
        /// contract activity tracking is enabled globally and EditingStatus otherwise. Any
        /// exception, including one from a null _contract, is shown in a ThreadExceptionDialog
        /// instead of propagating.
        /// </summary>
        private void RefreshActivityStatus()
        {
            ActivityStatus activityStatus = 0;

            try
            {
                if (RCB.DataAccess.Globals.EnableContractActivityTracking)
                {
                    activityStatus = _contract.ActivityStatus;
                }
                else
                {
                    activityStatus = _contract.EditingStatus;
                }

                switch (activityStatus)
                {
                    case ActivityStatus.LockedByCurrentUser:

                        // A new contract the user has not changed yet gets the "locked new" text;
                        // once it is modified, or when it is an existing contract, the "locked
                        // existing" text is used.
                        if (_contract.IsNew && IsContractModified == false)
                        {
                            ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusLockedNew;
                        }
                        else
                        {
                            ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusLockedExisting;
                        }

                        break;
                    case ActivityStatus.LockedByOtherUser:
                        ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusLockedOther;
                        break;

                    case ActivityStatus.NoActivity:
                        // A new contract with no activity shows an empty status, while an existing
                        // one shows the no-activity message.
                        if (_contract.IsNew)
                        {
                            ActivityStatusBarEditItem.EditValue = "";
                        }
                        else
                        {
                            ActivityStatusBarEditItem.EditValue = Messages.ActivityStatusNoActivity;
                        }
                        break;

                    default:
                        ActivityStatusBarEditItem.EditValue = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                using (ThreadExceptionDialog dlg = new ThreadExceptionDialog(ex))
                {
                    dlg.ShowDialog();
                }
            }
        }

        private void RefreshCommentLineFlag()
        {
            int[] selectedRowsArray = contractLineGridView.GetSelectedRows();

            if (selectedRowsArray == null || selectedRowsArray.Length != 1)
            {
                return;
            }

            RCBContractLine contractLine;
            contractLine = (RCBContractLine)contractLineGridView.GetRow(selectedRowsArray[0]);
        }

        /// <summary>
        /// Sets a user-defined caption and then binds the edit control. Blank text keeps the
        /// label's existing caption, a Label or CheckEdit gets the new text, and any other label
        /// type throws before BindControl runs, which leaves the edit control unbound.
        /// </summary>
        private void setUserDefinedField(string labelText, Object labelControl, BaseEdit editControl, string editControlPropertyName, string dataPropertyName)
        {
            // if the user defined text is blank, leave the label as it is
            if (labelText == "")
            {
            }
            else // if the user defined text is not blank, display the label with the text
            {
                // Handle different types of labels
                if (labelControl is System.Windows.Forms.Label)
                {
                    System.Windows.Forms.Label label = labelControl as System.Windows.Forms.Label;
                    label.Text = labelText;
                }
                else if (labelControl is DevExpress.XtraEditors.CheckEdit)
                {
                    DevExpress.XtraEditors.CheckEdit label = labelControl as DevExpress.XtraEditors.CheckEdit;
                    label.Text = labelText;
                }
                else
                {
                    throw new Exception("Unsupported labelControl control.");
                }
            }
            // Bind the the control for actual input
            BindControl(editControl, editControlPropertyName, dataPropertyName);
        }

        private void contractLineGridView_ValidateRow(object sender, ValidateRowEventArgs e) 
        {
            RCBContractLine contractLine = e.Row as RCBContractLine;
        }


        #endregion

        /// <summary>
        /// Shows or hides the ten second-line columns together, then recomputes the band width with
        /// the same 174 + (width - 803) formula as the resize handler, so the band matches the
        /// current tab control size.
        /// </summary>
        private void showTwoLineGridView(bool showSecondLine)
        {
            contractLineGridView.Columns["ItemDescription"].Visible = showSecondLine;
            contractLineGridView.Columns["PriceLevelId"].Visible = showSecondLine;
            contractLineGridView.Columns["MarkdownAmount"].Visible = showSecondLine;
            contractLineGridView.Columns["UnitCost"].Visible = showSecondLine;
            contractLineGridView.Columns["CommentId"].Visible = showSecondLine;
            contractLineGridView.Columns["BillingEndDate"].Visible = showSecondLine;
            contractLineGridView.Columns["LastBilledDate"].Visible = showSecondLine;
            contractLineGridView.Columns["Inactive"].Visible = showSecondLine;
            contractLineGridView.Columns["BillingDay"].Visible = showSecondLine;
            contractLineGridView.Columns["MarkdownDate"].Visible = showSecondLine;

            gridBand1.Width = 174 + (contractTabControl.Size.Width - 803);
        }

        #region Edits Validated and Changed

        /// <summary>
        /// For a new contract the find panel is hidden, and _EmptyContractHideFind records that it
        /// was hidden only because the contract is new while the user's _showFindPanel preference
        /// is on. For an existing contract the flag is cleared and the panel is shown again if that
        /// preference is set.
        /// </summary>
        private void contractNumberTextBox_EditValueChanged(object sender, EventArgs e)
        {
            //hide find panel if addding a new record.
            if (_contract.IsNew)
            {
                if (_showFindPanel)
                {
                    _EmptyContractHideFind = true;
                }

                contractLineGridView.HideFindPanel();
            }
            else
            {
                _EmptyContractHideFind = false;

                if (_showFindPanel)
                {
                    contractLineGridView.ShowFindPanel();
                }
            }
        }

        private void contractNumberTextBox_Validated(object sender, EventArgs e)
        {
            // Runs only while the box is still editable, the contract has a non-blank number and
            // _contract["ContractNumber"] returns an empty string; the box is then made read-only
            // and painted with the disabled back colour, so the number cannot be changed
            // afterwards.
            if ((contractNumberTextBox.Properties.ReadOnly == false) &&
                (_contract != null) &&
                (_contract.ContractNumber != null) &&
                (_contract.ContractNumber.Trim().Length != 0 &&
                (_contract["ContractNumber"] == "")))
            {
                contractNumberTextBox.Properties.ReadOnly = true;
                contractNumberTextBox.Properties.Appearance.Options.UseBackColor = true;
                contractNumberTextBox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;

                // For a new contract the typed number is looked up; the box stays read-only
                // whether or not the lookup succeeds.
                if (_contract.IsNew)
                {
                    try
                    {
                        // If a contract with this number already exists it is loaded in place of
                        // the new one; a free number (Load gives null) or a failed load keeps the new contract.
                        RCBContract Contract = ThisApplication.RCBDataSession.Contracts.Load(contractNumberTextBox.Text);
                        if (Contract != null) BindToContract(Contract);
                        // Cleared after the possible rebind, so the new or loaded contract starts
                        // unmodified.
                        IsContractModified = false;
                        return;
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void customerIdTextbox_Validated(object sender, EventArgs e)
        {
            // Once a non-blank customer number is set on a contract whose _contract["customerId"]
            // is an empty string, the customer box and its lookup button are locked and the
            // currency-related fields are switched by MakeFieldsMultiCurrency.
            if ((customerIdTextbox.Properties.ReadOnly == false) &&
               (_contract != null) &&
               (_contract.Customer != null) &&
               (_contract.Customer.Number.Trim().Length != 0 &&
               (_contract["customerId"] == "")))
            {
                customerIdTextbox.Properties.ReadOnly = true;
                customerIdTextbox.Properties.Appearance.Options.UseBackColor = true;
                customerIdTextbox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;

                RCBFormUtils.GetEditButton(customerIdTextbox, EditorButtonType.Lookup).Enabled = false;

                this.MakeFieldsMultiCurrency();
            }
        }


        /// <summary>
        /// Checks run in this order: a contract exists, its number is not blank, editors commit,
        /// ValidateData passes, the contract is in sync, and the user confirms. Only after all of
        /// them pass is SkipCycle(true) called on every line.
        /// </summary>
        private void skipCycleButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_contract == null)
            {
                DexMessageBox.Show(
                    HostApplication.MainProduct,
                    Messages.NoCurrentContractToSkipCycle);

                return;
            }

            if (_contract.ContractNumber == "")
            {
                DexMessageBox.Show(
                    HostApplication.MainProduct,
                    Messages.NoCurrentContractToSkipCycle);

                return;
            }

            Validate();

            if (this.ValidateData() == false)
            {
                DexMessageBox.Show(
                    HostApplication,
                    Warnings.ValidationErrors,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            if (_contract.InSync == false)
            {
                DexMessageBox.Show(
                HostApplication.MainProduct,
                Messages.NotInSyncCanNotSkip,
                MessageBoxButtons.OK);

                return;
            }

            // The confirmation text comes from the RCB product's message 22510; Button2 is the
            // second button, Messages.CancelButton, so choosing it abandons the skip.
            if (DexMessageBox.Show(
                HostApplication.MainProduct,
                HostApplication.Products[RCBConstants.DexRCBProductId].Messages[(short)22510].ToString(),
                Messages.SkipButton, Messages.CancelButton, "") ==
                    AskDialogResult.Button2)
            {
                return;
            }

            foreach (RCBContractLine contractLine in _contract.Lines)
            {
                contractLine.SkipCycle(true);
            }

            // RefreshData redraws the grid so the skipped cycle is shown on every line.
            contractLineGridView.RefreshData();
        }

        /// <summary>
        /// Both link labels open the zoom for whatever text is currently in their text box, even
        /// when it is blank.
        /// </summary>
        private void paymentTermsIdLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            PaymentTermsIdZoom(paymentTermsIdTextBox.Text);
        }


        private void commentIdLinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            CommentIdZoom(commentIdTextBox.Text);
        }


        #endregion

        #region Project Tracking

        private void projectTrackingDistributionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The distribution window opens only when IsPTConfigured returns true; otherwise a
            // warning is shown and nothing else happens.
            if (IsPTConfigured() == true)
            {
                openProjectTrackingDistributions();
            }
            else
            {
                DexMessageBox.Show(HostApplication, Warnings.PTIsNotConfigured);
            }
        }

        /// <summary>
        /// Attaches the Closed handler before the script opens the distribution window, then
        /// disables this form and attaches a handler to ContainerWindow.Activated. Each call adds
        /// one more subscription to both events.
        /// </summary>
        private void openProjectTrackingDistributions()
        {
            PTDistributionWindow.Closed += new EventHandler(PTDistributionWindow_Closed);

            using (DexScript script = HostApplication.CreateScript())
            {
                // Arguments are positional: contract number, customer number, currency, billing
                // start date, then the subtotal, freight, miscellaneous and total cost amounts.
                script.Append("call ME_Open_Job_Distribution_from_Save, \r\n");
                script.AppendEscapedString(_contract.ContractNumber);
                script.Append(", \r\n");
                script.AppendEscapedString(_contract.CustomerNumber);
                script.Append(", \r\n");
                script.AppendEscapedString(_contract.CurrencyId);
                script.Append(", \r\n");
                script.AppendDate(_contract.BillingStartDate);
                script.Append(", \r\n");
                // Amounts go through the script's decimal Append, which writes them in the invariant
                // culture, so the decimal separator is always a period.
                script.Append(_contract.HashSubTotal);
                script.Append(", \r\n");
                script.Append(_contract.FreightAmount);
                script.Append(", \r\n");
                script.Append(_contract.MiscellaneousAmount);
                script.Append(", \r\n");
                script.Append(_contract.HashTotalCost);
                script.Append("; \r\n");
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
            }

            this.Enabled = false;
            ContainerWindow.Activated += new EventHandler(ContainerWindow_ActivatedWhilePTOpen);
        }

        #endregion

        #region Help Button

        /// <summary>
        /// Uses the help file that is already set; when none is set, it points helpProvider at
        /// RCB.chm in the host's runtime folder, so later requests reuse that path. Both paths open
        /// the topic in Messages.RCBEntryWindowHelp.
        /// </summary>
        private void helpButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (helpProvider.HelpNamespace != null)
            {
                Help.ShowHelp(this, helpProvider.HelpNamespace,
                Messages.RCBEntryWindowHelp);
            }
            else
            {
                // use the help file from the runtime path
                helpProvider.HelpNamespace =
                    Path.Combine(HostApplication.RuntimePath, "RCB.chm");

                Help.ShowHelp(this, helpProvider.HelpNamespace,
                    Messages.RCBEntryWindowHelp);
            }
        }
        
        /// <summary>
        /// Shares helpProvider.HelpNamespace with the toolbar help button, so whichever of the two
        /// runs first sets the path for both.
        /// </summary>
        private void RCBContractEntryForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Uses whatever HelpNamespace is set; if none is set yet it falls back to RCB.chm in
            // the host runtime folder.
            if (helpProvider.HelpNamespace == null)
            {
                helpProvider.HelpNamespace =
                    Path.Combine(HostApplication.RuntimePath, "RCB.chm");
            }
            Help.ShowHelp(this, helpProvider.HelpNamespace,
                Messages.RCBEntryWindowHelp);
        }
        #endregion

        /// <summary>
        /// Opens the deferral profile group zoom for the current text of its text box.
        /// </summary>
        private void deferralProfileGroupIdlinkLabel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            DeferralProfileGroupIdZoom(deferralProfileGroupIdTextBox.Text);
        }
    }
}
