/*
 * Runs one shared editing form that loads or creates a contract from the application's data
 * session, binds it to the designer controls through a BindingSource, and saves it back.
 * LoadContract and NewContract get an RCBContract from ThisApplication.RCBDataSession.Contracts
 * and pass it to BindToContract. Save pushes pending control edits into their bindings, checks the
 * billing status and the other validations, saves through the same Contracts collection, and then
 * clears the modified flag. The shared state is the current contract in _contract, the modified
 * flag, and the map BindControl keeps from each bound control to its contract property. The Dex
 * window properties look up host application windows by product, form and window name on every
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using Jalvanix.DexToNET;
using RCB.DataAccess;
using DevExpress.XtraTab;
using LannoTro.ActivityTracking;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace RCB
{
    public partial class RCBContractEntryFormInquiry : RCBBaseForm
    {
        #region Class Variables

        /// <summary>
        /// ShowErrorList passes this value to ScriptValidationErrors as its only argument. That
        /// happens whenever Save fails the billing status check or ValidateData, so every failed
        /// validation in Save goes out with this same value of five.
        /// </summary>
        private const int MAXERRORS = 5;

        /// <summary>
        /// Backing field for Instance. Because it is static, every caller of Instance gets the one
        /// form held here until that form is disposed or starts disposing, and then Instance
        /// replaces it.
        /// </summary>
        private static RCBContractEntryFormInquiry _instance;

        private bool _isLoadedInDex = false;
        /// <summary>
        /// The contract the form is working on, read by IsContractModified and Save. Save calls
        /// methods on it directly with no null check, so a contract must be in place before Save
        /// runs. IsContractModified does allow it to be null.
        /// </summary>
        private RCBContract _contract = null;
        private int _showDetailImageIndex;
        private int _showSummaryImageIndex;
        private int _lineSkipCycleImageIndex;

        /// <summary>
        /// Raw dirty flag behind IsContractModified. The property's getter reports it only while
        /// the contract still looks unsaved, and Save clears it once the data session save has
        /// returned normally.
        /// </summary>
        private bool _isContractModified;
        private string _savedAccountNumber;
        private bool _showFindPanel = true;
        private bool _EmptyContractHideFind = false;
        private DexFormMenuItem _projectDistributionsExtra;
        private DexFormMenuItem _contractNumberingExtra;
        /// <summary>
        /// Maps each control bound through BindControl to the contract property name it shows.
        /// Dictionary.Add rejects a key that is already present, so a given control can go through
        /// BindControl only once, even for a different control property.
        /// </summary>
        private Dictionary<Control, String> _contractBindingsByControl = new Dictionary<Control, string>();
        private List<DexMethod> _rcbApiMethods = new List<DexMethod>();
        private Point _lineGridLastCursorPosition;

        #endregion

        #region Designer Fields

        /// <summary>
        /// Designer container for the non-control components created in InitializeComponent, so
        /// they are disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem saveButton;
        public DevExpress.XtraBars.BarButtonItem copyButton;
        private DevExpress.XtraBars.BarButtonItem clearButton;
        private DevExpress.XtraBars.BarButtonItem deleteButton;
        private DevExpress.XtraBars.BarButtonItem printButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem previousBarButton;
        private DevExpress.XtraBars.BarButtonItem nextBarButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private System.Windows.Forms.Label customerNameLabel;
        private System.Windows.Forms.TabControl contractTabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage optionsTabPage;
        private DevExpress.XtraGrid.GridControl lineGrid;
        private DevExpress.XtraBars.BarButtonItem helpButton;
        private DevExpress.XtraBars.BarButtonItem noteButton;
        private System.Windows.Forms.Label contractNumberLabel;
        private System.Windows.Forms.Label contractStatusLabel;
        private System.Windows.Forms.Label customerPoDateLabel;
        private System.Windows.Forms.Label customerPoNumberLabel;
        private System.Windows.Forms.GroupBox contractSummaryGroupBox;
        private System.Windows.Forms.Label endBillingDateLabel;
        private System.Windows.Forms.Label startBillingDateLabel;
        private System.Windows.Forms.Label nextBillingDateLabel;
        private System.Windows.Forms.Label billingFrequenceLabel;
        private System.Windows.Forms.Label lastBillingDateLabel;
        private System.Windows.Forms.Label arAccountDescriptionLabel;
        private System.Windows.Forms.GroupBox arGroupBox;
        private System.Windows.Forms.TabPage userDefinedTabPage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem skipCycleButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private DevExpress.XtraEditors.TextEdit arAccountDescriptionTextBox;
        private DevExpress.XtraEditors.DateEdit customerPoDateEdit;
        private DevExpress.XtraBars.BarButtonItem LastBarButton;
        /// <summary>
        /// The one source BindControl attaches every binding to, so all controls bound through that
        /// method read and write the contract through this source.
        /// </summary>
        private System.Windows.Forms.BindingSource contractBindingSource;
        private DevExpress.XtraEditors.DateEdit endBillingDateEdit;
        private DevExpress.XtraEditors.DateEdit lastBillingDateEdit;
        private DevExpress.XtraEditors.DateEdit nextBillingDateEdit;
        private DevExpress.XtraEditors.DateEdit startBillingDateEdit;
        private System.Windows.Forms.GroupBox footerAmountsGroupBox;
        private DevExpress.XtraEditors.ComboBoxEdit billingFrequencyComboBox;
        private DevExpress.XtraEditors.ButtonEdit contractClassIdTextBox;
        private DevExpress.XtraEditors.ComboBoxEdit contractBillingStatusComboBox;
        private DevExpress.XtraEditors.ButtonEdit siteIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit contractNumberTextBox;
        private DevExpress.XtraEditors.ButtonEdit customerIdTextbox;
        private DevExpress.XtraEditors.ButtonEdit commentIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit paymentTermsIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit deferralProfileGroupIdTextBox;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView contractLineGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn itemNumberGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn itemDescriptionGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn billingStatusGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn itemQuantityGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn itemIsNonInventoryGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn billingFrequencyGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn billingDayGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn userDefinedFrequencyDaysGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn lastBilledDateGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn nextBilledDateGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn billingStartDateGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn billingEndDateGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn continuousBillingGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn numberOfPaymentsGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn unitPriceGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn originatingUnitPriceGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn unitCostGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn originatingUnitCostGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn currencyIdGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn markdownAmountGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn originatingMarkdownAmountGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn markdownTypeGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn markdownPercentGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn extendedCostGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn originatingExtendedCostGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn priceLevelIdGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn isContractPriceGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn unitOfMeasureGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn extendedPriceGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn originatingExtendedPriceGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn commentIdGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn locationCodeGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn salesAccountIndexGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn accountsReceivableAccountIndexGridColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn deferredRevenueAccountIndexGridColumn;
        private DevExpress.XtraEditors.ButtonEdit arAccountTextBox;
        private DevExpress.XtraEditors.ButtonEdit billToAddressCodeTextBox;
        private DevExpress.XtraEditors.ButtonEdit salesTerritoryTextBox;
        private DevExpress.XtraEditors.ButtonEdit salespersonIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit shipToAddressCodeTextBox;
        private DevExpress.XtraBars.BarEditItem contractSortByBarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit itemNumberRepositoryButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemContractSortByComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit markdownAmountRepositoryButtonEdit;
        private System.Windows.Forms.Label miscellaneousLabel;
        private System.Windows.Forms.Label freightLabel;
        private System.Windows.Forms.Label tradeDiscountLabel;
        private DevExpress.XtraBars.BarButtonItem invoiceHistoryButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox billingFrequencyRepositoryComboBox;
        private DevExpress.XtraEditors.ButtonEdit autoPayment3rdPartyTextBox;
        private System.Windows.Forms.GroupBox paymentProcessingGroupBox;
        private System.Windows.Forms.Label autoPaymentTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit autoPaymentTypeComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit billingStartDateRepositoryDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit billingEndDateRepositoryDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit lastBilledDateRepositoryDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit nextBilledDateRepositoryDate;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox billingDayRepositoryBillingDayComboBox;
        private DevExpress.XtraEditors.TextEdit customerNameTextbox;
        private DevExpress.XtraEditors.TextEdit customerPoNumberTextBox;
        private DevExpress.XtraBars.PopupMenu printPopupMenu;
        private DevExpress.XtraBars.BarButtonItem otherReportBarItem;
        private DevExpress.XtraBars.BarButtonItem contractReportBarItem;
        private DevExpress.XtraBars.BarEditItem statusBarSpacer;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit statusBarSpacerEdit;
        private DevExpress.XtraBars.BarEditItem toolBarSpacer;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit toolBarSpacerEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit unitOfMeasureRepositoryButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit commentIdRepositoryButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit priceLevelRepositoryButtonEdit;
        private DevExpress.XtraEditors.CalcEdit freightAmountTextBox;
        private DevExpress.XtraEditors.CalcEdit miscellaneousAmountTextBox;
        private System.Windows.Forms.Panel formBodyPanel;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit unitPriceRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit unitCostRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit extendedPriceRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit itemQuantityRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit NumberOfTimesBilledRepositoryTextEdit;
        private DevExpress.XtraBars.BarButtonItem NewBarButtonItem;
        private DevExpress.XtraBars.BarEditItem ActivityStatusBarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit activityStatusRepositoryItemTextEdit;
        private System.Windows.Forms.Label userDefinedNumeric4Label;
        private System.Windows.Forms.Label userDefinedNumeric3Label;
        private System.Windows.Forms.Label userDefinedNumeric2Label;
        private System.Windows.Forms.Label userDefinedNumeric1Label;
        private System.Windows.Forms.Label userDefinedDate2Label;
        private System.Windows.Forms.Label userDefinedDate1Label;
        private System.Windows.Forms.Label userDefinedText4Label;
        private System.Windows.Forms.Label userDefinedText3Label;
        private System.Windows.Forms.Label userDefinedText2Label;
        private System.Windows.Forms.Label userDefinedText1Label;
        private DevExpress.XtraEditors.DateEdit userDefinedDate2Edit;
        private DevExpress.XtraEditors.DateEdit userDefinedDate1Edit;
        private DevExpress.XtraEditors.CalcEdit userDefinedNumeric4CalcEdit;
        private DevExpress.XtraEditors.CalcEdit userDefinedNumeric3CalcEdit;
        private DevExpress.XtraEditors.CalcEdit userDefinedNumeric2CalcEdit;
        private DevExpress.XtraEditors.CalcEdit userDefinedNumeric1CalcEdit;
        private DevExpress.XtraEditors.CheckEdit userDefinedCheck4Edit;
        private DevExpress.XtraEditors.CheckEdit userDefinedCheck3Edit;
        private DevExpress.XtraEditors.CheckEdit userDefinedCheck2Edit;
        private DevExpress.XtraEditors.CheckEdit userDefinedCheck1Edit;
        private DevExpress.XtraEditors.TextEdit userDefinedText4Edit;
        private DevExpress.XtraEditors.TextEdit userDefinedText3Edit;
        private DevExpress.XtraEditors.TextEdit userDefinedText2Edit;
        private DevExpress.XtraEditors.TextEdit userDefinedText1Edit;
        private System.Windows.Forms.GroupBox RecurringContractUserDefinedFieldsGroupBox;
        private System.Windows.Forms.GroupBox sopUserDefinedGroupBox;
        private DevExpress.XtraEditors.CheckEdit continuousBillingCheckEdit;
        private System.Windows.Forms.Label commentIdLinkLabel;
        private System.Windows.Forms.Label deferralProfileGroupIdlinkLabel;
        private System.Windows.Forms.Label paymentTermsIdLinkLabel;
        private System.Windows.Forms.HelpProvider helpProvider;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit itemDescriptionRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit userDefinedFrequencyDaysRepositoryTextEdit;
        private System.Windows.Forms.TabControl userDefinedTabControl;
        private System.Windows.Forms.TabPage contractFieldsTabPage;
        private System.Windows.Forms.TabPage salesFieldsTabPage;
        private DevExpress.XtraEditors.DateEdit userDefinedDate4Edit;
        private System.Windows.Forms.Label userDefinedDate4Label;
        private System.Windows.Forms.Label userDefinedDate3Label;
        private DevExpress.XtraEditors.DateEdit userDefinedDate3Edit;
        private System.Windows.Forms.Label CustomerIdLinkLabel;
        private System.Windows.Forms.Label arAccountLinkLabel;
        private System.Windows.Forms.Label contractClassLinkLabel;
        private System.Windows.Forms.Label siteIdLinkLabel;
        private System.Windows.Forms.Label billToAddressIdLinkLabel;
        private System.Windows.Forms.Label shipToAddressIdlinkLabel;
        private System.Windows.Forms.Label salespersonIdLinkLabel;
        private System.Windows.Forms.Label salesTerritoryIdLinkLabel;
        private System.Windows.Forms.Label sopUserDefinedText5Label;
        private System.Windows.Forms.Label sopUserDefinedText4Label;
        private System.Windows.Forms.Label sopUserDefinedText3Label;
        private System.Windows.Forms.Label sopUserDefinedText2Label;
        private System.Windows.Forms.Label sopUserDefinedText1Label;
        private System.Windows.Forms.Label sopUserDefinedDate2Label;
        private System.Windows.Forms.Label sopUserDefinedDate1Label;
        private System.Windows.Forms.Label sopUserDefinedTable3Label;
        private System.Windows.Forms.Label sopUserDefinedTable2Label;
        private System.Windows.Forms.Label sopUserDefinedTable1Label;
        private DevExpress.XtraEditors.DateEdit sopUserDefinedDate2DateEdit;
        private DevExpress.XtraEditors.DateEdit sopUserDefinedDate1DateEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedTable3ButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedTable2ButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedTable1ButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedText3ButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedText2ButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedText1ButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedText5ButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit sopUserDefinedText4ButtonEdit;
        private System.Windows.Forms.Label autoPayment3rdPartyLabel;
        private DevExpress.XtraEditors.CheckEdit CommentLineFlag;
        private System.Windows.Forms.Label CurrencyIdLinkLabel;
        private DevExpress.XtraEditors.ButtonEdit currencyIdTextBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit deferRevenueRepositoryCheckEdit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn inactiveGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit inactiveRepositoryCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox deferredRevenueMethodRepositoryComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit billingRecognitionAccountRepositoryButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit deferralAccountRepositoryButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit serviceDateRepositoryDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit quantityRecognizedRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit deferralDocumentNumberRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit prorateRepositoryCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit userDefinedText1RepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit userDefinedText2RepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit userDefinedDate1RepositoryDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit userDefinedDate2RepositoryDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit userDefinedCheckbox1RepositoryCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit userDefinedCheckbox2RepositoryCheckEdit;
        private DevExpress.XtraEditors.TextEdit glReferenceTextBox;
        private System.Windows.Forms.Label GLReferenceLabel;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit SalespersonIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit SalesTerritoryIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ShippingMethodIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit TaxScheduleIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit SalesAccountRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit MarkdownAccountRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit CostofSalesAccountRepositoryItemButtonEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView contractLineAdditionalDetailGridView;
        private DevExpress.XtraGrid.Columns.GridColumn deferRevenueGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deferredRevenueMethodGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn billingRecognitionAccountGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deferralAccountGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn serviceDateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn quantityRecognizedGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn deferralDocumentNumberGridColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView contractLineUserDefinedGridView;
        private DevExpress.XtraGrid.Columns.GridColumn userDefText1GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn userDefText2GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn userDefDate1GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn userDefDate2GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn userDefNumeric1GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn userDefNumeric2GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn userDefCheckbox1GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn userDefCheckbox2GridColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView contractLineItemDetailGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ProrateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SalespersonIdGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SalesTerritoryIdGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ShippingMethodIdGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TaxScheduleIdGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn NumberOfTimesBilledGridColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView contractLineDistributionAccGridView;
        private DevExpress.XtraGrid.Columns.GridColumn SalesAccountGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MarkdownAccountGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CostofSalesAccountGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit userDefinedNumeric1RepositoryCalcEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit userDefinedNumeric2RepositoryCalcEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ShipAddressCodeGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ShipAddressCodeRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.CalcEdit tradeDiscountAmountTextBox;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn MarkdownEndDateGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit MarkdownEndDateEdit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn BillingCycleGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit BillingCycleTextEdit;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand9;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand10;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand11;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand12;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand5;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsContractPriceCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn markdownRecognitionAccountGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit billingMarkdownRecognitionAccountRepositoryButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit3;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the designer controls and fields. The only work done here is InitializeComponent.
        /// Instance calls this constructor whenever its cached form is missing or disposed, so a
        /// fresh form starts with no contract and the modified flag false.
        /// </summary>
        public RCBContractEntryFormInquiry()
        {
            InitializeComponent();
        }

        #endregion

        #region Dex Window

        /// <summary>
        /// Resolved anew on each read by indexing the host's products with
        /// RCBConstants.DexRCBProductId, then the form name, then the window name. Nothing is
        /// cached, so every access walks the whole chain again.
        /// </summary>
        private DexWindow LineItemDetailWindow
        {
            get
            {
                return (this.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Windows["ME_Line_Item_Detail"]);
            }
        }

        /// <summary>
        /// Uses the same product lookup as LineItemDetailWindow, for a form and a window that share
        /// one name.
        /// </summary>
        private DexWindow CopyContractWindow
        {
            get
            {
                return (this.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Copy_Contract"].Windows["ME_Copy_Contract"]);
            }
        }

        /// <summary>
        /// Unlike the other windows here, this one is looked up under RCBConstants.DexREDProductId,
        /// a different product entry of the host application, rather than the RCB product id.
        /// </summary>
        private DexWindow PPGLPrePaymentEntry
        {
            get
            {
                return (this.HostApplication.Products[RCBConstants.DexREDProductId].Forms["PP_GL_Pre_Payment_Entry"].Windows["PP_GL_Pre_Payment_Entry"]);
            }
        }

        /// <summary>
        /// Found through ThisApplication.PTDictionary rather than HostApplication.Products, so this
        /// lookup uses no product id at all, only the form and window names.
        /// </summary>
        private DexWindow PTDistributionWindow
        {
            get
            {
                return (this.ThisApplication.PTDictionary.Forms["ME_Project_Distribution_Inquiry"].Windows["ME_Project_Distribution_Inquiry"]);
            }
        }
        #endregion

        #region private properties

        /// <summary>
        /// Lazily created shared form. The cached form is reused while it is alive and replaced
        /// once it is null, disposed or in the middle of disposing. For example, after the form is
        /// closed and disposed, the next read builds a new form whose _contract is null.
        /// </summary>
        internal static RCBContractEntryFormInquiry Instance
        {
            get
            {
                // Checking Disposing as well as IsDisposed means a form that is being torn down is
                // never handed out. A new one is built in its place.
                if (_instance == null || _instance.IsDisposed || _instance.Disposing)
                {
                    _instance = new RCBContractEntryFormInquiry();
                }
                return _instance;
            }
        }


        /// <summary>
        /// Host window found through the RCB product id and a form and window of the same name,
        /// resolved again each time it is read.
        /// </summary>
        private DexWindow CommentWindow
        {
            get
            {
                return (this.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Contract_Comments"].Windows["ME_Contract_Comments"]);
            }
        }

        /// <summary>
        /// Setting this stores the raw flag as given. Reading it also looks at the contract's
        /// state, so a flag set to true can still read back false.
        /// </summary>
        private bool IsContractModified
        {
            get
            {

                // An unset flag always reads false, whatever state the contract is in.
                if (this._isContractModified)
                {
                    // A set flag counts only when there is no contract, when its ActivityStatus or
                    // EditingStatus is Pending, or when it is new. Example: a loaded contract with
                    // neither status Pending and IsNew false reads false even though the flag is
                    // true.
                    if (this._contract == null || 
                        ((this._contract != null) && 
                            (_contract.ActivityStatus == ActivityStatus.Pending ||
                            _contract.EditingStatus == ActivityStatus.Pending || 
                            _contract.IsNew)))
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                // Stores the flag unchanged. Save sets it to false here only after the data
                // session save returns without an ActivityLockException.
                _isContractModified = value;
            }
        }

        /// <summary>
        /// Form looked up by name in ThisApplication.RCBDictionary on each read. RcbApiWindow
        /// builds on this lookup.
        /// </summary>
        private DexForm RcbApiForm
        {
            get
            {
                return this.ThisApplication.RCBDictionary.Forms["RCB_API"];
            }
        }

        /// <summary>
        /// Window of the same name inside RcbApiForm. Each read resolves the form first and then
        /// the window.
        /// </summary>
        private DexWindow RcbApiWindow
        {
            get
            {
                return this.RcbApiForm.Windows["RCB_API"];
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the contract with the given number into the form. HandleChanges(true) runs before
        /// any load, so the outcome of dealing with the current contract's changes decides whether
        /// the load goes ahead at all.
        /// </summary>
        public void LoadContract(String contractNumber)
        {

            // A Cancel result from HandleChanges ends the call before the data session is touched.
            // The current contract stays bound.
            if (HandleChanges(true) == DialogResult.Cancel)
                return;

            //Load contract into DataAccess Session
            RCBContract contract = ThisApplication.RCBDataSession.Contracts.Load(contractNumber);

            // When the data session returns null for the number, BindToContract is skipped and the
            // form keeps its current contract. Nothing is reported to the user here.
            if (contract != null)
            {
                BindToContract(contract);
            }

        }

        /// <summary>
        /// Binds a fresh contract. It tries the data session's New(true) first and falls back to
        /// New(false) only when that returns null. If both return null, nothing is bound and the
        /// form keeps what it had.
        /// </summary>
        public void NewContract()
        {
            RCBContract contract = null;
            // get a new contract
            contract = ThisApplication.RCBDataSession.Contracts.New(true);

            if (contract != null)
            {
                // bind to the new contract
                BindToContract(contract);

            }
            else
            {
                // they don't have auto-number, get a new contract
                contract = ThisApplication.RCBDataSession.Contracts.New(false);
                // Second null check. When the fallback also yields no contract, BindToContract is
                // not called.
                if (contract != null)
                    BindToContract(contract);
            }
        }

        #endregion

        #region Contract Form Events

        /// <summary>
        /// Binds one control property to one contract property through contractBindingSource and
        /// turns on formatting for that binding. It then records the pair in
        /// _contractBindingsByControl and routes the binding's BindingComplete event to
        /// DataBinding_BindingComplete.
        /// </summary>
        private void BindControl(Control control, string controlPropertyName, string dataPropertyName)
        {
            // ControlBindingsCollection.Add throws ArgumentException if this control property is
            // already bound. In that case nothing is recorded in the dictionary and no handler is
            // attached.
            Binding binding = control.DataBindings.Add(controlPropertyName, contractBindingSource, dataPropertyName);
            binding.FormattingEnabled = true;
            // Throws if the control is already a key, so a second BindControl call on the same
            // control fails here after its binding has already been added. Callers bind each
            // control once.
            _contractBindingsByControl.Add(control, dataPropertyName);
            // Every binding made through this method reports its completion to the same handler,
            // DataBinding_BindingComplete.
            binding.BindingComplete += new BindingCompleteEventHandler(this.DataBinding_BindingComplete);
        }

        #endregion

        /// <summary>
        /// Validates and saves the bound contract. It returns true only after the data session save
        /// returns normally. A false result means no save happened and the modified flag is left as
        /// it was.
        /// </summary>
        private bool Save()
        {
            //Validate is done here
            this.Validate();

            // Both checks must pass: no RCBDataException is recorded against
            // ContractBillingStatus, and ValidateData succeeds. Short-circuit evaluation means
            // ValidateData is not called when the billing status already has an exception. Either
            // failure leads to ShowErrorList.
            if (_contract.GetFieldException(typeof(RCBDataException), "ContractBillingStatus") == null && ValidateData()) // Validate the data in all the tabs
            {
                // A failed project distribution check returns false without going through
                // ShowErrorList, and it happens after the field checks have already passed.
                if (!ValidatePTDistributions())
                {
                    return false;
                }

                // Only ActivityLockException is caught. Any other exception from the save leaves
                // this method before the flag is reset or any refresh runs.
                try
                {
                    //Save all Contract details for all tables
                    ThisApplication.RCBDataSession.Contracts.Save(_contract);
                }
                catch (ActivityLockException)
                {
                    // On a lock conflict HandleActivityLockException takes over and the method
                    // returns false. _isContractModified stays set and neither refresh runs.
                    this.HandleActivityLockException();
                    return false;
                }
                //Contract Saved reset the isDirty flag
                IsContractModified = false;

                //Refresh the Activity Status
                RefreshActivityStatus();

                //Refresh the CurrencyId lock status
                RefreshCurrencyId();

                // Reached only after the save, the flag reset, and the activity status and
                // currency id refreshes have run in that order.
                return true;
            }
            else
            {
                // Reached when the billing status carries an exception or ValidateData fails. Both
                // cases go through the same error list.
                ShowErrorList();
                return false;
            }
        }

        /// <summary>
        /// Passes MAXERRORS, which is five, to ScriptValidationErrors. This is Save's only route
        /// for reporting a failed billing status or data check.
        /// </summary>
        private void ShowErrorList()
        {
            this.ScriptValidationErrors(MAXERRORS);
        }
    }
}
