/*
 * Creates the form's controls and wires the line grid's four detail views.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {

        #region InitializeComponent
        /// <summary>
        /// Ends by calling InitializeComponentPart2 through Part6 in order to finish setup.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            this.contractLineItemDetailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ProrateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.prorateRepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ItemClassGroupParentGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemClassGroupParentRepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ItemClassCodeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemClassCodeRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.SalespersonIdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SalespersonIdRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.SalesTerritoryIdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SalesTerritoryIdRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ShippingMethodIdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShippingMethodIdRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.TaxScheduleIdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TaxScheduleIdRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.NumberOfTimesBilledGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NumberOfTimesBilledRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ShipAddressCodeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ShipAddressCodeRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lineGrid = new DevExpress.XtraGrid.GridControl();
            this.contractLineAdditionalDetailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.deferRevenueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deferRevenueRepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.deferredRevenueMethodGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deferredRevenueMethodRepositoryComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.billingRecognitionAccountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.billingRecognitionAccountRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.deferralAccountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deferralAccountRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.serviceDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.serviceDateRepositoryDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.quantityRecognizedGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.quantityRecognizedRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.deferralDocumentNumberGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deferralDocumentNumberRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.markdownRecognitionAccountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.billingMarkdownRecognitionAccountRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.c = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deferralMarkdownAccountRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.contractLineDistributionAccGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SalesAccountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SalesAccountRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.MarkdownAccountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MarkdownAccountRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.CostofSalesAccountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CostofSalesAccountRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.contractLineUserDefinedGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.userDefText1GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedText1RepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.userDefText2GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedText2RepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.userDefDate1GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedDate1RepositoryDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.userDefDate2GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedDate2RepositoryDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.userDefNumeric1GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedNumeric1RepositoryCalcEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.userDefNumeric2GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedNumeric2RepositoryCalcEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.userDefCheckbox1GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedCheckbox1RepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.userDefCheckbox2GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDefinedCheckbox2RepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.contractLineGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand9 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.itemNumberGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.itemNumberRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.itemDescriptionGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.itemDescriptionRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.isContractPriceGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.IsContractPriceCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.inactiveGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.inactiveRepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.itemQuantityGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.itemQuantityRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.priceLevelIdGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.priceLevelRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.unitOfMeasureGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.unitOfMeasureRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.markdownAmountGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.markdownAmountRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.unitPriceGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.unitPriceRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.MarkdownEndDateGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.MarkdownEndDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.extendedCostGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.extendedPriceGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.extendedPriceRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.unitCostGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.unitCostRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.billingFrequencyGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.billingFrequencyRepositoryComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.userDefinedFrequencyDaysGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.userDefinedFrequencyDaysRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.commentIdGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.commentIdRepositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridBand7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.billingStartDateGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.billingStartDateRepositoryDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.billingEndDateGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.billingEndDateRepositoryDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridBand8 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.nextBilledDateGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.nextBilledDateRepositoryDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.billingDayGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.billingDayRepositoryBillingDayComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridBand10 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.BillingCycleGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.BillingCycleTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lastBilledDateGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.lastBilledDateRepositoryDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.billingStatusGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.itemIsNonInventoryGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.continuousBillingGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.numberOfPaymentsGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.originatingUnitPriceGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.originatingUnitCostGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.currencyIdGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.originatingMarkdownAmountGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.markdownTypeGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.markdownPercentGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.originatingExtendedCostGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.originatingExtendedPriceGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.locationCodeGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.salesAccountIndexGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.accountsReceivableAccountIndexGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.deferredRevenueAccountIndexGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.previousBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.nextBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.LastBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.contractSortByBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemContractSortByComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.statusBarSpacer = new DevExpress.XtraBars.BarEditItem();
            this.statusBarSpacerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ActivityStatusBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.activityStatusRepositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.noteButton = new DevExpress.XtraBars.BarButtonItem();
            this.helpButton = new DevExpress.XtraBars.BarButtonItem();
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.NewBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveButton = new DevExpress.XtraBars.BarButtonItem();
            this.clearButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.skipCycleButton = new DevExpress.XtraBars.BarButtonItem();
            this.invoiceHistoryButton = new DevExpress.XtraBars.BarButtonItem();
            this.copyButton = new DevExpress.XtraBars.BarButtonItem();
            this.toolBarSpacer = new DevExpress.XtraBars.BarEditItem();
            this.toolBarSpacerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.printButton = new DevExpress.XtraBars.BarButtonItem();
            this.printPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.contractReportBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.otherReportBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.contractBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.customerNameLabel = new System.Windows.Forms.Label();
            this.contractTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.documentGroupingGB = new System.Windows.Forms.GroupBox();
            this.documentGroupingSummaryRB = new System.Windows.Forms.RadioButton();
            this.documentGroupingNoneRB = new System.Windows.Forms.RadioButton();
            this.glReferenceTextBox = new DevExpress.XtraEditors.TextEdit();
            this.GLReferenceLabel = new System.Windows.Forms.Label();
            this.currencyIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.CurrencyIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.siteIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.contractClassLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.contractBillingStatusComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.siteIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.contractStatusLabel = new System.Windows.Forms.Label();
            this.contractClassIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.customerPoDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.customerPoNumberLabel = new System.Windows.Forms.Label();
            this.customerPoDateLabel = new System.Windows.Forms.Label();
            this.customerPoNumberTextBox = new DevExpress.XtraEditors.TextEdit();
            this.contractSummaryGroupBox = new System.Windows.Forms.GroupBox();
            this.lblUDDM = new System.Windows.Forms.Label();
            this.txtUDDM = new DevExpress.XtraEditors.TextEdit();
            this.continuousBillingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.billingFrequencyComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.endBillingDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.lastBillingDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.nextBillingDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.startBillingDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.lastBillingDateLabel = new System.Windows.Forms.Label();
            this.endBillingDateLabel = new System.Windows.Forms.Label();
            this.startBillingDateLabel = new System.Windows.Forms.Label();
            this.nextBillingDateLabel = new System.Windows.Forms.Label();
            this.billingFrequenceLabel = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.CommentLineFlag = new DevExpress.XtraEditors.CheckEdit();
            this.optionsTabPage = new System.Windows.Forms.TabPage();
            this.documentTypeLabel = new System.Windows.Forms.Label();
            this.commentIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.salesTerritoryIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.salespersonIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.shipToAddressIdlinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.billToAddressIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.commentIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.deferralProfileGroupIdlinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.documentTypeIdlinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.paymentTermsIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.paymentProcessingGroupBox = new System.Windows.Forms.GroupBox();
            this.autoPayment3rdPartyLabel = new System.Windows.Forms.Label();
            this.autoPaymentTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.autoPaymentTypeLabel = new System.Windows.Forms.Label();
            this.autoPayment3rdPartyTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.salesTerritoryTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.salespersonIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.shipToAddressCodeTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.billToAddressCodeTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.deferralProfileGroupIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.documentTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.documentTypeIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.paymentTermsIdTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.footerAmountsGroupBox = new System.Windows.Forms.GroupBox();
            this.miscellaneousLabel = new System.Windows.Forms.Label();
            this.freightLabel = new System.Windows.Forms.Label();
            this.tradeDiscountLabel = new System.Windows.Forms.Label();
            this.tradeDiscountAmountTextBox = new DevExpress.XtraEditors.CalcEdit();
            this.freightAmountTextBox = new DevExpress.XtraEditors.CalcEdit();
            this.miscellaneousAmountTextBox = new DevExpress.XtraEditors.CalcEdit();
            this.arGroupBox = new System.Windows.Forms.GroupBox();
            this.arAccountLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.arAccountTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.arAccountDescriptionTextBox = new DevExpress.XtraEditors.TextEdit();
            this.arAccountDescriptionLabel = new System.Windows.Forms.Label();
            this.userDefinedTabPage = new System.Windows.Forms.TabPage();
            this.userDefinedTabControl = new System.Windows.Forms.TabControl();
            this.contractFieldsTabPage = new System.Windows.Forms.TabPage();
            this.RecurringContractUserDefinedFieldsGroupBox = new System.Windows.Forms.GroupBox();
            this.userDefinedDate4Edit = new DevExpress.XtraEditors.DateEdit();
            this.userDefinedDate4Label = new System.Windows.Forms.Label();
            this.userDefinedDate3Label = new System.Windows.Forms.Label();
            this.userDefinedDate3Edit = new DevExpress.XtraEditors.DateEdit();
            this.userDefinedText1Label = new System.Windows.Forms.Label();
            this.userDefinedDate2Edit = new DevExpress.XtraEditors.DateEdit();
            this.userDefinedText4Edit = new DevExpress.XtraEditors.TextEdit();
            this.userDefinedDate2Label = new System.Windows.Forms.Label();
            this.userDefinedNumeric4CalcEdit = new DevExpress.XtraEditors.CalcEdit();
            this.userDefinedText2Label = new System.Windows.Forms.Label();
            this.userDefinedNumeric3CalcEdit = new DevExpress.XtraEditors.CalcEdit();
            this.userDefinedText3Edit = new DevExpress.XtraEditors.TextEdit();
            this.userDefinedNumeric2CalcEdit = new DevExpress.XtraEditors.CalcEdit();
            this.userDefinedText3Label = new System.Windows.Forms.Label();
            this.userDefinedNumeric1CalcEdit = new DevExpress.XtraEditors.CalcEdit();
            this.userDefinedCheck4Edit = new DevExpress.XtraEditors.CheckEdit();
            this.userDefinedText2Edit = new DevExpress.XtraEditors.TextEdit();
            this.userDefinedCheck3Edit = new DevExpress.XtraEditors.CheckEdit();
            this.userDefinedText4Label = new System.Windows.Forms.Label();
            this.userDefinedCheck2Edit = new DevExpress.XtraEditors.CheckEdit();
            this.userDefinedText1Edit = new DevExpress.XtraEditors.TextEdit();
            this.userDefinedCheck1Edit = new DevExpress.XtraEditors.CheckEdit();
            this.userDefinedDate1Label = new System.Windows.Forms.Label();
            this.userDefinedNumeric1Label = new System.Windows.Forms.Label();
            this.userDefinedDate1Edit = new DevExpress.XtraEditors.DateEdit();
            this.userDefinedNumeric2Label = new System.Windows.Forms.Label();
            this.userDefinedNumeric3Label = new System.Windows.Forms.Label();
            this.userDefinedNumeric4Label = new System.Windows.Forms.Label();
            this.salesFieldsTabPage = new System.Windows.Forms.TabPage();
            this.sopUserDefinedGroupBox = new System.Windows.Forms.GroupBox();
            this.sopUserDefinedText5ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedText4ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedText3ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedText2ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedText1ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedDate2DateEdit = new DevExpress.XtraEditors.DateEdit();
            this.sopUserDefinedDate1DateEdit = new DevExpress.XtraEditors.DateEdit();
            this.sopUserDefinedTable3ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedTable2ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedTable1ButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sopUserDefinedText5Label = new System.Windows.Forms.Label();
            this.sopUserDefinedText4Label = new System.Windows.Forms.Label();
            this.sopUserDefinedText3Label = new System.Windows.Forms.Label();
            this.sopUserDefinedText2Label = new System.Windows.Forms.Label();
            this.sopUserDefinedText1Label = new System.Windows.Forms.Label();
            this.sopUserDefinedDate2Label = new System.Windows.Forms.Label();
            this.sopUserDefinedDate1Label = new System.Windows.Forms.Label();
            this.sopUserDefinedTable3Label = new System.Windows.Forms.Label();
            this.sopUserDefinedTable2Label = new System.Windows.Forms.Label();
            this.sopUserDefinedTable1Label = new System.Windows.Forms.Label();
            this.contractNumberLabel = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.contractNumberTextBox = new DevExpress.XtraEditors.ButtonEdit();
            this.customerIdTextbox = new DevExpress.XtraEditors.ButtonEdit();
            this.customerNameTextbox = new DevExpress.XtraEditors.TextEdit();
            this.formBodyPanel = new System.Windows.Forms.Panel();
            this.CustomerIdLinkLabel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultStyleController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractLineItemDetailGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prorateRepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemClassGroupParentRepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemClassCodeRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalespersonIdRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesTerritoryIdRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShippingMethodIdRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TaxScheduleIdRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfTimesBilledRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShipAddressCodeRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractLineAdditionalDetailGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deferRevenueRepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deferredRevenueMethodRepositoryComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingRecognitionAccountRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deferralAccountRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceDateRepositoryDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceDateRepositoryDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quantityRecognizedRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deferralDocumentNumberRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingMarkdownRecognitionAccountRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deferralMarkdownAccountRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractLineDistributionAccGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesAccountRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarkdownAccountRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CostofSalesAccountRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractLineUserDefinedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedText1RepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedText2RepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate1RepositoryDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate1RepositoryDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate2RepositoryDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate2RepositoryDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedNumeric1RepositoryCalcEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedNumeric2RepositoryCalcEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedCheckbox1RepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedCheckbox2RepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractLineGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNumberRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDescriptionRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsContractPriceCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inactiveRepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemQuantityRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceLevelRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitOfMeasureRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markdownAmountRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPriceRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarkdownEndDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarkdownEndDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedPriceRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitCostRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingFrequencyRepositoryComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedFrequencyDaysRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentIdRepositoryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStartDateRepositoryDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingStartDateRepositoryDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingEndDateRepositoryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingEndDateRepositoryDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextBilledDateRepositoryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextBilledDateRepositoryDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingDayRepositoryBillingDayComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BillingCycleTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastBilledDateRepositoryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastBilledDateRepositoryDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemContractSortByComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarSpacerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activityStatusRepositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSpacerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractBindingSource)).BeginInit();
            this.contractTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.documentGroupingGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.glReferenceTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currencyIdTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyIdLinkLabel.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siteIdLinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractClassLinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractBillingStatusComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteIdTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractClassIdTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerPoDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerPoDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerPoNumberTextBox.Properties)).BeginInit();
            this.contractSummaryGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUDDM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.continuousBillingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingFrequencyComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endBillingDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endBillingDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastBillingDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastBillingDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextBillingDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextBillingDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startBillingDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startBillingDateEdit.Properties)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CommentLineFlag.Properties)).BeginInit();
            this.optionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentIdTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTerritoryIdLinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salespersonIdLinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipToAddressIdlinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToAddressIdLinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentIdLinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deferralProfileGroupIdlinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTypeIdlinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsIdLinkLabel.Properties)).BeginInit();
            this.paymentProcessingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoPaymentTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoPayment3rdPartyTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesTerritoryTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salespersonIdTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipToAddressCodeTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToAddressCodeTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deferralProfileGroupIdTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTypeIdTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsIdTextBox.Properties)).BeginInit();
            this.footerAmountsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tradeDiscountAmountTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.freightAmountTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.miscellaneousAmountTextBox.Properties)).BeginInit();
            this.arGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.arAccountLinkLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arAccountTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arAccountDescriptionTextBox.Properties)).BeginInit();
            this.userDefinedTabPage.SuspendLayout();
            this.userDefinedTabControl.SuspendLayout();
            this.contractFieldsTabPage.SuspendLayout();
            this.RecurringContractUserDefinedFieldsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate4Edit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate4Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate3Edit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate3Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate2Edit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate2Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedText4Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedNumeric4CalcEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedNumeric3CalcEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedText3Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedNumeric2CalcEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedNumeric1CalcEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedCheck4Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedText2Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedCheck3Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedCheck2Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedText1Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedCheck1Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate1Edit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDefinedDate1Edit.Properties)).BeginInit();
            this.salesFieldsTabPage.SuspendLayout();
            this.sopUserDefinedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedText5ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedText4ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedText3ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedText2ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedText1ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedDate2DateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedDate2DateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedDate1DateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedDate1DateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedTable3ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedTable2ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sopUserDefinedTable1ButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractNumberTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerIdTextbox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerNameTextbox.Properties)).BeginInit();
            this.formBodyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerIdLinkLabel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // contractLineItemDetailGridView
            // 
            this.contractLineItemDetailGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ProrateGridColumn,
            this.ItemClassGroupParentGridColumn,
            this.ItemClassCodeGridColumn,
            this.SalespersonIdGridColumn,
            this.SalesTerritoryIdGridColumn,
            this.ShippingMethodIdGridColumn,
            this.TaxScheduleIdGridColumn,
            this.NumberOfTimesBilledGridColumn,
            this.ShipAddressCodeGridColumn});
            this.contractLineItemDetailGridView.GridControl = this.lineGrid;
            this.contractLineItemDetailGridView.Name = "contractLineItemDetailGridView";
            this.contractLineItemDetailGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.contractLineItemDetailGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.contractLineItemDetailGridView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.contractLineItemDetailGridView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.contractLineItemDetailGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.contractLineItemDetailGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.contractLineItemDetailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.contractLineItemDetailGridView.OptionsView.ShowGroupPanel = false;
            this.contractLineItemDetailGridView.Click += new System.EventHandler(this.contractLineItemDetailGridView_Click);
            // 
            // ProrateGridColumn
            // 
            this.ProrateGridColumn.Caption = "Prorate";
            this.ProrateGridColumn.ColumnEdit = this.prorateRepositoryCheckEdit;
            this.ProrateGridColumn.FieldName = "Prorate";
            this.ProrateGridColumn.Name = "ProrateGridColumn";
            this.ProrateGridColumn.Visible = true;
            this.ProrateGridColumn.VisibleIndex = 0;
            this.ProrateGridColumn.Width = 50;
            // 
            // prorateRepositoryCheckEdit
            // 
            this.prorateRepositoryCheckEdit.AutoHeight = false;
            this.prorateRepositoryCheckEdit.Caption = "Apply Date Range\r\n to check all";
            this.prorateRepositoryCheckEdit.Name = "prorateRepositoryCheckEdit";
            // 
            // ItemClassGroupParentGridColumn
            // 
            this.ItemClassGroupParentGridColumn.Caption = "Grouping Primary";
            this.ItemClassGroupParentGridColumn.ColumnEdit = this.ItemClassGroupParentRepositoryCheckEdit;
            this.ItemClassGroupParentGridColumn.FieldName = "ItemClassGroup";
            this.ItemClassGroupParentGridColumn.Name = "ItemClassGroupParentGridColumn";
            this.ItemClassGroupParentGridColumn.Visible = true;
            this.ItemClassGroupParentGridColumn.VisibleIndex = 1;
            // 
            // ItemClassGroupParentRepositoryCheckEdit
            // 
            this.ItemClassGroupParentRepositoryCheckEdit.AutoHeight = false;
            this.ItemClassGroupParentRepositoryCheckEdit.Caption = "Check";
            this.ItemClassGroupParentRepositoryCheckEdit.Name = "ItemClassGroupParentRepositoryCheckEdit";
            // 
            // ItemClassCodeGridColumn
            // 
            this.ItemClassCodeGridColumn.AppearanceHeader.Options.UseFont = true;
            this.ItemClassCodeGridColumn.Caption = "Grouped Item Class";
            this.ItemClassCodeGridColumn.ColumnEdit = this.ItemClassCodeRepositoryItemButtonEdit;
            this.ItemClassCodeGridColumn.FieldName = "ItemClassCode";
            this.ItemClassCodeGridColumn.Name = "ItemClassCodeGridColumn";
            this.ItemClassCodeGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ItemClassCodeGridColumn.Visible = true;
            this.ItemClassCodeGridColumn.VisibleIndex = 2;
            this.ItemClassCodeGridColumn.Width = 100;
            // 
            // ItemClassCodeRepositoryItemButtonEdit
            // 
            this.ItemClassCodeRepositoryItemButtonEdit.AutoHeight = false;
            this.ItemClassCodeRepositoryItemButtonEdit.Name = "ItemClassCodeRepositoryItemButtonEdit";
            this.ItemClassCodeRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ItemClassCodeRepositoryItemButtonEdit_ButtonClick);
            // 
            // SalespersonIdGridColumn
            // 
            this.SalespersonIdGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.SalespersonIdGridColumn.AppearanceHeader.Options.UseFont = true;
            this.SalespersonIdGridColumn.Caption = "Salesperson ID";
            this.SalespersonIdGridColumn.ColumnEdit = this.SalespersonIdRepositoryItemButtonEdit;
            this.SalespersonIdGridColumn.FieldName = "SalespersonId";
            this.SalespersonIdGridColumn.Name = "SalespersonIdGridColumn";
            this.SalespersonIdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.SalespersonIdGridColumn.Visible = true;
            this.SalespersonIdGridColumn.VisibleIndex = 3;
            // 
            // SalespersonIdRepositoryItemButtonEdit
            // 
            this.SalespersonIdRepositoryItemButtonEdit.AutoHeight = false;
            this.SalespersonIdRepositoryItemButtonEdit.Name = "SalespersonIdRepositoryItemButtonEdit";
            this.SalespersonIdRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SalespersonIdRepositoryItemButtonEdit_ButtonClick);
            // 
            // SalesTerritoryIdGridColumn
            // 
            this.SalesTerritoryIdGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.SalesTerritoryIdGridColumn.AppearanceHeader.Options.UseFont = true;
            this.SalesTerritoryIdGridColumn.Caption = "Sales Territory ID";
            this.SalesTerritoryIdGridColumn.ColumnEdit = this.SalesTerritoryIdRepositoryItemButtonEdit;
            this.SalesTerritoryIdGridColumn.FieldName = "SalesTerritoryId";
            this.SalesTerritoryIdGridColumn.Name = "SalesTerritoryIdGridColumn";
            this.SalesTerritoryIdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.SalesTerritoryIdGridColumn.Visible = true;
            this.SalesTerritoryIdGridColumn.VisibleIndex = 5;
            // 
            // SalesTerritoryIdRepositoryItemButtonEdit
            // 
            this.SalesTerritoryIdRepositoryItemButtonEdit.AutoHeight = false;
            this.SalesTerritoryIdRepositoryItemButtonEdit.Name = "SalesTerritoryIdRepositoryItemButtonEdit";
            this.SalesTerritoryIdRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SalesTerritoryIdRepositoryItemButtonEdit_ButtonClick);
            // 
            // ShippingMethodIdGridColumn
            // 
            this.ShippingMethodIdGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.ShippingMethodIdGridColumn.AppearanceHeader.Options.UseFont = true;
            this.ShippingMethodIdGridColumn.Caption = "Shipping Method";
            this.ShippingMethodIdGridColumn.ColumnEdit = this.ShippingMethodIdRepositoryItemButtonEdit;
            this.ShippingMethodIdGridColumn.FieldName = "ShippingMethodId";
            this.ShippingMethodIdGridColumn.Name = "ShippingMethodIdGridColumn";
            this.ShippingMethodIdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ShippingMethodIdGridColumn.Visible = true;
            this.ShippingMethodIdGridColumn.VisibleIndex = 6;
            // 
            // ShippingMethodIdRepositoryItemButtonEdit
            // 
            this.ShippingMethodIdRepositoryItemButtonEdit.AutoHeight = false;
            this.ShippingMethodIdRepositoryItemButtonEdit.Name = "ShippingMethodIdRepositoryItemButtonEdit";
            this.ShippingMethodIdRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ShippingMethodIdRepositoryItemButtonEdit_ButtonClick);
            this.ShippingMethodIdRepositoryItemButtonEdit.Leave += new System.EventHandler(this.ShipMehtodIdRepositoryItemButtonEdit_Leave);
            // 
            // TaxScheduleIdGridColumn
            // 
            this.TaxScheduleIdGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.TaxScheduleIdGridColumn.AppearanceHeader.Options.UseFont = true;
            this.TaxScheduleIdGridColumn.Caption = "Tax Schedule ID";
            this.TaxScheduleIdGridColumn.ColumnEdit = this.TaxScheduleIdRepositoryItemButtonEdit;
            this.TaxScheduleIdGridColumn.FieldName = "TaxScheduleId";
            this.TaxScheduleIdGridColumn.Name = "TaxScheduleIdGridColumn";
            this.TaxScheduleIdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.TaxScheduleIdGridColumn.Visible = true;
            this.TaxScheduleIdGridColumn.VisibleIndex = 7;
            // 
            // TaxScheduleIdRepositoryItemButtonEdit
            // 
            this.TaxScheduleIdRepositoryItemButtonEdit.AutoHeight = false;
            this.TaxScheduleIdRepositoryItemButtonEdit.Name = "TaxScheduleIdRepositoryItemButtonEdit";
            this.TaxScheduleIdRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TaxScheduleIdRepositoryItemButtonEdit_ButtonClick);
            // 
            // NumberOfTimesBilledGridColumn
            // 
            this.NumberOfTimesBilledGridColumn.Caption = "Times Billed";
            this.NumberOfTimesBilledGridColumn.ColumnEdit = this.NumberOfTimesBilledRepositoryTextEdit;
            this.NumberOfTimesBilledGridColumn.FieldName = "NumberOfTimesBilled";
            this.NumberOfTimesBilledGridColumn.Name = "NumberOfTimesBilledGridColumn";
            this.NumberOfTimesBilledGridColumn.Visible = true;
            this.NumberOfTimesBilledGridColumn.VisibleIndex = 8;
            this.NumberOfTimesBilledGridColumn.Width = 60;
            // 
            // NumberOfTimesBilledRepositoryTextEdit
            // 
            this.NumberOfTimesBilledRepositoryTextEdit.AutoHeight = false;
            this.NumberOfTimesBilledRepositoryTextEdit.Name = "NumberOfTimesBilledRepositoryTextEdit";
            this.NumberOfTimesBilledRepositoryTextEdit.ReadOnly = true;
            // 
            // ShipAddressCodeGridColumn
            // 
            this.ShipAddressCodeGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.ShipAddressCodeGridColumn.AppearanceHeader.Options.UseFont = true;
            this.ShipAddressCodeGridColumn.Caption = "Ship To Address ID";
            this.ShipAddressCodeGridColumn.ColumnEdit = this.ShipAddressCodeRepositoryItemButtonEdit;
            this.ShipAddressCodeGridColumn.FieldName = "ShipAddressCode";
            this.ShipAddressCodeGridColumn.Name = "ShipAddressCodeGridColumn";
            this.ShipAddressCodeGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ShipAddressCodeGridColumn.Visible = true;
            this.ShipAddressCodeGridColumn.VisibleIndex = 4;
            // 
            // ShipAddressCodeRepositoryItemButtonEdit
            // 
            this.ShipAddressCodeRepositoryItemButtonEdit.AutoHeight = false;
            this.ShipAddressCodeRepositoryItemButtonEdit.Name = "ShipAddressCodeRepositoryItemButtonEdit";
            this.ShipAddressCodeRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ShipAddressCodeRepositoryItemButtonEdit_ButtonClick);
            this.ShipAddressCodeRepositoryItemButtonEdit.Leave += new System.EventHandler(this.ShipAddressCodeRepositoryItemButtonEdit_Leave);
            // 
            // lineGrid
            // 
            this.lineGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lineGrid.EmbeddedNavigator.Buttons.Append.Hint = "Insert Item";
            this.lineGrid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.lineGrid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.lineGrid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.lineGrid.EmbeddedNavigator.Buttons.First.Hint = RCB.Messages.EmbeddedNavigatorButtonFirst;
            this.lineGrid.EmbeddedNavigator.Buttons.Last.Hint = RCB.Messages.EmbeddedNavigatorButtonLast;
            this.lineGrid.EmbeddedNavigator.Buttons.Next.Hint = RCB.Messages.EmbeddedNavigatorButtonNext;
            this.lineGrid.EmbeddedNavigator.Buttons.NextPage.Hint = RCB.Messages.EmbeddedNavigatorButtonNextPage;
            this.lineGrid.EmbeddedNavigator.Buttons.Prev.Hint = RCB.Messages.EmbeddedNavigatorButtonPrev;
            this.lineGrid.EmbeddedNavigator.Buttons.PrevPage.Hint = RCB.Messages.EmbeddedNavigatorButtonPrevPage;
            this.lineGrid.EmbeddedNavigator.Buttons.Remove.Hint = "Remove Item";
            this.lineGrid.EmbeddedNavigator.TextStringFormat = "Item {0} of {1}";
            this.lineGrid.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.lineGrid_EmbeddedNavigator_ButtonClick);
            gridLevelNode1.LevelTemplate = this.contractLineItemDetailGridView;
            gridLevelNode1.RelationName = "ItemDetail";
            gridLevelNode2.LevelTemplate = this.contractLineAdditionalDetailGridView;
            gridLevelNode2.RelationName = "AdditionalDetail";
            gridLevelNode3.LevelTemplate = this.contractLineDistributionAccGridView;
            gridLevelNode3.RelationName = "DistributionAccounts";
            gridLevelNode4.LevelTemplate = this.contractLineUserDefinedGridView;
            gridLevelNode4.RelationName = "UserDefined";
            this.lineGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2,
            gridLevelNode3,
            gridLevelNode4});
            this.lineGrid.Location = new System.Drawing.Point(0, -5);
            this.lineGrid.MainView = this.contractLineGridView;
            this.lineGrid.MenuManager = this.barManager;
            this.lineGrid.Name = "lineGrid";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
        #endregion
    }
}
