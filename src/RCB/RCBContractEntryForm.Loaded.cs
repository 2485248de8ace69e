/*
 * Prepares the contract entry form when the host application reports it loaded, and closes it
 * early if sales setup or the options record cannot be read. It reads host defaults into shared
 * Globals flags, then loads the options and deferral setup and lets them decide which grid
 * columns, fields and buttons are shown, enabled or locked. Next it configures every editor, grid
 * view, combo list and navigator button. Only then does it start a new contract, bind the header
 * controls to their data fields and open the companion line item form. Any exception raised during
 * setup is shown in a ThreadExceptionDialog and the form stays open as configured so far.
 */
using System;
using System.Windows.Forms;
using RCB.DataAccess;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using SysDebg = System.Diagnostics;
using Jalvanix.DexToNET;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraGrid;
using System.Drawing.Text;
using System.ComponentModel;
using LannoTro.GPFramework;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {

       #region Private Routines

        /// <summary>
        /// Handles the host's loaded notification and runs the whole setup in a fixed order: flags
        /// and guards first, then editor configuration, then NewContract, then data binding.
        /// Binding comes after NewContract so the controls attach to the fresh contract's fields.
        /// </summary>
        private void RCBContractEntryForm_LoadedInHostApplication(object sender, EventArgs e)
        {
            // Records that the form runs inside the host application.
            _isLoadedInDex = true;
            // Activity tracking defaults to on and is turned off only by an explicit host default.
            // The comparison upper-cases the value, so "true", "True" and "TRUE" all disable it. A
            // missing default (null) or any other text such as "yes" leaves tracking enabled.
            Globals.EnableContractActivityTracking = true;
            string disableActTracking = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "EBS_DISABLE_ACTIVITY_TRACKING");
            if (disableActTracking != null && disableActTracking.ToUpper() == "TRUE")
                Globals.EnableContractActivityTracking = false;
            // Everything inside this try is reported through the ThreadExceptionDialog in the
            // catch below. A failure part way through leaves the form open with only the steps
            // before the failing line applied.
            try
            {
                // The date mask is computed once and reused for every date editor set up below, so
                // all dates on the form share one format.
                string editMask = RCBFormUtils.DateEditMask(HostApplication);
                RCBSetupOptions setupOptions = ThisApplication.RCBDataSession.Options.Load();
                RCBDeferralSetup defSetup = ThisApplication.RCBDataSession.DeferralSetup.Load();
                // Default item class is switched on only when the options record exists and both
                // DefaultItemClass and EnableItemClassGrouping are true. For example,
                // DefaultItemClass true with grouping false gives false, and a null record also
                // gives false. The null test comes first, so neither property is read when the
                // record is missing.
                if (setupOptions != null && setupOptions.DefaultItemClass && setupOptions.EnableItemClassGrouping)
                    Globals.DefaultItemClass = true;
                else
                    Globals.DefaultItemClass = false;
                // Without the options record the form cannot go on, because later steps read its
                // label properties directly. The return stops all further setup once the form is
                // closed.
                if (setupOptions == null)
                {
                    DexMessageBox.Show(HostApplication.MainProduct,Messages.RCBSetupOptionsNotFound);
                    base.Close();
                    return;
                }
                // Reading SopInfo serves only as a probe, and the local value is never used. If
                // the read throws, the user is told sales setup is missing and the form closes
                // before any control is configured.
                try
                {
                    SopInfo setup = ThisApplication.GPSession.CurrentCompany.SopInfo;
                }
                catch
                {
                    DexMessageBox.Show(HostApplication.MainProduct, Messages.SOPSetupDoesNotExist);
                    base.Close();
                    return;
                }
                DexForm deferralForm = HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet"];
                // Hides band headers, turns off the focused-row highlight and gives even rows the
                // host's named list colour, so the line grid looks like the host's own lists.
                contractLineGridView.OptionsView.ShowBands = false;
                contractLineGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                contractLineGridView.OptionsView.EnableAppearanceEvenRow = true;
                contractLineGridView.Appearance.EvenRow.BackColor = HostApplication.ColorNameToValue("System - List Line2");

                // Applies the same row styling as the main line grid to the additional detail view
                // and gives it its tab caption.
                contractLineAdditionalDetailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                contractLineAdditionalDetailGridView.OptionsView.EnableAppearanceEvenRow = true;
                contractLineAdditionalDetailGridView.Appearance.EvenRow.BackColor = HostApplication.ColorNameToValue("System - List Line2");
                contractLineAdditionalDetailGridView.ViewCaption = "Defer Revenue";

                // The deferral profile group lookup and its link are usable only when a deferral
                // setup record exists. The availability check further down can still lock them.
                if (defSetup == null)
                {
                    deferralProfileGroupIdTextBox.Enabled = false;
                    deferralProfileGroupIdlinkLabel.Enabled = false;
                }
                else
                {
                    deferralProfileGroupIdTextBox.Enabled = true;
                    deferralProfileGroupIdlinkLabel.Enabled = true;
                }
                // The columns are reached by position, so this depends on the designer's column
                // order. When there is no deferral setup, or its sales posting type equals the
                // empty calculation method value, column 2 is shown instead of column 3 and column
                // 7 is captioned for recognition. Otherwise column 3 replaces column 2 and column
                // 7 is captioned for deferral. Column 7 stays visible and column 8 stays hidden on
                // both branches.
                if (defSetup == null || defSetup.SalesPostingType == PPCalculationMethod.Empty.Value)
                {
                    contractLineAdditionalDetailGridView.Columns[2].Visible = true;
                    contractLineAdditionalDetailGridView.Columns[3].Visible = false;
                    contractLineAdditionalDetailGridView.Columns[7].Visible = true;
                    contractLineAdditionalDetailGridView.Columns[7].Caption = "Markdown Recognition";
                    contractLineAdditionalDetailGridView.Columns[8].Visible = false;
                }
                else
                {
                    contractLineAdditionalDetailGridView.Columns[2].Visible = false;
                    contractLineAdditionalDetailGridView.Columns[3].Visible = true;
                    contractLineAdditionalDetailGridView.Columns[7].Visible = true;
                    contractLineAdditionalDetailGridView.Columns[7].Caption = "Markdown Deferral";
                    contractLineAdditionalDetailGridView.Columns[8].Visible = false;

                }

                    
                // Host defaults come back as strings or null. Each one is compared below as text
                // against "TRUE" or "SERVICE".
                string deferralModule = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "DEFERRALMODULE");
                string itemDescription = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "EBS_ItemDescription");
                string isCopyFeatureEnabled = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "EBS_RCBCopyFeature");
                RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "EBS_ALLOW_KIT_ENTRY");
                Globals.IsEBSKitItemAllowed = true;
                deferralModule = "TRUE";
                isCopyFeatureEnabled = "TRUE";
                // A null item description is turned into an empty string before ToUpper is called,
                // which avoids a null dereference. Upper-casing makes the "SERVICE" test below
                // case-insensitive.
                if (itemDescription == null)
                    itemDescription = string.Empty;
                else
                    itemDescription = itemDescription.ToUpper();
                // Removing the AdditionalDetail node from the level tree drops that detail level
                // from the line grid, so its view is not offered under line rows.
                if ((deferralModule != "TRUE") && (itemDescription != "SERVICE"))
                {
                    GridLevelNode lineAdditionalDetailGridLevelNode = lineGrid.LevelTree.Nodes["AdditionalDetail"];
                    lineGrid.LevelTree.Nodes.Remove(lineAdditionalDetailGridLevelNode);
                }
                // The copy button is taken off the bar manager entirely rather than disabled.
                if (isCopyFeatureEnabled != "TRUE")
                    barManager.Items.Remove(copyButton);
                // The access level arrives as an int and is compared against the enum cast to int.
                // Both inquiry levels leave the delete button visible but disabled. UncheckButton
                // removes it from the bar. Every other level leaves it as designed.
                switch (getContractEntryButtonAccess("Delete Button"))
                {
                    case (int)ActionAccessLevel.contractInquiry:
                    case (int)ActionAccessLevel.billingOptionsInquiry:
                        deleteButton.Enabled = false;
                        break;
                    case (int)ActionAccessLevel.UncheckButton:
                        barManager.Items.Remove(deleteButton);
                        break;
                    default:
                        break;
                }

                // Gives the user defined, item detail and distribution account views the same row
                // styling and captions as the other detail views, and gives the status bar the
                // host's button face colour.
                contractLineUserDefinedGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                contractLineUserDefinedGridView.OptionsView.EnableAppearanceEvenRow = true;
                contractLineUserDefinedGridView.Appearance.EvenRow.BackColor = HostApplication.ColorNameToValue("System - List Line2");
                contractLineUserDefinedGridView.ViewCaption = "User Defined";
                contractLineItemDetailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                contractLineItemDetailGridView.OptionsView.EnableAppearanceEvenRow = true;
                contractLineItemDetailGridView.Appearance.EvenRow.BackColor = HostApplication.ColorNameToValue("System - List Line2");
                contractLineItemDetailGridView.ViewCaption = "Item Detail";
                contractLineDistributionAccGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                contractLineDistributionAccGridView.OptionsView.EnableAppearanceEvenRow = true;
                contractLineDistributionAccGridView.Appearance.EvenRow.BackColor = HostApplication.ColorNameToValue("System - List Line2");
                contractLineDistributionAccGridView.ViewCaption = "Distribution Accounts";
                statusBar.Appearance.BackColor = HostApplication.ColorNameToValue("System - Button Face");


                //Set properties of all the input fields
                RCBFormUtils.SetLookupEdit(contractNumberTextBox);
                // The contract number field receives both lookup and note behaviour. The comment
                // ID field below likewise receives lookup and expansion behaviour.
                RCBFormUtils.SetNoteEdit(contractNumberTextBox);
                RCBFormUtils.SetLookupEdit(customerIdTextbox);
                RCBFormUtils.SetLookupEdit(contractClassIdTextBox);
                RCBFormUtils.SetFieldEdited(commentIdLinkLabel);
                RCBFormUtils.SetFieldEdited(commentIdGridColumn, commentIdRepositoryButtonEdit);
                // Each date editor receives the shared mask and the session, which keeps date
                // entry consistent across header fields and grid columns.
                RCBFormUtils.SetDateEdit(customerPoDateEdit, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetLookupEdit(siteIdTextBox);
                RCBFormUtils.SetLookupEdit(paymentTermsIdTextBox);
                RCBFormUtils.SetLookupEdit(currencyIdTextBox);
                RCBFormUtils.SetLookupEdit(commentIdTextBox);
                RCBFormUtils.SetExpansionEdit(commentIdTextBox);
                RCBFormUtils.SetLookupEdit(deferralProfileGroupIdTextBox);
                RCBFormUtils.SetLookupEdit(documentTypeIdTextBox);
                RCBFormUtils.SetLookupEdit(arAccountTextBox);
                RCBFormUtils.SetLookupEdit(billToAddressCodeTextBox);
                RCBFormUtils.SetLookupEdit(shipToAddressCodeTextBox);
                RCBFormUtils.SetLookupEdit(salespersonIdTextBox);
                // Grid columns are set up through the same helper as the text boxes, so lookups
                // behave the same in the header and in the line grid.
                RCBFormUtils.SetLookupEdit(markdownRecognitionAccountGridColumn);
                RCBFormUtils.SetLookupEdit(salesTerritoryTextBox);
                RCBFormUtils.SetLookupEdit(itemNumberGridColumn);
                // Columns that open an expansion window pass their repository button editor
                // together with the column.
                RCBFormUtils.SetExpansionEdit(itemNumberGridColumn, itemNumberRepositoryButtonEdit);
                RCBFormUtils.SetLookupEdit(ItemClassCodeGridColumn);
                RCBFormUtils.SetLookupEdit(SalespersonIdGridColumn);
                RCBFormUtils.SetLookupEdit(SalesTerritoryIdGridColumn);
                RCBFormUtils.SetLookupEdit(ShippingMethodIdGridColumn);
                RCBFormUtils.SetLookupEdit(ShipAddressCodeGridColumn);
                RCBFormUtils.SetLookupEdit(TaxScheduleIdGridColumn);
                RCBFormUtils.SetLookupEdit(unitOfMeasureGridColumn);
                RCBFormUtils.SetLookupEdit(commentIdGridColumn);
                RCBFormUtils.SetExpansionEdit(commentIdGridColumn, commentIdRepositoryButtonEdit);
                RCBFormUtils.SetLookupEdit(priceLevelIdGridColumn);
                RCBFormUtils.SetExpansionEdit(markdownAmountGridColumn, markdownAmountRepositoryButtonEdit);
                RCBFormUtils.SetDateEdit(billingStartDateGridColumn, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(billingEndDateGridColumn, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(nextBilledDateGridColumn, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(lastBilledDateGridColumn, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(MarkdownEndDateGridColumn, editMask, ThisApplication.GPSession);
                // Hides whichever button is last in this repository date editor's Buttons
                // collection. The index is Count - 1, so an empty collection gives -1 and throws
                // into the outer catch.
                lastBilledDateRepositoryDate.Buttons[lastBilledDateRepositoryDate.Buttons.Count - 1].Visible = false;
                // The third party auto payment label and text box are both hidden and disabled, so
                // they can neither be seen nor focused.
                autoPayment3rdPartyLabel.Hide();
                autoPayment3rdPartyLabel.Enabled = false;
                autoPayment3rdPartyTextBox.Hide();
                autoPayment3rdPartyTextBox.Enabled = false;
                RCBFormUtils.SetDateEdit(userDefinedDate1Edit, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(userDefinedDate2Edit, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(userDefinedDate3Edit, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(userDefinedDate4Edit, editMask, ThisApplication.GPSession);
                // The nine sort choices are added in this order, which is the order the user sees.
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.ContractNumber);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.CustomerNumber);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.CustomerName);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.PoNumber);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.PoDate);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.NextDateCustomerNumber);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.NextDateContractClass);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.ContractClass);
                repositoryItemContractSortByComboBox.Items.Add(RCB.DataAccess.ContractSortBy.ContractClassCustomerNumber);
                // Setting DropDownRows to the item count shows the whole list without scrolling.
                // With the nine items above, the drop-down is nine rows tall.
                repositoryItemContractSortByComboBox.DropDownRows = repositoryItemContractSortByComboBox.Items.Count;
                // The sort selector starts on contract number.
                contractSortByBarEditItem.EditValue = (object)RCB.DataAccess.ContractSortBy.ContractNumber;
                // Lists the four auto payment instructions. Disabling the text editor means only a
                // listed value can be chosen, never typed text.
                autoPaymentTypeComboBox.Properties.Items.Add(RCB.DataAccess.EftInstruction.None);
                autoPaymentTypeComboBox.Properties.Items.Add(RCB.DataAccess.EftInstruction.Active);
                autoPaymentTypeComboBox.Properties.Items.Add(RCB.DataAccess.EftInstruction.HoldBilling);
                autoPaymentTypeComboBox.Properties.Items.Add(RCB.DataAccess.EftInstruction.BillWithoutEft);
                autoPaymentTypeComboBox.Properties.DropDownRows = autoPaymentTypeComboBox.Properties.Items.Count;
                autoPaymentTypeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                // The document type list starts with the Empty entry, so a contract can have no
                // document type selected. Its drop-down height also equals its four items.
                documentTypeComboBox.Properties.Items.Add(RCB.DataAccess.DocumentType.Empty);
                documentTypeComboBox.Properties.Items.Add(RCB.DataAccess.DocumentType.Quote);
                documentTypeComboBox.Properties.Items.Add(RCB.DataAccess.DocumentType.Order);
                documentTypeComboBox.Properties.Items.Add(RCB.DataAccess.DocumentType.Invoice);
                documentTypeComboBox.Properties.DropDownRows = documentTypeComboBox.Properties.Items.Count;
                // Each header text field receives its numeric setting and a case option. Payment
                // terms and currency pass no case option. The GL reference explicitly allows any
                // case, while most identifier fields are forced to upper case.
                RCBFormUtils.SetFieldProperties(contractNumberTextBox, 20, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(customerIdTextbox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(contractClassIdTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(siteIdTextBox, 10, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(customerPoNumberTextBox, 20, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(paymentTermsIdTextBox, 20);
                RCBFormUtils.SetFieldProperties(currencyIdTextBox, 15);
                RCBFormUtils.SetFieldProperties(commentIdTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(deferralProfileGroupIdTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(documentTypeIdTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(billToAddressCodeTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(shipToAddressCodeTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(salespersonIdTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(salesTerritoryTextBox, 15, FormatOptions.UpperCase);
                RCBFormUtils.SetFieldProperties(glReferenceTextBox, 30, FormatOptions.AnyCase);

                // The four header numeric fields and two grid repository editors become quantity
                // editors with the same settings from the session.
                RCBFormUtils.MakeQuantityEdit(userDefinedNumeric1CalcEdit, ThisApplication.GPSession, 5, true);
                RCBFormUtils.MakeQuantityEdit(userDefinedNumeric2CalcEdit, ThisApplication.GPSession, 5, true);
                RCBFormUtils.MakeQuantityEdit(userDefinedNumeric3CalcEdit, ThisApplication.GPSession, 5, true);
                RCBFormUtils.MakeQuantityEdit(userDefinedNumeric4CalcEdit, ThisApplication.GPSession, 5, true);
                RCBFormUtils.MakeQuantityEdit(userDefinedNumeric1RepositoryCalcEdit, ThisApplication.GPSession, 5, true);
                RCBFormUtils.MakeQuantityEdit(userDefinedNumeric2RepositoryCalcEdit, ThisApplication.GPSession, 5, true);
                // Only the four header editors are told to use their mask as the display format,
                // so their text reads the same whether or not they are focused.
                userDefinedNumeric1CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                userDefinedNumeric2CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                userDefinedNumeric3CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                userDefinedNumeric4CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                RCBFormUtils.SetDateEdit(serviceDateGridColumn, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(userDefDate1GridColumn, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(userDefDate2GridColumn, editMask, ThisApplication.GPSession);

                // The recognized quantity column is made a quantity editor with the same arguments
                // as the user defined numeric fields.
                RCBFormUtils.MakeQuantityEdit(quantityRecognizedGridColumn, ThisApplication.GPSession, 5, true);
                RCBFormUtils.SetLookupEdit(billingRecognitionAccountGridColumn);
                RCBFormUtils.SetLookupEdit(deferralAccountGridColumn);
                RCBFormUtils.SetLookupEdit(SalesAccountGridColumn);
                RCBFormUtils.SetLookupEdit(MarkdownAccountGridColumn);
                RCBFormUtils.SetLookupEdit(CostofSalesAccountGridColumn);
                // Each account editor turns the company account mask into a regular expression by
                // replacing every lowercase "a" with the class [ 0-9A-Z]. For example, a mask
                // "aaa-aa" becomes five such classes around a literal hyphen, so each position
                // takes a space, a digit or an uppercase letter. The replace is case-sensitive, so
                // an uppercase "A" in the mask is left unchanged.
                billingRecognitionAccountRepositoryButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                // A space placeholder marks positions that are not yet filled. The mask type is
                // set to RegEx so the rewritten mask is read as a pattern.
                billingRecognitionAccountRepositoryButtonEdit.Mask.PlaceHolder = ' ';
                billingRecognitionAccountRepositoryButtonEdit.Mask.MaskType = MaskType.RegEx;
                deferralAccountRepositoryButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                deferralAccountRepositoryButtonEdit.Mask.PlaceHolder = ' ';
                deferralAccountRepositoryButtonEdit.Mask.MaskType = MaskType.RegEx;
                billingMarkdownRecognitionAccountRepositoryButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                billingMarkdownRecognitionAccountRepositoryButtonEdit.Mask.PlaceHolder = ' ';
                billingMarkdownRecognitionAccountRepositoryButtonEdit.Mask.MaskType = MaskType.RegEx;
                SalesAccountRepositoryItemButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                SalesAccountRepositoryItemButtonEdit.Mask.PlaceHolder = ' ';
                SalesAccountRepositoryItemButtonEdit.Mask.MaskType = MaskType.RegEx;
                MarkdownAccountRepositoryItemButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                MarkdownAccountRepositoryItemButtonEdit.Mask.PlaceHolder = ' ';
                MarkdownAccountRepositoryItemButtonEdit.Mask.MaskType = MaskType.RegEx;
                CostofSalesAccountRepositoryItemButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                CostofSalesAccountRepositoryItemButtonEdit.Mask.PlaceHolder = ' ';
                CostofSalesAccountRepositoryItemButtonEdit.Mask.MaskType = MaskType.RegEx;

                //Adding captions and tooltips to the columns
                contractLineGridView.Columns["ItemIsNonInventory"].Caption = Messages.ItemIsNonInventoryCaption;
                contractLineGridView.Columns["ItemNumber"].Caption = Messages.ItemNumberCaption;
                contractLineGridView.Columns["UnitOfMeasureId"].Caption = Messages.UnitOfMeasureCaption;
                contractLineGridView.Columns["ItemQuantity"].Caption = Messages.ItemQuantityCaption;
                contractLineGridView.Columns["IsContractPrice"].Caption = Messages.IsContractPriceCaption;
                contractLineGridView.Columns["UnitPrice"].Caption = Messages.UnitPriceCaption;
                contractLineGridView.Columns["ExtendedPrice"].Caption = Messages.ExtendedPriceCaption;
                contractLineGridView.Columns["LineBillingFrequency"].Caption = Messages.BillingFrequencyCaption;
                contractLineGridView.Columns["BillingStartDate"].Caption = Messages.BillingStartDateCaption;
                contractLineGridView.Columns["BillingEndDate"].Caption = Messages.BillingEndDateCaption;
                contractLineGridView.Columns["ItemDescription"].Caption = Messages.ItemDescriptionCaption;
                contractLineGridView.Columns["PriceLevelId"].Caption = Messages.PriceLevelIdCaption;
                contractLineGridView.Columns["MarkdownAmount"].Caption = Messages.MarkdownAmountCaption;
                contractLineGridView.Columns["UnitCost"].Caption = Messages.UnitCostCaption;
                contractLineGridView.Columns["NumberOfPayments"].Caption = Messages.NumberOfPaymentsCaption;
                contractLineGridView.Columns["UserDefinedFrequencyDays"].Caption = Messages.UserDefinedFrequencyDaysCaption;
                contractLineGridView.Columns["BillingDay"].Caption = Messages.BillingDayCaption;
                contractLineGridView.Columns["LastBilledDate"].Caption = Messages.LastBilledDateCaption;
                contractLineGridView.Columns["CommentId"].Caption = Messages.CommentIdCaption;
                contractLineGridView.Columns["NextBilledDate"].Caption = Messages.NextBilledDateCaption;
                contractLineGridView.Columns["ContinuousBilling"].Caption = Messages.ContinuousBillingCaption;

                // Tooltips are set only on the columns that carry extra explanation. A second
                // assignment to the same column simply sets the same text again.
                contractLineGridView.Columns["IsContractPrice"].ToolTip = Messages.IsContractPriceToolTip;
                contractLineGridView.Columns["ExtendedPrice"].ToolTip = Messages.ExtendedPriceToolTip;

                contractLineGridView.Columns["ExtendedPrice"].ToolTip = Messages.ExtendedPriceToolTip;
                contractLineGridView.Columns["UserDefinedFrequencyDays"].ToolTip = Messages.UserDefinedFrequencyDaysToolTip;
                contractLineGridView.Columns["BillingDay"].ToolTip = Messages.BillDayToolTip;

                //adding skip cycle button in the grid control
                NavigatorCustomButton skipCycleCustomButton = lineGrid.EmbeddedNavigator.Buttons.CustomButtons.Add();
                // The skip cycle button gets a string tag and a hint from Messages.
                skipCycleCustomButton.Tag = "skipcycle";
                skipCycleCustomButton.Hint = Messages.LineSkipCycleButtonHint;
                // The navigator's image source can be a WinForms ImageList or a DevExpress
                // ImageCollection, and each kind needs its own add call. The index is read before
                // the add, so it points at the image just appended. For example, with 5 images
                // already held, the index becomes 5 and SkipCycle lands at position 5.
                Object skipBtnImageList = skipCycleCustomButton.ImageList;
                if (skipBtnImageList is ImageList)
                {
                    ImageList imgLst = skipBtnImageList as ImageList;
                    _lineSkipCycleImageIndex = imgLst.Images.Count;
                    imgLst.Images.Add(Icons16x16.SkipCycle);
                }
                if (skipBtnImageList is ImageCollection)
                {
                    ImageCollection imgColL = skipBtnImageList as ImageCollection;
                    _lineSkipCycleImageIndex = imgColL.Images.Count;
                    imgColL.AddImage(Icons16x16.SkipCycle);
                }
                //set the skip cycle button image index
                skipCycleCustomButton.ImageIndex = _lineSkipCycleImageIndex;

                //adding show hide detail button in the grid control
                NavigatorCustomButton showHideDetailButton = lineGrid.EmbeddedNavigator.Buttons.CustomButtons.Add();
                // The show/hide detail button is tagged and given the hide detail hint, to match
                // the summary image it starts with below.
                showHideDetailButton.Tag = "showhidedetail";
                showHideDetailButton.Hint = Messages.HideDetailButtonHint;
                // Two images are appended in a row, so detail sits at the count before the adds
                // and summary at one more. For example, with 6 images already present, detail is 6
                // and summary is 7. These two fields let the button switch between the images
                // later.
                Object showHideButtonImgList = showHideDetailButton.ImageList;
                if (showHideButtonImgList is ImageList)
                {
                    ImageList imgLst = showHideButtonImgList as ImageList;
                    _showDetailImageIndex = imgLst.Images.Count;
                    _showSummaryImageIndex = _showDetailImageIndex + 1;
                    imgLst.Images.Add(Icons16x16.ShowDetail);
                    imgLst.Images.Add(Icons16x16.ShowSummary);
                }
                if (showHideButtonImgList is ImageCollection)
                {
                    ImageCollection imgColL = showHideButtonImgList as ImageCollection;
                    _showDetailImageIndex = imgColL.Images.Count;
                    _showSummaryImageIndex = _showDetailImageIndex + 1;
                    imgColL.AddImage(Icons16x16.ShowDetail);
                    imgColL.AddImage(Icons16x16.ShowSummary);
                }

                //set the show hide detail button image index
                showHideDetailButton.ImageIndex = _showSummaryImageIndex;

                // Filtering, moving and sorting are turned off for every column of all five views,
                // so the user cannot reorder or filter contract lines.
                foreach (GridColumn column in contractLineGridView.Columns)
                {
                    column.OptionsFilter.AllowFilter = false;
                    column.OptionsColumn.AllowMove = false;
                    column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                }
                foreach (GridColumn column in contractLineAdditionalDetailGridView.Columns)
                {
                    column.OptionsFilter.AllowFilter = false;
                    column.OptionsColumn.AllowMove = false;
                    column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                }
                foreach (GridColumn column in contractLineUserDefinedGridView.Columns)
                {
                    column.OptionsFilter.AllowFilter = false;
                    column.OptionsColumn.AllowMove = false;
                    column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                }
                foreach (GridColumn column in contractLineItemDetailGridView.Columns)
                {
                    column.OptionsFilter.AllowFilter = false;
                    column.OptionsColumn.AllowMove = false;
                    column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                }
                foreach (GridColumn column in contractLineDistributionAccGridView.Columns)
                {
                    column.OptionsFilter.AllowFilter = false;
                    column.OptionsColumn.AllowMove = false;
                    column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                }
                //Adding combo box items of all drop down fields
                contractBillingStatusComboBox.Properties.Items.Add(RCB.DataAccess.BillingStatus.Active);
                contractBillingStatusComboBox.Properties.Items.Add(RCB.DataAccess.BillingStatus.Inactive);
                contractBillingStatusComboBox.Properties.Items.Add(RCB.DataAccess.BillingStatus.OnHold);
                contractBillingStatusComboBox.Properties.Items.Add(RCB.DataAccess.BillingStatus.Expired);
                contractBillingStatusComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                // The header frequency combo and the grid repository combo get the same eleven
                // frequencies in the same order. A frequency added to one list should be added to
                // the other as well.
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Daily);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Weekly);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Biweekly);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Monthly);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Bimonthly);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Quarterly);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Semiannually);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.Annually);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.OneTime);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.UDDays);
                billingFrequencyComboBox.Properties.Items.Add(RCB.DataAccess.BillingFrequency.UDMonths);
                billingFrequencyComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Daily);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Weekly);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Biweekly);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Monthly);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Bimonthly);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Quarterly);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Semiannually);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.Annually);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.OneTime);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.UDDays);
                billingFrequencyRepositoryComboBox.Items.Add(RCB.DataAccess.BillingFrequency.UDMonths);
                billingFrequencyRepositoryComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                // Deferred revenue method offers Empty plus the two calculation methods, and
                // typing is disabled.
                deferredRevenueMethodRepositoryComboBox.Items.Add(RCB.DataAccess.PPCalculationMethod.Empty);
                deferredRevenueMethodRepositoryComboBox.Items.Add(RCB.DataAccess.PPCalculationMethod.DP);
                deferredRevenueMethodRepositoryComboBox.Items.Add(RCB.DataAccess.PPCalculationMethod.EP);
                deferredRevenueMethodRepositoryComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                // Billing day offers EndOfMonth first, then Day1 to Day30, then NotApplicable,
                // which makes 32 entries. No DropDownRows value is set for this list.
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.EndOfMonth);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day1);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day2);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day3);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day4);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day5);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day6);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day7);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day8);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day9);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day10);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day11);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day12);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day13);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day14);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day15);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day16);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day17);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day18);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day19);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day20);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day21);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day22);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day23);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day24);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day25);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day26);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day27);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day28);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day29);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.Day30);
                billingDayRepositoryBillingDayComboBox.Items.Add(RCB.DataAccess.BillingDay.NotApplicable);

                // Registers the auto payment triggers before the host script below announces that
                // the entry form has loaded.
                RegisterRCBAutoPaymentTriggers();
                try
                {
                    // Runs a host script call in the product dictionary to signal that the entry
                    // form is loaded. The script is disposed by the using block. Any error is
                    // swallowed, so a failing script never stops the form from loading.
                    using (DexScript s = HostApplication.CreateScript())
                    {
                        s.Append("call Trigger_EntryFormLoaded of form RCB_API;");
                        s.Execute(ThisApplication.RCBDictionary);
                    }
                }
                catch { }
                // Subscribes the form's handler to the application-wide ThreadException event.
                System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                // Starts a blank contract and then clears the modified flag, so the freshly
                // created contract does not count as an unsaved change.
                NewContract();
                IsContractModified = false;
                //Fill the UI fields from the dataset
                BindControl(contractNumberTextBox, "Text", "ContractNumber");
                BindControl(customerIdTextbox, "Text", "CustomerNumber");
                BindControl(customerNameTextbox, "Text", "CustomerName");
                BindControl(contractBillingStatusComboBox, "SelectedItem", "ContractBillingStatus");
                BindControl(documentTypeComboBox, "SelectedItem", "DocumentType");
                BindControl(contractClassIdTextBox, "Text", "ContractClassId");
                BindControl(siteIdTextBox, "Text", "SiteId");
                BindControl(customerPoNumberTextBox, "Text", "CustomerPoNumber");
                BindControl(glReferenceTextBox, "Text", "GLReference");
                BindControl(customerPoDateEdit, "EditValue", "CustomerPoDate");
                BindControl(currencyIdTextBox, "Text", "CurrencyId");
                // NullDate is set before each date is bound, so a stored value equal to the empty
                // date constant is shown as a blank editor.
                startBillingDateEdit.Properties.NullDate = RCBConstants.EmptyDate;
                BindControl(startBillingDateEdit, "EditValue", "BillingStartDate");
                nextBillingDateEdit.Properties.NullDate = RCBConstants.EmptyDate;
                BindControl(nextBillingDateEdit, "EditValue", "NextBilledDate");
                lastBillingDateEdit.Properties.NullDate = RCBConstants.EmptyDate;
                BindControl(lastBillingDateEdit, "EditValue", "LastBilledDate");
                endBillingDateEdit.Properties.NullDate = RCBConstants.EmptyDate;
                BindControl(endBillingDateEdit, "EditValue", "BillingEndDate");
                BindControl(billingFrequencyComboBox, "EditValue", "ContractBillingFrequency");
                BindControl(continuousBillingCheckEdit, "Checked", "ContinuousBilling");
                BindControl(txtUDDM, "EditValue", "ContractUserDefinedFrequencyDays");
                BindControl(paymentTermsIdTextBox, "Text", "PaymentTermsId");
                BindControl(commentIdTextBox, "Text", "CommentId");
                BindControl(deferralProfileGroupIdTextBox, "Text", "DeferralProfileGroupId");
                BindControl(documentTypeIdTextBox, "Text", "DocumentTypeId");
                BindControl(arAccountTextBox, "EditValue", "AccountReceivableAccountNumber");
                BindControl(arAccountDescriptionTextBox, "Text", "AccountReceivableAccountDescription");
                BindControl(billToAddressCodeTextBox, "Text", "BilltoAddressCode");
                BindControl(shipToAddressCodeTextBox, "Text", "ShiptoAddressCode");
                BindControl(salespersonIdTextBox, "Text", "SalespersonId");
                BindControl(salesTerritoryTextBox, "Text", "SalesTerritoryId");
                BindControl(tradeDiscountAmountTextBox, "Value", "TradeDiscountAmount");
                BindControl(freightAmountTextBox, "Value", "FreightAmount");
                BindControl(miscellaneousAmountTextBox, "Value", "MiscellaneousAmount");
                // Each user defined field takes its label text from the options record together
                // with its label, editor, bound property and field. The check boxes pass the
                // editor twice because the check box shows its own caption.
                setUserDefinedField(setupOptions.UserDefinedTextLabel1, userDefinedText1Label, userDefinedText1Edit, "Text", "UserDefinedText1");
                setUserDefinedField(setupOptions.UserDefinedTextLabel2, userDefinedText2Label, userDefinedText2Edit, "Text", "UserDefinedText2");
                setUserDefinedField(setupOptions.UserDefinedTextLabel3, userDefinedText3Label, userDefinedText3Edit, "Text", "UserDefinedText3");
                setUserDefinedField(setupOptions.UserDefinedTextLabel4, userDefinedText4Label, userDefinedText4Edit, "Text", "UserDefinedText4");
                setUserDefinedField(setupOptions.UserDefinedDateLabel1, userDefinedDate1Label, userDefinedDate1Edit, "EditValue", "UserDefinedDate1");
                setUserDefinedField(setupOptions.UserDefinedDateLabel2, userDefinedDate2Label, userDefinedDate2Edit, "EditValue", "UserDefinedDate2");
                setUserDefinedField(setupOptions.UserDefinedDateLabel3, userDefinedDate3Label, userDefinedDate3Edit, "EditValue", "UserDefinedDate3");
                setUserDefinedField(setupOptions.UserDefinedDateLabel4, userDefinedDate4Label, userDefinedDate4Edit, "EditValue", "UserDefinedDate4");
                setUserDefinedField(setupOptions.UserDefinedNumericLabel1, userDefinedNumeric1Label, userDefinedNumeric1CalcEdit, "Value", "UserDefinedNumeric1");
                setUserDefinedField(setupOptions.UserDefinedNumericLabel2, userDefinedNumeric2Label, userDefinedNumeric2CalcEdit, "Value", "UserDefinedNumeric2");
                setUserDefinedField(setupOptions.UserDefinedNumericLabel3, userDefinedNumeric3Label, userDefinedNumeric3CalcEdit, "Value", "UserDefinedNumeric3");
                setUserDefinedField(setupOptions.UserDefinedNumericLabel4, userDefinedNumeric4Label, userDefinedNumeric4CalcEdit, "Value", "UserDefinedNumeric4");
                setUserDefinedField(setupOptions.UserDefinedCheckBoxLabel1, userDefinedCheck1Edit, userDefinedCheck1Edit, "Checked", "UserDefinedCheckBox1");
                setUserDefinedField(setupOptions.UserDefinedCheckBoxLabel2, userDefinedCheck2Edit, userDefinedCheck2Edit, "Checked", "UserDefinedCheckBox2");
                setUserDefinedField(setupOptions.UserDefinedCheckBoxLabel3, userDefinedCheck3Edit, userDefinedCheck3Edit, "Checked", "UserDefinedCheckBox3");
                setUserDefinedField(setupOptions.UserDefinedCheckBoxLabel4, userDefinedCheck4Edit, userDefinedCheck4Edit, "Checked", "UserDefinedCheckBox4");
                // Grid column captions are replaced only when the configured label differs from
                // the empty string. An empty label keeps the designer caption, while a null label
                // passes the test and is assigned.
                if (setupOptions.UserDefinedTextLabel01 != string.Empty)
                    userDefText1GridColumn.Caption = setupOptions.UserDefinedTextLabel01;
                if (setupOptions.UserDefinedTextLabel02 != string.Empty)
                    userDefText2GridColumn.Caption = setupOptions.UserDefinedTextLabel02;
                if (setupOptions.UserDefinedDateLabel01 != string.Empty)
                    userDefDate1GridColumn.Caption = setupOptions.UserDefinedDateLabel01;
                if (setupOptions.UserDefinedDateLabel02 != string.Empty)
                    userDefDate2GridColumn.Caption = setupOptions.UserDefinedDateLabel02;
                if (setupOptions.UserDefinedNumericLabel01 != string.Empty)
                    userDefNumeric1GridColumn.Caption = setupOptions.UserDefinedNumericLabel01;
                if (setupOptions.UserDefinedNumericLabel02 != string.Empty)
                    userDefNumeric2GridColumn.Caption = setupOptions.UserDefinedNumericLabel02;
                if (setupOptions.UserDefinedCBLabel01 != string.Empty)
                    userDefCheckbox1GridColumn.Caption = setupOptions.UserDefinedCBLabel01;
                if (setupOptions.UserDefinedCBLabel02 != string.Empty)
                    userDefCheckbox2GridColumn.Caption = setupOptions.UserDefinedCBLabel02;
                // The three SOP table fields are lookups and the two SOP date fields share the
                // form's date mask.
                RCBFormUtils.SetLookupEdit(sopUserDefinedTable1ButtonEdit);
                RCBFormUtils.SetLookupEdit(sopUserDefinedTable2ButtonEdit);
                RCBFormUtils.SetLookupEdit(sopUserDefinedTable3ButtonEdit);
                RCBFormUtils.SetDateEdit(sopUserDefinedDate1DateEdit, editMask, ThisApplication.GPSession);
                RCBFormUtils.SetDateEdit(sopUserDefinedDate2DateEdit, editMask, ThisApplication.GPSession);
                // A sales prompt is used only when its trimmed text is longer than one character,
                // so blank and one-character prompts both fall back to a host message. For
                // example, "  X " trims to "X", has length 1 and falls back. For the three table
                // fields, the fallback also locks the editor so no value can be entered under a
                // placeholder label.
                SopInfo sopInfo = ThisApplication.GPSession.CurrentCompany.SopInfo;
                if (sopInfo.UserDefinedPrompt1.Trim().Length > 1)
                    sopUserDefinedTable1Label.Text = sopInfo.UserDefinedPrompt1;
                else
                {
                    sopUserDefinedTable1Label.Text = this.HostApplication.MainProduct.Messages[16555].ToString();
                    LockUiField(sopUserDefinedTable1ButtonEdit);
                }
                if (sopInfo.UserDefinedPrompt2.Trim().Length > 1)
                    sopUserDefinedTable2Label.Text = sopInfo.UserDefinedPrompt2;
                else
                {
                    sopUserDefinedTable2Label.Text = this.HostApplication.MainProduct.Messages[16556].ToString();
                    LockUiField(sopUserDefinedTable2ButtonEdit);
                }
                if (sopInfo.UserDefinedPrompt3.Trim().Length > 1)
                    sopUserDefinedTable3Label.Text = sopInfo.UserDefinedPrompt3;
                else
                {
                    sopUserDefinedTable3Label.Text = this.HostApplication.MainProduct.Messages[16557].ToString();
                    LockUiField(sopUserDefinedTable3ButtonEdit);
                }
                // The date and text prompts also fall back to host messages, but their editors
                // stay unlocked.
                if (sopInfo.UserDefinedPrompt4.Trim().Length > 1)
                    sopUserDefinedDate1Label.Text = sopInfo.UserDefinedPrompt4;
                else
                    sopUserDefinedDate1Label.Text = this.HostApplication.MainProduct.Messages[16551].ToString();

                if (sopInfo.UserDefinedPrompt5.Trim().Length > 1)
                    sopUserDefinedDate2Label.Text = sopInfo.UserDefinedPrompt5;
                else
                    sopUserDefinedDate2Label.Text = this.HostApplication.MainProduct.Messages[16552].ToString();

                if (sopInfo.UserDefinedPrompt6.Trim().Length > 1)
                    sopUserDefinedText1Label.Text = sopInfo.UserDefinedPrompt6;
                else
                    sopUserDefinedText1Label.Text = this.HostApplication.MainProduct.Messages[16561].ToString();

                if (sopInfo.UserDefinedPrompt7.Trim().Length > 1)
                    sopUserDefinedText2Label.Text = sopInfo.UserDefinedPrompt7;
                else
                    sopUserDefinedText2Label.Text = this.HostApplication.MainProduct.Messages[16562].ToString();

                if (sopInfo.UserDefinedPrompt8.Trim().Length > 1)
                    sopUserDefinedText3Label.Text = sopInfo.UserDefinedPrompt8;
                else
                    sopUserDefinedText3Label.Text = this.HostApplication.MainProduct.Messages[16563].ToString();

                if (sopInfo.UserDefinedPrompt9.Trim().Length > 1)
                    sopUserDefinedText4Label.Text = sopInfo.UserDefinedPrompt9;
                else
                    sopUserDefinedText4Label.Text = this.HostApplication.MainProduct.Messages[16564].ToString();

                if (sopInfo.UserDefinedPrompt10.Trim().Length > 1)
                    sopUserDefinedText5Label.Text = sopInfo.UserDefinedPrompt10;
                else
                    sopUserDefinedText5Label.Text = this.HostApplication.MainProduct.Messages[16565].ToString();

                // The SOP user defined controls are bound only after their labels and locks are in
                // place.
                BindControl(sopUserDefinedTable1ButtonEdit, "Text", "SopUserDefinedTable1");
                BindControl(sopUserDefinedTable2ButtonEdit, "Text", "SopUserDefinedTable2");
                BindControl(sopUserDefinedTable3ButtonEdit, "Text", "SopUserDefinedTable3");
                BindControl(sopUserDefinedDate1DateEdit, "EditValue", "SopUserDefinedDate1");
                BindControl(sopUserDefinedDate2DateEdit, "EditValue", "SopUserDefinedDate2");
                BindControl(sopUserDefinedText1ButtonEdit, "Text", "SopUserDefinedText1");
                BindControl(sopUserDefinedText2ButtonEdit, "Text", "SopUserDefinedText2");
                BindControl(sopUserDefinedText3ButtonEdit, "Text", "SopUserDefinedText3");
                BindControl(sopUserDefinedText4ButtonEdit, "Text", "SopUserDefinedText4");
                BindControl(sopUserDefinedText5ButtonEdit, "Text", "SopUserDefinedText5");
                // The receivables account editor gets the same regex version of the company
                // account mask as the grid account columns.
                arAccountTextBox.Properties.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                arAccountTextBox.Properties.Mask.PlaceHolder = ' ';
                arAccountTextBox.Properties.Mask.MaskType = MaskType.RegEx;
                // Reading the other product's application object serves only as a probe. If it
                // throws, the deferral profile group link is disabled and its text box locked,
                // even when a deferral setup record enabled them earlier.
                try
                {
                    DexApplication api = HostApplication.Products[RCBConstants.DexREDProductId].Application;
                }
                catch
                {
                    deferralProfileGroupIdlinkLabel.Enabled = false;
                    LockUiField(deferralProfileGroupIdTextBox);
                }
                // The billing schedule fields in the header are locked, so they can only be
                // changed by code and not typed in directly.
                LockUiField(startBillingDateEdit);
                LockUiField(endBillingDateEdit);
                LockUiField(nextBillingDateEdit);
                LockUiField(lastBillingDateEdit);
                LockUiField(billingFrequencyComboBox);
                LockUiField(continuousBillingCheckEdit);
                LockUiField(txtUDDM);
                // Customer name is made read-only and painted with the disabled back colour, so it
                // looks like the locked fields while still showing its bound text.
                customerNameTextbox.Properties.ReadOnly = true;
                customerNameTextbox.Properties.Appearance.Options.UseBackColor = true;
                customerNameTextbox.Properties.Appearance.BackColor = DevExpress.XtraEditors.Controls.DefaultStyleController.AppearanceDisabled.BackColor;

                // Opens the companion line item form in the host product.
                HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Open();
                // Multicurrency formatting is applied after all bindings exist.
                MakeFieldsMultiCurrency();
                // Clears the local reference to the options record once every label has been read
                // from it.
                setupOptions = null;
                // Hooks the host container window's Activated event.
                this.ContainerWindow.Activated += new EventHandler(ContainerWindow_Activated);
                // Help is looked up in RCB.chm under the host runtime path.
                helpProvider.HelpNamespace = System.IO.Path.Combine(this.HostApplication.RuntimePath, "RCB.chm");
                // Focus starts on the contract number, which is the first field a user fills in.
                contractNumberTextBox.Focus();
            }
            catch (Exception ex)
            {
                // Any exception from the setup above is shown in the standard WinForms exception
                // dialog, which is disposed once it closes. The form is not closed here.
                using (System.Windows.Forms.ThreadExceptionDialog exceptionDialog = new System.Windows.Forms.ThreadExceptionDialog(ex))
                { exceptionDialog.ShowDialog(); }
            }

        }
        #endregion
    }
}
