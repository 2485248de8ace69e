/*
 * Reports contract validation results and opens related lookup windows by building host scripts
 * with HostApplication.CreateScript and running them against either MainProduct or the product
 * found under RCBConstants.DexRCBProductId. The validation methods read exceptions from the shared
 * _contract and either raise them through a script error statement or return them as text.
 * ValidatePTDistributions asks a script procedure for a status code and turns that code into
 * prompts. Most zoom methods open a host form, put the key into a temporary field and run that
 * field's script so the form loads the record. CommentIdExpand and commentWindow_Closing work as a
 * pair: the first subscribes the closing handler and disables this form while the comment window
 * is open, and the second copies accepted edits into _contract, re-enables the form and
 * unsubscribes itself.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using RCB.DataAccess;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;
using Jalvanix.DexToNET.Interface;
using LannoTro.GPFramework;
using LannoTro.ActivityTracking;
namespace RCB {
    public partial class RCBContractEntryFormInquiry : RCBBaseForm {

        #region Validation code
        /// <summary>
        /// Script to display validation errors, if any.
        /// </summary>
        private void ScriptValidationErrors(int MaxErrors) {
            // Header exceptions are fetched first, capped at MaxErrors. The contract lines are
            // scanned only when that list is null or shorter than the cap, so with MaxErrors 5 and
            // five header messages no line is checked at all.
            ArrayList header = _contract.GetExceptions(MaxErrors);
            bool errorsExistInLine = false;
            StringBuilder errorStr = new StringBuilder();
            if (header == null || header.Count < MaxErrors) {
                foreach (RCBContractLine line in _contract.Lines) {
                    // Each line is asked for at most one exception. The first line that returns a
                    // non-null list is enough to add the single summary warning, so the loop stops
                    // there instead of counting lines.
                    if (line.GetExceptions(1) != null) {
                        errorsExistInLine = true;
                        break;
                    }
                }
            }
            // Nothing is shown when the header list is null and no line has errors. An empty but
            // non-null header list still runs the script, carrying only the line warning if there
            // is one.
            if (header != null || errorsExistInLine) {
                if (header != null) {
                    foreach (string message in header) {
                        // Each message becomes a '°' bullet line ended by a carriage return.
                        errorStr.Append("°  " + message + "\r");
                        // The length cap is checked after appending, so the text can pass 20000
                        // characters by up to one message before the loop stops and drops the
                        // remaining messages.
                        if (errorStr.Length > 20000) {
                            break;
                        }
                    }
                }
                if (errorsExistInLine) {
                    // The line warning is appended last, after any header messages, as one bullet
                    // no matter how many lines have errors.
                    errorStr.Append("°  " + Warnings.LineItemsHasErrors + "\r");
                }
                // The collected text goes into the script as an escaped string literal, is
                // concatenated onto the errMsg local, and is then raised with the script's error
                // statement against the RCB product.
                using (DexScript script = HostApplication.CreateScript()) {
                    script.Locals.Add("errMsg", DexPrimitiveDataType.String);
                    script.Append("errMsg = errMsg + ");
                    script.AppendEscapedString(errorStr.ToString());
                    script.Append(";");
                    script.Append("error errMsg;");
                    script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                }
            }
        }
        /// <summary>
        /// Collects validation errors in a string
        /// </summary>
        private string CollectValidationErrors(int MaxErrors) {
            // Unlike ScriptValidationErrors, this method collects only header exceptions, never
            // line exceptions, and returns the text instead of showing it.
            ArrayList header = _contract.GetExceptions(MaxErrors);
            string errorStr = "";
            // A null or empty list yields an empty string. Otherwise each message is prefixed with
            // a newline and a bullet, so two messages A and B give "\n°  A\n°  B", with the text
            // starting on a newline.
            if (header != null && header.Count > 0) {
                foreach (string str in header) {
                    errorStr += '\n' + "°  " + str;
                }
            }
            return string.Format(errorStr);
        }
        #endregion


        /// <summary>
        /// Runs the contract's own Validate. It then calls DataBinding_BindingComplete directly
        /// with a null sender and a successful DataSourceUpdate context, as if a binding had just
        /// pushed values into the contract. The value returned is only the result of
        /// _contract.Validate().
        /// </summary>
        private bool ValidateData() {
            bool valid = _contract.Validate();
            DataBinding_BindingComplete(null, new BindingCompleteEventArgs(null, BindingCompleteState.Success, BindingCompleteContext.DataSourceUpdate));
            return valid;
        }

        /// <summary>
        /// Returns true, letting the caller continue, when there is no contract, when
        /// IsPTConfigured is false, or when the check returns 0 or any code not handled below. It
        /// returns false only after opening the distributions window for the user.
        /// </summary>
        private bool ValidatePTDistributions() {
            if (_contract != null) {
                if (IsPTConfigured()) {
                    // An ArrayDataHandler with one slot receives the integer the script hands back
                    // through AddIntegerReturnStatement. The value is read back after Execute with
                    // GetInt16(0).
                    ArrayDataHandler dataHandler = new ArrayDataHandler(1);
                    using (DexScript script = HostApplication.CreateScript(dataHandler)) {
                        script.Locals.Add("l_disterr", DexPrimitiveDataType.Integer);
                        script.Locals.Add("errmsg", DexPrimitiveDataType.Text);
                        // The procedure fills l_disterr with a status code and errmsg with text.
                        // Only the status code is returned to this method, so errmsg is never
                        // displayed here.
                        script.Append("call ME_Check_for_Full_Distribution,");
                        script.AppendEscapedString(_contract.ContractNumber);
                        script.Append(",l_disterr,errmsg;");
                        script.AddIntegerReturnStatement("l_disterr");
                        script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                        int val = dataHandler.GetInt16(0);
                        // Status codes: 0 passes. Code 1 always blocks and opens the
                        // distributions. Codes 2, 3 and 5 each show a different warning offering
                        // Continue and Distribute. Any other value, such as 4, falls through to
                        // the final return true.
                        switch (val) {
                            case 0:
                                return true;
                            case 1:
                                DexMessageBox.Show(HostApplication.MainProduct, Warnings.NotDistributedToPt);
                                openProjectTrackingDistributions();
                                return false;
                            case 2:
                                // For codes 2, 3 and 5, a No result opens the distributions and
                                // returns false. Every other result returns true and lets the
                                // caller continue.
                                AskDialogResult result = DexMessageBox.Show(HostApplication.MainProduct, Warnings.PtDistributionsDiffer, Messages.Continue, Messages.Distribute, "");
                                if (result == AskDialogResult.No) {
                                    openProjectTrackingDistributions();
                                    return false;
                                }
                                return true;
                            case 3:
                                AskDialogResult BracketResult = DexMessageBox.Show(HostApplication.MainProduct, Warnings.PTDistMissingReqField, Messages.Continue, Messages.Distribute, "");
                                if (BracketResult == AskDialogResult.No) {
                                    openProjectTrackingDistributions();
                                    return false;
                                }
                                return true;

                            case 5:
                                AskDialogResult result2 = DexMessageBox.Show(HostApplication.MainProduct, Warnings.PtUnitDistributionsDiffer, Messages.Continue, Messages.Distribute, "");
                                if (result2 == AskDialogResult.No) {
                                    openProjectTrackingDistributions();
                                    return false;
                                }
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        #region Zoom methods
        /// <summary>
        /// Opens the item quantities and locations window, fills its temporary item and location
        /// fields, and runs their field scripts in that order, item first, then location. Nothing
        /// is set if the window is not open after the open statement.
        /// </summary>
        private void AddLocationForItem(string itemNumber, string locationCode) {
            using (DexScript script = HostApplication.CreateScript()) {
                script.Append("open form IV_Item_Qtys_Locs; \r\n");
                script.Append("if isopen(window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs) then \r\n");
                script.Append("set '(L) Temp Control Number' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs to ");
                script.AppendEscapedString(itemNumber);
                script.Append("; \r\n");
                script.Append("set '(L) Temp Location Code' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs to ");
                script.AppendEscapedString(locationCode);
                script.Append("; \r\n");
                // Display Options is set to 1 before either field script runs, so both scripts
                // execute with that option already in place.
                script.Append("set '(L) Display Options' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs to 1; \r\n");
                script.Append("run script '(L) Temp Control Number' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs; \r\n");
                script.Append("run script '(L) Temp Location Code' of window IV_Item_Qtys_Locs of form IV_Item_Qtys_Locs; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }
        /// <summary>
        /// Shows the pattern most zooms share: open the form, check that it is open, put the key
        /// into '(L) Temp Control Number', and run that field's script to load the record. The key
        /// goes through AppendEscapedString, so it lands in the script as a quoted literal.
        /// </summary>
        private void CustomerIdZoom(string zoomCustomerId) {
            using (DexScript script = HostApplication.CreateScript()) {
                script.Append("open form RM_Customer_Maintenance; \r\n");
                script.Append("if isopen(form RM_Customer_Maintenance) then \r\n");
                script.Append("set '(L) Temp Control Number' of window RM_Customer_Maintenance of form \r\n");
                script.Append("RM_Customer_Maintenance to ");
                script.AppendEscapedString(zoomCustomerId);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Control Number' of window RM_Customer_Maintenance of form RM_Customer_Maintenance; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }
        private void ItemNumberZoom(string zoomItemNumber) {
            using (DexScript script = HostApplication.CreateScript()) {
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
        }
        private void PriceLevelZoom(string zoomPriceLevel) {
            using (DexScript script = HostApplication.CreateScript()) {
                // Add a local for a return value that is ignored.
                script.Locals.Add("Status", DexPrimitiveDataType.Integer);
                // Price levels are opened through the form's Open procedure, which receives the
                // key directly, instead of through a temporary field and its script.
                script.Append("call Open of form IV_Price_Level_Setup, \r\n");
                script.AppendEscapedString(zoomPriceLevel);
                script.Append(", Status; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }
        /// <summary>
        /// The empty() test runs inside the script on the escaped literal. An empty salesperson id
        /// therefore still opens the form, but it leaves the form without a selected record.
        /// </summary>
        private void SalesPersonZoom(string zoomSalesPerson) {
            using (DexScript script = HostApplication.CreateScript()) {
                script.Append("open form RM_Salesperson; \r\n");
                script.Append("if isopen(form RM_Salesperson) then \r\n");
                script.Append("if not empty(");
                script.AppendEscapedString(zoomSalesPerson);
                script.Append(") then \r\n");
                script.Append("'(L) Temp Control Number' of window RM_Salesperson of form RM_Salesperson = ");
                script.AppendEscapedString(zoomSalesPerson);
                script.Append("; \r\n");
                script.Append("run script '(L) Temp Control Number'\tof window RM_Salesperson of form RM_Salesperson; \r\n");
                script.Append("end if; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }
        /// <summary>
        /// Has the same shape as SalesPersonZoom: the territory form opens even for an empty id,
        /// and only a non-empty id is loaded.
        /// </summary>
        private void SalesTerritoryZoom(string zoomSalesTerritory) {
            using (DexScript script = HostApplication.CreateScript()) {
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
        /// Customer addresses are keyed by customer and address id together. Both are passed, in
        /// that order, to the form's OpenWindow procedure.
        /// </summary>
        private void ShipToAddressZoom(string customNumber, string zoomShipToAddress) {
            using (DexScript script = HostApplication.CreateScript()) {
                script.Append("call OpenWindow of form RM_Customer_Address, ");
                script.AppendEscapedString(customNumber);
                script.Append(", ");
                script.AppendEscapedString(zoomShipToAddress);
                script.Append("; ");
                script.Execute(HostApplication.MainProduct);
            }
        }
        /// <summary>
        /// Shipping methods use their own '(L) Temp Shipping Method' field instead of a temporary
        /// control number. There is no empty check, so an empty method is still written and its
        /// script run.
        /// </summary>
        private void ShippingMethodZoom(string zoomShippingMethod) {
            using (DexScript script = HostApplication.CreateScript()) {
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
        /// Tax schedules follow the SalesPersonZoom shape, including the empty check done inside
        /// the script.
        /// </summary>
        private void TaxScheduleZoom(string zoomTaxSchedule) {
            using (DexScript script = HostApplication.CreateScript()) {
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
        /// The contract class key is set straight into the ME_Contract_Class field and that field's
        /// script is run. The script executes against the RCB product instead of MainProduct.
        /// </summary>
        private void ContractClassZoom(string zoomContractClassId) {
            using (DexScript script = HostApplication.CreateScript()) {
                script.Append("open form ME_Contract_Classes; \r\n");
                script.Append("if isopen(form ME_Contract_Classes) then \r\n");
                script.Append("set ME_Contract_Class of window ME_Contract_Classes of form ME_Contract_Classes to \r\n");
                script.AppendEscapedString(zoomContractClassId);
                script.Append("; \r\n");
                script.Append("run script ME_Contract_Class of window ME_Contract_Classes of form ME_Contract_Classes; \r\n");
                script.Append("end if; \r\n");
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
            }
        }
        /// <summary>
        /// Takes one of two paths. When the contract has no account index and the account number
        /// carries an RCBIdDoesNotExistException, the user is offered account creation. Otherwise
        /// the account lookup opens, seeded with the account's segments, or cleared when the number
        /// is empty.
        /// </summary>
        private void AccountNumberZoom() {

            // ensure that all data binding is complete.
            Validate();

            // The creation path is handed to HostApplication.QueueInvoke as a MethodInvoker
            // instead of running inline. It reads _savedAccountNumber, which this method sets only
            // in the lookup branch below.
            if (_contract.AccountReceivableAccountIndex == 0 && _contract.GetFieldException(typeof(RCBIdDoesNotExistException), "AccountReceivableAccountNumber") != null) {
                HostApplication.QueueInvoke((MethodInvoker)(() => {
                    try {
                        using (DexScript script = HostApplication.CreateScript()) {
                            script.Locals.Add("lCancel", DexPrimitiveDataType.Boolean);
                            script.Locals.Add("lAccountNumber", "'Account Number'");
                            AccountInfo accountInfo = ThisApplication.GPSession.CurrentCompany.AccountInfo;
                            // Segments are split on the first character of the company's segment
                            // separator and written to components 1 through SegmentCount, with
                            // underscores turned into spaces. For example, "100-2_0" with
                            // separator "-" and two segments gives component(1) "100" and
                            // component(2) "2 0".
                            string[] accountSegments = _savedAccountNumber.Split(accountInfo.SegmentSeparator[0]);
                            for (int segmentIndex = 1; segmentIndex <= accountInfo.SegmentCount;
                                    segmentIndex++) {
                                script.Append("component(" + Convert.ToString(segmentIndex) + ") of field lAccountNumber = ");
                                script.AppendEscapedString(accountSegments[segmentIndex - 1].Replace("_", " "));
                                script.Append(";\r\n");
                            }
                            script.Append("call GS_Add_Account_On_The_Fly,\r\n");
                            script.Append("true,");
                            script.Append("false,");
                            script.Append("true,");
                            script.Append("true,");
                            script.Append("true,");
                            script.Append("lAccountNumber,");
                            script.Append("lCancel;");
                            script.Execute(HostApplication.MainProduct);
                        }
                    } catch {
                    }
                }));
            } else {
                // create the script object.
                using (DexScript script = HostApplication.CreateScript()) {
                    script.Locals.Add("lAccountNumber", "'Account Number'");

                    // An empty account number clears the local, so the lookup opens with no
                    // starting account.
                    if (_contract.AccountReceivableAccountNumber == "") {
                        script.Append("clear lAccountNumber;\r\n");
                    } else {
                        //Save Account Number in Case the user hits a revert
                        if (_savedAccountNumber == null) {
                            _savedAccountNumber = _contract.AccountReceivableAccountNumber;
                        }

                        // Segments here come from _savedAccountNumber. Once that field is set,
                        // later zooms seed the lookup from that first value instead of the current
                        // AccountReceivableAccountNumber, and underscores are kept as they are.
                        AccountInfo accountInfo = ThisApplication.GPSession.CurrentCompany.AccountInfo;
                        string[] accountSegments = _savedAccountNumber.Split(accountInfo.SegmentSeparator[0]);
                        // set segments in local.
                        for (int segmentIndex = 1; segmentIndex <= accountInfo.SegmentCount; segmentIndex++) {
                            // Components are numbered from 1 in the script while the split array
                            // is indexed from 0, which is why the segment is read at segmentIndex
                            // - 1.
                            script.Append("component(" + Convert.ToString(segmentIndex) + ") of field lAccountNumber = ");
                            script.AppendEscapedString(accountSegments[segmentIndex - 1]);
                            script.Append(";\r\n");
                        }
                    }
                    // RM_Account_Zoom receives the seeded local along with the GL_Account_MSTR
                    // table to search.
                    script.Append("call RM_Account_Zoom, lAccountNumber, file GL_Account_MSTR;\r\n");
                    // execute the script.
                    script.Execute(HostApplication.MainProduct);
                }
            }
        }
        /// <summary>
        /// Location setup uses the 'run script field' form of the statement on its temporary
        /// control number. Otherwise it matches the other temporary-field zooms.
        /// </summary>
        private void LocationCodeZoom(string zoomLocationCode) {
            using (DexScript script = HostApplication.CreateScript()) {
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
        /// Payment terms are opened through the form's OpenWindow procedure with the key.
        /// </summary>
        private void PaymentTermsIdZoom(string zoomPaymentTermsId) {
            using (DexScript script = HostApplication.CreateScript()) {
                script.Append("call OpenWindow of form SY_Payment_Terms, \r\n");
                script.AppendEscapedString(zoomPaymentTermsId);
                script.Append("; \r\n");
                script.Execute(HostApplication.MainProduct);
            }
        }
        /// <summary>
        /// The comment id is loaded only when it differs from the host message text returned by
        /// getmsg(16839). Otherwise the setup window stays open without a selected record.
        /// </summary>
        private void CommentIdZoom(string zoomCommentId) {
            using (DexScript script = HostApplication.CreateScript()) {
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
        /// Deferral profile groups open through an OpenWindow procedure that runs against the RCB
        /// product.
        /// </summary>
        private void DeferralProfileGroupIdZoom(string zoomDeferralProfileGroupId) {
            using (DexScript script = HostApplication.CreateScript()) {
                script.Append("call OpenWindow of form DeferralProfileGroup, \r\n");
                script.AppendEscapedString(zoomDeferralProfileGroupId);
                script.Append("; \r\n");
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
            }
        }
        private void CommentIdExpand() {
            // Removing the handler before adding it keeps exactly one subscription, even when the
            // comment window is expanded repeatedly.
            CommentWindow.Closing -= commentWindow_Closing;
            CommentWindow.Closing += commentWindow_Closing;
            // Non-blank textbox text is copied into the contract first, so the script below passes
            // what the user typed. Blank text leaves the stored CommentId untouched.
            if (commentIdTextBox.Text.Trim().Length > 0) {
                _contract.CommentId = commentIdTextBox.Text;
            }
            using (DexScript script = HostApplication.CreateScript()) {
                script.Locals.Add("l_error", DexPrimitiveDataType.Integer);
                script.Locals.Add("l_comment", "'Comment ID'");
                script.Locals.Add("l_comment_text", DexPrimitiveDataType.String);
                // Is_Open reports through l_error. Any value other than OKAY aborts the script
                // before a window opens, and the Enabled check below then sees no open window.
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
                // The OPEN procedure receives the ME_CONTRACT_ENTRY constant plus the id and text
                // locals. After the call, the text is written into 'Comment Text' explicitly.
                script.Append("call OPEN of form ME_Contract_Comments, ME_CONTRACT_ENTRY, l_comment, l_comment_text;\r\n");
                script.Append("set 'Comment Text' of window ME_Contract_Comments of form ME_Contract_Comments to l_comment_text;\r\n");
                script.Execute(HostApplication.Products[RCBConstants.DexRCBProductId]);
                // This form stays disabled while the comment window is open; commentWindow_Closing
                // enables it again. An aborted script opened no window.
                base.Enabled = !CommentWindow.IsOpen;
                Refresh();
            }
        }
        /// <summary>
        /// Runs while the comment window closes. Changes are detected by comparing the trimmed
        /// window fields against the contract's trimmed CommentId and CommentText. When nothing
        /// differs, nothing is copied and the form is simply re-enabled.
        /// </summary>
        private void commentWindow_Closing(object sender, CancelEventArgs e) {
            DexWindow commentWindow = CommentWindow;
            try {
                if (CommentWindow.Fields["Comment ID"].Value.ToString().Trim() != _contract.CommentId.Trim()
                    || commentWindow.Fields["Comment Text"].Value.ToString().Trim() != _contract.CommentText.Trim()) {
                    AskDialogResult result = AskDialogResult.Cancel;
                    // A '(L) Save Flag' of 1 is taken as save without asking, and 2 as discard
                    // without asking. Any other value prompts with message 1000 and Save, Discard
                    // and Cancel buttons whose captions are looked up through the product's
                    // constants.
                    if (Convert.ToInt32(commentWindow.Fields["(L) Save Flag"].Value) == 1) {
                        result = AskDialogResult.Yes;
                    } else if (Convert.ToInt32(commentWindow.Fields["(L) Save Flag"].Value) == 2) {
                        result = AskDialogResult.No;
                    } else {
                        result = DexMessageBox.Show(HostApplication.MainProduct,
                            HostApplication.MainProduct.Messages[1000].ToString(),
                            HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["SAVE"].Value)].ToString(),
                            HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["DISCARD"].Value)].ToString(),
                            HostApplication.MainProduct.Messages[Convert.ToInt16(HostApplication.MainProduct.Constants["CANCEL"].Value)].ToString());
                    }
                    // Cancel aborts the close and returns early. This leaves the form disabled and
                    // the handler still subscribed, so the next close attempt runs this check
                    // again.
                    if (result == AskDialogResult.Cancel) {
                        CommentWindow.AbortClose();
                        return;
                    }
                    if (result == AskDialogResult.Yes) {
                        // On save, the id, the four comment lines and the full text are copied
                        // into the contract. On discard, the contract keeps its previous values.
                        _contract.CommentId = commentWindow.Fields["Comment ID"].Value.ToString();
                        _contract.Comment1 = commentWindow.Fields["Comment[1]"].Value.ToString();
                        _contract.Comment2 = commentWindow.Fields["Comment[2]"].Value.ToString();
                        _contract.Comment3 = commentWindow.Fields["Comment[3]"].Value.ToString();
                        _contract.Comment4 = commentWindow.Fields["Comment[4]"].Value.ToString();
                        _contract.CommentText = commentWindow.Fields["Comment Text"].Value.ToString();
                    }
                }
            } catch (ActivityLockException) {
                // An ActivityLockException is passed to HandleActivityLockException. After that
                // the close still continues and the form is re-enabled.
                HandleActivityLockException();
            }
            // Re-enables the form that CommentIdExpand disabled while the comment window was open.
            Enabled = true;
            // The save flag is left at 2, the value read above as discard, before the handler
            // unsubscribes itself. CommentIdExpand subscribes it again on the next expand.
            commentWindow.Fields["(L) Save Flag"].Value = 2;
            CommentWindow.Closing -= commentWindow_Closing;
            Refresh();
        }
        #endregion  
    }
}
