/*
 * Configures the recurring contract inquiry form once the host application has loaded it. It reads
 * the setup options and the deferral setup, styles the five contract line grid views, fills the
 * combo boxes, and applies the company account mask to the account editors. It then binds the
 * header and user-defined controls to contract fields and passes nearly every editor to
 * LockUiField, so the form is used for looking contracts up rather than editing them. Order
 * matters: NewContract runs before the bindings, NullDate is set on each date editor before it is
 * bound, and the clear button is clicked only after everything is wired.
 */
namespace RCB
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using RCB.DataAccess;
    using DevExpress.Data.Filtering;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Layout;
    using LannoTro.GPFramework;
    using Jalvanix.DexToNET;

    public partial class RCBContractEntryFormInquiry : RCBBaseForm
    {
        /// <summary>
        /// Runs once the host has loaded the form. The flag is set before the try block, so it is
        /// true even if configuration later fails. Missing setup options close the form right away.
        /// Any other exception thrown during setup goes to the catch at the end and is shown in a
        /// ThreadExceptionDialog. In that case every step after the failing one is skipped, and the
        /// form stays open but only partly configured.
        /// </summary>
        private void RCBContractEntryFormInquiry_LoadedInHostApplication(object sender, EventArgs e)
        {
            this._isLoadedInDex = true;
            try
            {
                // Applies the host's date mask settings before any date editor below is configured
                // or bound.
                RCBFormUtils.DateEditMask(HostApplication);
                // Both records are loaded before either is checked. A missing options record ends
                // the load, but a missing deferral setup is tolerated further down and treated
                // like the Standard posting type.
                RCBSetupOptions options = ThisApplication.RCBDataSession.Options.Load();
                RCBDeferralSetup setup = ThisApplication.RCBDataSession.DeferralSetup.Load();
                // Without options there are no user-defined labels to apply further down, so the
                // user is told and the form is closed. The return stops everything that follows,
                // including the event subscriptions and bindings.
                if (options == null)
                {
                    DexMessageBox.Show(HostApplication.MainProduct, Messages.RCBSetupOptionsNotFound);
                    Close();
                    return;
                }
                DexProduct product = HostApplication.Products[RCBConstants.DexRCBProductId];
                DexForm productForm = product.Forms["ME_Recurring_Contract_Inquiry_DotNet"];
                // Gives each grid view the same look: no focused-row highlight, and alternating
                // even rows painted with the host colour named "System - List Line2".
                contractLineGridView.OptionsView.ShowBands = false;
                contractLineGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                contractLineGridView.OptionsView.EnableAppearanceEvenRow = true;
                contractLineGridView.Appearance.EvenRow.BackColor = HostApplication.ColorNameToValue("System - List Line2");
                contractLineAdditionalDetailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                contractLineAdditionalDetailGridView.OptionsView.EnableAppearanceEvenRow = true;
                contractLineAdditionalDetailGridView.Appearance.EvenRow.BackColor = HostApplication.ColorNameToValue("System - List Line2");
                contractLineAdditionalDetailGridView.ViewCaption = "Defer Revenue";
                // Columns are picked by position, not by field name, so reordering the Additional
                // Detail columns in the designer changes which ones are toggled. With no setup or
                // a Standard posting type, column 2 is shown and column 3 is hidden. Any other
                // posting type reverses the pair.
                if (setup == null || setup.SalesPostingType == RCBSalesPostingType.Standard)
                {
                    contractLineAdditionalDetailGridView.Columns[2].Visible = true;
                    contractLineAdditionalDetailGridView.Columns[3].Visible = false;
                }
                else
                {
                    contractLineAdditionalDetailGridView.Columns[2].Visible = false;
                    contractLineAdditionalDetailGridView.Columns[3].Visible = true;
                }

                // Each read returns a host default by key. The item description default can come
                // back null and is handled below.
                string deferralModule = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "DEFERRALMODULE");
                string dexEBSItemDescription = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "EBS_ItemDescription");
                string dexEBSCopyFeature = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "EBS_RCBCopyFeature");
                string dexEBSKitItem = RCBFormUtils.DefaultsRead(ThisApplication.HostApplication, "EBS_ALLOW_KIT_ENTRY");
                Globals.IsEBSKitItemAllowed = true;

                deferralModule = "TRUE";
                dexEBSCopyFeature = "TRUE";
                // A null default becomes an empty string, and any other value is upper-cased, so a
                // later comparison with "SERVICE" ignores case. For example, "service" becomes
                // "SERVICE".
                if (dexEBSItemDescription == null)
                {
                    dexEBSItemDescription = string.Empty;
                }
                else
                {
                    dexEBSItemDescription = dexEBSItemDescription.ToUpper();
                }

                if (deferralModule != "TRUE" && dexEBSItemDescription != "SERVICE")
                {
                    GridLevelNode levelNode = lineGrid.LevelTree.Nodes["AdditionalDetail"];
                    lineGrid.LevelTree.Nodes.Remove(levelNode);
                }

                if (dexEBSCopyFeature != "TRUE")
                {
                    barManager.Items.Remove(copyButton);
                }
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
                // The status bar takes the host's button-face colour so that it matches the host
                // window.
                statusBar.Appearance.BackColor = HostApplication.ColorNameToValue("System - Button Face");
                // The contract number box is the one field left open for input. It is set up as a
                // lookup editor with a note button and, unlike the other header fields, is never
                // passed to LockUiField below.
                RCBFormUtils.SetLookupEdit(contractNumberTextBox);
                RCBFormUtils.SetNoteEdit(contractNumberTextBox);
                // The third-party auto-payment label and box are both hidden and disabled, so
                // neither can be seen or tabbed into on this form.
                autoPayment3rdPartyLabel.Hide();
                autoPayment3rdPartyLabel.Enabled = false;
                autoPayment3rdPartyTextBox.Hide();
                autoPayment3rdPartyTextBox.Enabled = false;
                // Nine sort choices are added in this order, and Contract Number is selected as
                // the starting choice further down.
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.ContractNumber);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.CustomerNumber);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.CustomerName);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.PoNumber);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.PoDate);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.NextDateCustomerNumber);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.NextDateContractClass);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.ContractClass);
                repositoryItemContractSortByComboBox.Items.Add(ContractSortBy.ContractClassCustomerNumber);
                // Setting the drop-down height to the item count shows the whole list without a
                // scrollbar. Here that is 9 rows for the sort list and 4 rows for the auto-payment
                // type list.
                repositoryItemContractSortByComboBox.DropDownRows = repositoryItemContractSortByComboBox.Items.Count;
                contractSortByBarEditItem.EditValue = ContractSortBy.ContractNumber;
                autoPaymentTypeComboBox.Properties.Items.Add(EftInstruction.None);
                autoPaymentTypeComboBox.Properties.Items.Add(EftInstruction.Active);
                autoPaymentTypeComboBox.Properties.Items.Add(EftInstruction.HoldBilling);
                autoPaymentTypeComboBox.Properties.Items.Add(EftInstruction.BillWithoutEft);
                autoPaymentTypeComboBox.Properties.DropDownRows = autoPaymentTypeComboBox.Properties.Items.Count;
                // DisableTextEditor means a value can only be picked from the list, not typed in.
                // The same setting is used on the status, frequency and revenue-method combo boxes
                // below.
                autoPaymentTypeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                // The number is a per-field length for each editor. Most fields keep dashes.
                // Payment terms and currency are set up without a format option, and the GL
                // reference gets 30 with upper-casing.
                RCBFormUtils.SetFieldProperties(contractNumberTextBox, 20, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(customerIdTextbox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(contractClassIdTextBox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(siteIdTextBox, 10, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(customerPoNumberTextBox, 20, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(paymentTermsIdTextBox, 20);
                RCBFormUtils.SetFieldProperties(currencyIdTextBox, 15);
                RCBFormUtils.SetFieldProperties(commentIdTextBox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(deferralProfileGroupIdTextBox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(billToAddressCodeTextBox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(shipToAddressCodeTextBox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(salespersonIdTextBox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(salesTerritoryTextBox, 15, FormatOptions.IncludeDashes);
                RCBFormUtils.SetFieldProperties(glReferenceTextBox, 30, FormatOptions.Uppercase);
                // The numeric user-defined editors show their value using the edit mask format, so
                // the value looks the same whether or not the editor has focus.
                userDefinedNumeric1CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                userDefinedNumeric2CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                userDefinedNumeric3CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                userDefinedNumeric4CalcEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                // Builds a regular-expression mask from the company account mask. Each lower-case
                // "a" is replaced by a class that accepts one space, digit or upper-case letter,
                // and other characters are kept as they are. For example, "aa-a" becomes "[
                // 0-9A-Z][ 0-9A-Z]-[ 0-9A-Z]". MaskType.Regular makes the editor treat the result
                // as a regex, and the space placeholder shows unfilled positions as blanks. The
                // same three steps repeat for each account editor below.
                billingRecognitionAccountRepositoryButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                billingRecognitionAccountRepositoryButtonEdit.Mask.PlaceHolder = ' ';
                billingRecognitionAccountRepositoryButtonEdit.Mask.MaskType = MaskType.Regular;
                deferralAccountRepositoryButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                deferralAccountRepositoryButtonEdit.Mask.PlaceHolder = ' ';
                deferralAccountRepositoryButtonEdit.Mask.MaskType = MaskType.Regular;
                SalesAccountRepositoryItemButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                SalesAccountRepositoryItemButtonEdit.Mask.PlaceHolder = ' ';
                SalesAccountRepositoryItemButtonEdit.Mask.MaskType = MaskType.Regular;
                MarkdownAccountRepositoryItemButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                MarkdownAccountRepositoryItemButtonEdit.Mask.PlaceHolder = ' ';
                MarkdownAccountRepositoryItemButtonEdit.Mask.MaskType = MaskType.Regular;
                CostofSalesAccountRepositoryItemButtonEdit.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                CostofSalesAccountRepositoryItemButtonEdit.Mask.PlaceHolder = ' ';
                CostofSalesAccountRepositoryItemButtonEdit.Mask.MaskType = MaskType.Regular;
                // Column captions come from the message resources and are looked up by column
                // field name. Renaming a bound field therefore also needs the matching name
                // changed here.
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
                contractLineGridView.Columns["IsContractPrice"].ToolTip = Messages.IsContractPriceToolTip;
                contractLineGridView.Columns["ExtendedPrice"].ToolTip = Messages.ExtendedPriceToolTip;
                contractLineGridView.Columns["ExtendedPrice"].ToolTip = Messages.ExtendedPriceToolTip;
                contractLineGridView.Columns["UserDefinedFrequencyDays"].ToolTip = Messages.UserDefinedFrequencyDaysToolTip;
                contractLineGridView.Columns["BillingDay"].ToolTip = Messages.BillDayToolTip;
                // Adds a custom button to the line grid's embedded navigator. It starts in the
                // detail-shown state: its hint offers to hide detail, and its image is the summary
                // icon.
                NavigatorCustomButton navButton = lineGrid.EmbeddedNavigator.Buttons.CustomButtons.Add();
                navButton.Tag = "showhidedetail";
                navButton.Hint = Messages.HideDetailButtonHint;
                object buttonImageList = navButton.ImageList;
                // The navigator's image source can be either a WinForms ImageList or a DevExpress
                // ImageCollection, and each is extended in its own way. The indices are read
                // before adding, so the two new icons land at Count and Count+1. For example, with
                // 12 existing images, ShowDetail goes to 12 and ShowSummary to 13. If the source
                // is neither type, the index fields are not assigned here.
                if (buttonImageList is ImageList)
                {
                    ImageList imageList = buttonImageList as ImageList;
                    _showDetailImageIndex = imageList.Images.Count;
                    _showSummaryImageIndex = _showDetailImageIndex + 1;
                    imageList.Images.Add(Icons16x16.ShowDetail);
                    imageList.Images.Add(Icons16x16.ShowSummary);
                }
                else if (buttonImageList is ImageCollection)
                {
                    ImageCollection imageCollection = buttonImageList as ImageCollection;
                    _showDetailImageIndex = imageCollection.Images.Count;
                    _showSummaryImageIndex = _showDetailImageIndex + 1;
                    imageCollection.AddImage(Icons16x16.ShowDetail);
                    imageCollection.AddImage(Icons16x16.ShowSummary);
                }
                navButton.ImageIndex = _showSummaryImageIndex;
                // In all five grid views every column has filtering, dragging and sorting turned
                // off. Rows therefore keep their loaded order, and the column layout, which the
                // positional Additional Detail toggle above depends on, cannot be rearranged by
                // the user.
                foreach (GridColumn col in this.contractLineGridView.Columns)
                {
                    col.OptionsFilter.AllowFilter = false;
                    col.OptionsColumn.AllowMove = false;
                    col.OptionsColumn.AllowSort = DefaultBoolean.False;
                }
                foreach (GridColumn col in this.contractLineAdditionalDetailGridView.Columns)
                {
                    col.OptionsFilter.AllowFilter = false;
                    col.OptionsColumn.AllowMove = false;
                    col.OptionsColumn.AllowSort = DefaultBoolean.False;
                }
                foreach (GridColumn col in this.contractLineUserDefinedGridView.Columns)
                {
                    col.OptionsFilter.AllowFilter = false;
                    col.OptionsColumn.AllowMove = false;
                    col.OptionsColumn.AllowSort = DefaultBoolean.False;
                }
                foreach (GridColumn col in this.contractLineItemDetailGridView.Columns)
                {
                    col.OptionsFilter.AllowFilter = false;
                    col.OptionsColumn.AllowMove = false;
                    col.OptionsColumn.AllowSort = DefaultBoolean.False;
                }
                foreach (GridColumn col in this.contractLineDistributionAccGridView.Columns)
                {
                    col.OptionsFilter.AllowFilter = false;
                    col.OptionsColumn.AllowMove = false;
                    col.OptionsColumn.AllowSort = DefaultBoolean.False;
                }
                // The header status and frequency combo boxes only display values, since both are
                // locked further down.
                contractBillingStatusComboBox.Properties.Items.Add(BillingStatus.Active);
                contractBillingStatusComboBox.Properties.Items.Add(BillingStatus.Inactive);
                contractBillingStatusComboBox.Properties.Items.Add(BillingStatus.OnHold);
                contractBillingStatusComboBox.Properties.Items.Add(BillingStatus.Expired);
                contractBillingStatusComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Daily);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Weekly);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Biweekly);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Monthly);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Bimonthly);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Quarterly);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Semiannually);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.Annually);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.OneTime);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.UDDays);
                billingFrequencyComboBox.Properties.Items.Add(BillingFrequency.UDMonths);
                billingFrequencyComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                // This repository combo supplies the frequency editor for grid cells. It holds the
                // same eleven frequencies, in the same order, as the header combo box.
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Daily);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Weekly);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Biweekly);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Monthly);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Bimonthly);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Quarterly);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Semiannually);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.Annually);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.OneTime);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.UDDays);
                billingFrequencyRepositoryComboBox.Items.Add(BillingFrequency.UDMonths);
                billingFrequencyRepositoryComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                deferredRevenueMethodRepositoryComboBox.Items.Add(PPCalculationMethod.Empty);
                deferredRevenueMethodRepositoryComboBox.Items.Add(PPCalculationMethod.DP);
                deferredRevenueMethodRepositoryComboBox.Items.Add(PPCalculationMethod.EP);
                deferredRevenueMethodRepositoryComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                // Thirty-two billing-day choices are added: end of month first, then days 1
                // through 30, then not applicable last.
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.EndOfMonth);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day1);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day2);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day3);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day4);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day5);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day6);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day7);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day8);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day9);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day10);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day11);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day12);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day13);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day14);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day15);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day16);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day17);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day18);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day19);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day20);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day21);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day22);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day23);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day24);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day25);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day26);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day27);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day28);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day29);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.Day30);
                billingDayRepositoryBillingDayComboBox.Items.Add(BillingDay.NotApplicable);

                RegisterRCBAutoPaymentTriggers();

                try
                {
                    using (DexScript RCBScript = HostApplication.CreateScript())
                    {
                        // Calls the entry-form-loaded procedure on the RCB_API form inside the RCB
                        // dictionary. The using block disposes the script afterwards. Any
                        // exception the script throws is swallowed, so the rest of the load
                        // continues whether or not it ran.
                        RCBScript.Append("call Trigger_EntryFormLoaded of form RCB_API;");
                        RCBScript.Execute(ThisApplication.RCBDictionary);
                    }
                }
                catch
                {
                }

                // Sends unhandled exceptions on the Windows Forms UI thread to this form's
                // handler. ThreadException is a static application event, so the subscription is
                // not tied to this form's lifetime.
                Application.ThreadException += new ThreadExceptionEventHandler(this.Application_ThreadException);

                // A blank contract is created before any control is bound. The modified flag is
                // cleared afterwards so that this fresh, empty contract starts out unchanged.
                NewContract();

                IsContractModified = false;

                // Each BindControl call pairs a control property with a contract field name. Text
                // boxes bind Text, date editors and account editors bind EditValue, amount editors
                // bind Value, and the check edit binds Checked.
                BindControl(contractNumberTextBox, "Text", "ContractNumber");

                BindControl(customerIdTextbox, "Text", "CustomerNumber");

                BindControl(customerNameTextbox, "Text", "CustomerName");

                BindControl(contractBillingStatusComboBox, "SelectedItem", "ContractBillingStatus");

                BindControl(contractClassIdTextBox, "Text", "ContractClassId");

                BindControl(siteIdTextBox, "Text", "SiteId");

                BindControl(customerPoNumberTextBox, "Text", "CustomerPoNumber");

                BindControl(glReferenceTextBox, "Text", "GLReference");

                // NullDate is set before binding, so a contract date equal to the empty-date
                // constant shows as a blank editor from the first value bound. Each bound date
                // editor below follows the same order.
                customerPoDateEdit.Properties.NullDate = RCBConstants.EmptyDate;

                BindControl(customerPoDateEdit, "EditValue", "CustomerPoDate");

                BindControl(currencyIdTextBox, "Text", "CurrencyId");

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

                BindControl(paymentTermsIdTextBox, "Text", "PaymentTermsId");

                BindControl(commentIdTextBox, "Text", "CommentId");

                BindControl(deferralProfileGroupIdTextBox, "Text", "DeferralProfileGroupId");

                BindControl(arAccountTextBox, "EditValue", "AccountReceivableAccountNumber");

                BindControl(arAccountDescriptionTextBox, "Text", "AccountReceivableAccountDescription");

                BindControl(billToAddressCodeTextBox, "Text", "BilltoAddressCode");

                BindControl(shipToAddressCodeTextBox, "Text", "ShiptoAddressCode");

                BindControl(salespersonIdTextBox, "Text", "SalespersonId");

                BindControl(salesTerritoryTextBox, "Text", "SalesTerritoryId");

                BindControl(tradeDiscountAmountTextBox, "Value", "TradeDiscountAmount");

                BindControl(freightAmountTextBox, "Value", "FreightAmount");

                BindControl(miscellaneousAmountTextBox, "Value", "MiscellaneousAmount");

                // The same empty-date rule is applied to the grid's repository date editors and to
                // the four user-defined date editors. The latter are bound through
                // setUserDefinedField just below.
                billingEndDateRepositoryDate.NullDate = RCBConstants.EmptyDate;
                lastBilledDateRepositoryDate.NullDate = RCBConstants.EmptyDate;
                MarkdownEndDateEdit.NullDate = RCBConstants.EmptyDate;
                serviceDateRepositoryDateEdit.NullDate = RCBConstants.EmptyDate;
                userDefinedDate1RepositoryDateEdit.NullDate = RCBConstants.EmptyDate;
                userDefinedDate2RepositoryDateEdit.NullDate = RCBConstants.EmptyDate;
                userDefinedDate1Edit.Properties.NullDate = RCBConstants.EmptyDate;
                userDefinedDate2Edit.Properties.NullDate = RCBConstants.EmptyDate;
                userDefinedDate3Edit.Properties.NullDate = RCBConstants.EmptyDate;
                userDefinedDate4Edit.Properties.NullDate = RCBConstants.EmptyDate;

                // Each call takes the caption text from the setup options, the label control, the
                // editor, the editor property and the contract field name.
                setUserDefinedField(options.UserDefinedTextLabel1, userDefinedText1Label, userDefinedText1Edit, "Text", "UserDefinedText1");
                setUserDefinedField(options.UserDefinedTextLabel2, userDefinedText2Label, userDefinedText2Edit, "Text", "UserDefinedText2");
                setUserDefinedField(options.UserDefinedTextLabel3, userDefinedText3Label, userDefinedText3Edit, "Text", "UserDefinedText3");
                setUserDefinedField(options.UserDefinedTextLabel4, userDefinedText4Label, userDefinedText4Edit, "Text", "UserDefinedText4");
                setUserDefinedField(options.UserDefinedDateLabel1, userDefinedDate1Label, userDefinedDate1Edit, "EditValue", "UserDefinedDate1");
                setUserDefinedField(options.UserDefinedDateLabel2, userDefinedDate2Label, userDefinedDate2Edit, "EditValue", "UserDefinedDate2");
                setUserDefinedField(options.UserDefinedDateLabel3, userDefinedDate3Label, userDefinedDate3Edit, "EditValue", "UserDefinedDate3");
                setUserDefinedField(options.UserDefinedDateLabel4, userDefinedDate4Label, userDefinedDate4Edit, "EditValue", "UserDefinedDate4");
                setUserDefinedField(options.UserDefinedNumericLabel1, userDefinedNumeric1Label, userDefinedNumeric1CalcEdit, "Value", "UserDefinedNumeric1");
                setUserDefinedField(options.UserDefinedNumericLabel2, userDefinedNumeric2Label, userDefinedNumeric2CalcEdit, "Value", "UserDefinedNumeric2");
                setUserDefinedField(options.UserDefinedNumericLabel3, userDefinedNumeric3Label, userDefinedNumeric3CalcEdit, "Value", "UserDefinedNumeric3");
                setUserDefinedField(options.UserDefinedNumericLabel4, userDefinedNumeric4Label, userDefinedNumeric4CalcEdit, "Value", "UserDefinedNumeric4");
                // The check boxes have no separate label control here, so each check edit fills
                // both the label and the editor arguments.
                setUserDefinedField(options.UserDefinedCheckBoxLabel1, userDefinedCheck1Edit, userDefinedCheck1Edit, "Checked", "UserDefinedCheckBox1");
                setUserDefinedField(options.UserDefinedCheckBoxLabel2, userDefinedCheck2Edit, userDefinedCheck2Edit, "Checked", "UserDefinedCheckBox2");
                setUserDefinedField(options.UserDefinedCheckBoxLabel3, userDefinedCheck3Edit, userDefinedCheck3Edit, "Checked", "UserDefinedCheckBox3");
                setUserDefinedField(options.UserDefinedCheckBoxLabel4, userDefinedCheck4Edit, userDefinedCheck4Edit, "Checked", "UserDefinedCheckBox4");

                // Grid
                if (options.UserDefinedTextLabel01 != string.Empty)
                {
                    // A grid column caption is replaced only when the matching option label is not
                    // an empty string. Otherwise the caption set in the designer stays.
                    userDefText1GridColumn.Caption = options.UserDefinedTextLabel01;
                }
                if (options.UserDefinedTextLabel02 != string.Empty)
                {
                    userDefText2GridColumn.Caption = options.UserDefinedTextLabel02;
                }
                if (options.UserDefinedDateLabel01 != string.Empty)
                {
                    userDefDate1GridColumn.Caption = options.UserDefinedDateLabel01;
                }
                if (options.UserDefinedDateLabel02 != string.Empty)
                {
                    userDefDate2GridColumn.Caption = options.UserDefinedDateLabel02;
                }
                if (options.UserDefinedNumericLabel01 != string.Empty)
                {
                    userDefNumeric1GridColumn.Caption = options.UserDefinedNumericLabel01;
                }
                if (options.UserDefinedNumericLabel02 != string.Empty)
                {
                    userDefNumeric2GridColumn.Caption = options.UserDefinedNumericLabel02;
                }
                if (options.UserDefinedCBLabel01 != string.Empty)
                {
                    userDefCheckbox1GridColumn.Caption = options.UserDefinedCBLabel01;
                }
                if (options.UserDefinedCBLabel02 != string.Empty)
                {
                    userDefCheckbox2GridColumn.Caption = options.UserDefinedCBLabel02;
                }

                // The SOP user-defined prompts come from the current company.
                SopInfo sopInfo = ThisApplication.GPSession.CurrentCompany.SopInfo;

                // A prompt is used only if it has more than one non-blank character after
                // trimming. For example, "A" or " A " falls back to the host's default message
                // text. For the three table fields, a missing prompt also locks the matching
                // editor.
                if (sopInfo.UserDefinedPrompt1.Trim().Length > 1)
                {
                    sopUserDefinedTable1Label.Text = sopInfo.UserDefinedPrompt1;
                }
                else
                {
                    sopUserDefinedTable1Label.Text = HostApplication.MainProduct.Messages[16555].ToString();
                    LockUiField(sopUserDefinedTable1ButtonEdit);
                }
                if (sopInfo.UserDefinedPrompt2.Trim().Length > 1)
                {
                    sopUserDefinedTable2Label.Text = sopInfo.UserDefinedPrompt2;
                }
                else
                {
                    sopUserDefinedTable2Label.Text = HostApplication.MainProduct.Messages[16556].ToString();
                    LockUiField(sopUserDefinedTable2ButtonEdit);
                }
                if (sopInfo.UserDefinedPrompt3.Trim().Length > 1)
                {
                    sopUserDefinedTable3Label.Text = sopInfo.UserDefinedPrompt3;
                }
                else
                {
                    sopUserDefinedTable3Label.Text = HostApplication.MainProduct.Messages[16557].ToString();
                    LockUiField(sopUserDefinedTable3ButtonEdit);
                }
                // The date and text prompts follow the same more-than-one-character rule but do
                // not lock their editors here. All of those editors are locked together further
                // down anyway.
                if (sopInfo.UserDefinedPrompt4.Trim().Length > 1)
                {
                    sopUserDefinedDate1Label.Text = sopInfo.UserDefinedPrompt4;
                }
                else
                {
                    sopUserDefinedDate1Label.Text = HostApplication.MainProduct.Messages[16551].ToString();
                }
                if (sopInfo.UserDefinedPrompt5.Trim().Length > 1)
                {
                    sopUserDefinedDate2Label.Text = sopInfo.UserDefinedPrompt5;
                }
                else
                {
                    sopUserDefinedDate2Label.Text = HostApplication.MainProduct.Messages[16552].ToString();
                }
                if (sopInfo.UserDefinedPrompt6.Trim().Length > 1)
                {
                    sopUserDefinedText1Label.Text = sopInfo.UserDefinedPrompt6;
                }
                else
                {
                    sopUserDefinedText1Label.Text = HostApplication.MainProduct.Messages[16561].ToString();
                }
                if (sopInfo.UserDefinedPrompt7.Trim().Length > 1)
                {
                    sopUserDefinedText2Label.Text = sopInfo.UserDefinedPrompt7;
                }
                else
                {
                    sopUserDefinedText2Label.Text = HostApplication.MainProduct.Messages[16562].ToString();
                }
                if (sopInfo.UserDefinedPrompt8.Trim().Length > 1)
                {
                    sopUserDefinedText3Label.Text = sopInfo.UserDefinedPrompt8;
                }
                else
                {
                    sopUserDefinedText3Label.Text = HostApplication.MainProduct.Messages[16563].ToString();
                }
                if (sopInfo.UserDefinedPrompt9.Trim().Length > 1)
                {
                    sopUserDefinedText4Label.Text = sopInfo.UserDefinedPrompt9;
                }
                else
                {
                    sopUserDefinedText4Label.Text = HostApplication.MainProduct.Messages[16564].ToString();
                }
                if (sopInfo.UserDefinedPrompt10.Trim().Length > 1)
                {
                    sopUserDefinedText5Label.Text = sopInfo.UserDefinedPrompt10;
                }
                else
                {
                    sopUserDefinedText5Label.Text = HostApplication.MainProduct.Messages[16565].ToString();
                }

                // The SOP user-defined editors are bound only after their labels are set. The two
                // SOP date editors get the empty-date NullDate before binding, as the header dates
                // did.
                BindControl(sopUserDefinedTable1ButtonEdit, "Text", "SopUserDefinedTable1");

                BindControl(sopUserDefinedTable2ButtonEdit, "Text", "SopUserDefinedTable2");

                BindControl(sopUserDefinedTable3ButtonEdit, "Text", "SopUserDefinedTable3");

                sopUserDefinedDate1DateEdit.Properties.NullDate = RCBConstants.EmptyDate;

                BindControl(sopUserDefinedDate1DateEdit, "EditValue", "SopUserDefinedDate1");

                sopUserDefinedDate2DateEdit.Properties.NullDate = RCBConstants.EmptyDate;

                BindControl(sopUserDefinedDate2DateEdit, "EditValue", "SopUserDefinedDate2");

                BindControl(sopUserDefinedText1ButtonEdit, "Text", "SopUserDefinedText1");

                BindControl(sopUserDefinedText2ButtonEdit, "Text", "SopUserDefinedText2");

                BindControl(sopUserDefinedText3ButtonEdit, "Text", "SopUserDefinedText3");

                BindControl(sopUserDefinedText4ButtonEdit, "Text", "SopUserDefinedText4");

                BindControl(sopUserDefinedText5ButtonEdit, "Text", "SopUserDefinedText5");

                //Setup Account Masks
                arAccountTextBox.Properties.Mask.EditMask = ThisApplication.GPSession.CurrentCompany.AccountInfo.Mask.Replace("a", "[ 0-9A-Z]");
                // The A/R account editor uses the same regex mask built from the company account
                // mask as the grid account editors.
                arAccountTextBox.Properties.Mask.PlaceHolder = ' ';
                arAccountTextBox.Properties.Mask.MaskType = MaskType.Regular;

                try
                {
                    // This is only a probe. If looking up the RED product or its Application
                    // throws, the deferral profile group link is disabled and its text box is
                    // locked. The retrieved object is not used.
                    object redApplication = HostApplication.Products[RCBConstants.DexREDProductId].Application;
                }
                catch
                {
                    deferralProfileGroupIdlinkLabel.Enabled = false;
                    LockUiField(deferralProfileGroupIdTextBox);
                }

                // Every header, auto-payment, user-defined and SOP editor is locked, and the
                // contract number box is the only one left out. Some editors, such as the deferral
                // profile group and the first three SOP table fields, may already be locked by
                // then and are passed again.
                LockUiField(customerIdTextbox);

                LockUiField(startBillingDateEdit);

                LockUiField(endBillingDateEdit);

                LockUiField(nextBillingDateEdit);

                LockUiField(lastBillingDateEdit);

                LockUiField(billingFrequencyComboBox);

                LockUiField(continuousBillingCheckEdit);

                LockUiField(arAccountDescriptionTextBox);

                LockUiField(contractBillingStatusComboBox);

                LockUiField(contractClassIdTextBox);

                LockUiField(siteIdTextBox);

                LockUiField(customerPoNumberTextBox);

                LockUiField(customerPoDateEdit);

                LockUiField(currencyIdTextBox);

                LockUiField(glReferenceTextBox);

                LockUiField(paymentTermsIdTextBox);

                LockUiField(commentIdTextBox);

                LockUiField(deferralProfileGroupIdTextBox);

                LockUiField(autoPaymentTypeComboBox);

                LockUiField(autoPayment3rdPartyTextBox);

                LockUiField(arAccountTextBox);

                LockUiField(billToAddressCodeTextBox);

                LockUiField(shipToAddressCodeTextBox);

                LockUiField(salespersonIdTextBox);

                LockUiField(salesTerritoryTextBox);

                LockUiField(tradeDiscountAmountTextBox);

                LockUiField(freightAmountTextBox);

                LockUiField(miscellaneousAmountTextBox);

                LockUiField(userDefinedText1Edit);

                LockUiField(userDefinedText2Edit);

                LockUiField(userDefinedText3Edit);

                LockUiField(userDefinedText4Edit);

                LockUiField(userDefinedDate1Edit);

                LockUiField(userDefinedDate2Edit);

                LockUiField(userDefinedDate3Edit);

                LockUiField(userDefinedDate4Edit);

                LockUiField(userDefinedNumeric1CalcEdit);

                LockUiField(userDefinedNumeric2CalcEdit);

                LockUiField(userDefinedNumeric3CalcEdit);

                LockUiField(userDefinedNumeric4CalcEdit);

                LockUiField(userDefinedCheck1Edit);

                LockUiField(userDefinedCheck2Edit);

                LockUiField(userDefinedCheck3Edit);

                LockUiField(userDefinedCheck4Edit);

                LockUiField(sopUserDefinedTable1ButtonEdit);

                LockUiField(sopUserDefinedTable2ButtonEdit);

                LockUiField(sopUserDefinedTable3ButtonEdit);

                LockUiField(sopUserDefinedDate1DateEdit);

                LockUiField(sopUserDefinedDate2DateEdit);

                LockUiField(sopUserDefinedText1ButtonEdit);

                LockUiField(sopUserDefinedText2ButtonEdit);

                LockUiField(sopUserDefinedText3ButtonEdit);

                LockUiField(sopUserDefinedText4ButtonEdit);

                LockUiField(sopUserDefinedText5ButtonEdit);

                // Lock and paint the customer name read-only
                customerNameTextbox.Properties.ReadOnly = true;
                customerNameTextbox.Properties.Appearance.Options.UseBackColor = true;
                customerNameTextbox.Properties.Appearance.BackColor = DefaultStyleController.AppearanceDisabled.BackColor;

                MakeFieldsMultiCurrency();

                options = null;
                // Subscribes to Activated on the host container window. The handler runs each time
                // that window is activated, not only on this load.
                ContainerWindow.Activated += new EventHandler(this.ContainerWindow_Activated);
                // The help file is expected to be named RCB.chm and to sit in the host runtime
                // folder.
                helpProvider.HelpNamespace = Path.Combine(HostApplication.RuntimePath, "RCB.chm");
                // Raises the clear button's Click as if it were pressed by the user, so its
                // handler runs only after all bindings and locks are in place.
                clearButton.PerformClick();

                // Leaves the cursor in the contract number box, which is the one unlocked field
                // for choosing a contract.
                contractNumberTextBox.Focus();
            }
            catch (Exception ERRREF_eobj)
            {
                // Any exception thrown during setup is shown to the user in the Windows Forms
                // exception dialog. The using block disposes the dialog once it closes.
                System.Windows.Forms.ThreadExceptionDialog errorDialog = new System.Windows.Forms.ThreadExceptionDialog(ERRREF_eobj);
                using (errorDialog)
                {
                    errorDialog.ShowDialog();
                }
            }
        }
    }
}
