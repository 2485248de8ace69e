/*
 * Holds the state and controls of a contract entry window reached through the Dex bridge. The
 * static Instance property hands out one reusable form. LoadContract is the entry path: it asks
 * HandleChanges about unsaved edits, loads a contract by number from
 * ThisApplication.RCBDataSession.Contracts, and passes a non-null result to BindToContract.
 * IsContractModified combines the raw _isContractModified flag with the statuses of _contract, so
 * its answer depends on both fields at the moment it is read. Several private properties resolve
 * host forms and windows by name on every access, through HostApplication.Products or through
 * dictionaries on ThisApplication, and the many DevExpress and WinForms fields are the editors,
 * grids, bars and labels of the window's layout.
 */
using System;
using System.Collections.Generic;
using LannoTro;
using System.Windows.Forms;
using RCB.DataAccess;
using Jalvanix.DexToNET;
using LannoTro.ActivityTracking;
using DevExpress.XtraGrid.Views.Base;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {

        /// <summary>
        /// A const with the value 5, so it is fixed at compile time and cannot be reassigned at run
        /// time; being private, it is visible only inside this class.
        /// </summary>
        private const int MAXERRORS = 5;

        /// <summary>
        /// Backing store for Instance; it is only replaced when the previous form is null, disposed
        /// or disposing.
        /// </summary>
        static RCBContractEntryForm _instance;
        /// <summary>
        /// Defaults to false and is not set by the constructor shown here.
        /// </summary>
        bool _isLoadedInDex = false;
        /// <summary>
        /// The contract currently shown, or null when none is bound. IsContractModified reads its
        /// ActivityStatus, EditingStatus and IsNew, and a null here makes a set modified flag count
        /// as modified on its own. LoadContract does not assign it directly; it hands the loaded
        /// contract to BindToContract instead.
        /// </summary>
        private RCBContract _contract;
        /// <summary>
        /// This index and the two below have no initializer, so they hold the int default of 0
        /// until something assigns them.
        /// </summary>
        private int _showDetailImageIndex;
        private int _showSummaryImageIndex;
        private int _lineSkipCycleImageIndex;
        /// <summary>
        /// Read through IsContractModified, which adds the contract-status conditions, rather than
        /// directly.
        /// </summary>
        private bool _isContractModified = false;
        /// <summary>
        /// Has no initializer, so it starts as null, and any comparison or string call made on it
        /// must allow for null.
        /// </summary>
        private string _savedAccountNumber;
        /// <summary>
        /// Explicitly false at construction. It is a separate field from _showFindPanel, which
        /// starts true, so the two must be read together rather than one being derived from the
        /// other.
        /// </summary>
        bool _EmptyContractHideFind = false;
        /// <summary>
        /// This menu item and the next start null because neither has an initializer, so any use of
        /// them must come after they are assigned.
        /// </summary>
        DexFormMenuItem _projectDistributionsExtra;
        DexFormMenuItem _contractNumberingExtra;
        /// <summary>
        /// Point is a struct, so this field can never be null; it starts at (0, 0) until a real
        /// cursor position is stored.
        /// </summary>
        private System.Drawing.Point _lineGridLastCursorPosition;
        /// <summary>
        /// Created with the field, so it is never null once the form is constructed, even before
        /// any contract is bound.
        /// </summary>
        private Dictionary<Control, string> _contractBindingsByControl = new Dictionary<Control, string>();

        /// <summary>
        /// The find panel starts out shown unless something changes this later.
        /// </summary>
        bool _showFindPanel = true;

        /// <summary>
        /// Also created with the field, so code that adds or iterates methods needs no null check.
        /// </summary>
        List<DexMethod> _rcbApiMethods = new List<DexMethod>();

        #region constructor and dispose

        /// <summary>
        /// Public parameterless constructor, but only the Instance getter stores a form in
        /// _instance, so a form built directly with new is not tracked and exists alongside the
        /// cached one.
        /// </summary>
        public RCBContractEntryForm()
        {
            // Creates and wires all designer controls; any setup that touches the controls must
            // run after this call.
            this.InitializeComponent();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// An IContainer holds components that are not child controls; disposing the container
        /// disposes each component that was added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The BarManager owns the toolbar, the status bar and their items, and the four
        /// BarDockControl fields below are the edges of the form where its bars can dock.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem saveButton;
        /// <summary>
        /// The only control field declared public, so code outside this class can reach this button
        /// directly, for example to change its state or attach to its ItemClick event.
        /// </summary>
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
        /// <summary>
        /// A standard WinForms TabControl; userDefinedTabControl, declared further down, is a
        /// second, separate TabControl with its own pages.
        /// </summary>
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
        /// <summary>
        /// ErrorProvider shows an icon and a tooltip next to any control that has been given an
        /// error message through SetError.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private DevExpress.XtraEditors.TextEdit arAccountDescriptionTextBox;
        /// <summary>
        /// DateEdit exposes its value through EditValue with a calendar drop-down; EditValue can be
        /// null when the editor is empty, so readers should not assume a DateTime.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit customerPoDateEdit;
        private DevExpress.XtraBars.BarButtonItem LastBarButton;
        /// <summary>
        /// BindingSource sits between controls and their data: controls bound through it follow its
        /// DataSource and current Position rather than holding a direct reference to the object.
        /// </summary>
        private System.Windows.Forms.BindingSource contractBindingSource;
        private DevExpress.XtraEditors.DateEdit endBillingDateEdit;
        private DevExpress.XtraEditors.DateEdit lastBillingDateEdit;
        private DevExpress.XtraEditors.DateEdit nextBillingDateEdit;
        private DevExpress.XtraEditors.DateEdit startBillingDateEdit;
        private System.Windows.Forms.GroupBox footerAmountsGroupBox;
        /// <summary>
        /// ComboBoxEdit takes its choices from Properties.Items; unless TextEditStyle restricts
        /// typing, a user can also enter text that is not in the list.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit billingFrequencyComboBox;
        /// <summary>
        /// ButtonEdit combines a text box with buttons. A button click raises ButtonClick, separate
        /// from the events raised by text changes, so lookups and typed values reach the code by
        /// different routes.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit contractClassIdTextBox;
        private DevExpress.XtraEditors.ComboBoxEdit contractBillingStatusComboBox;
        private DevExpress.XtraEditors.ButtonEdit siteIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit contractNumberTextBox;
        private DevExpress.XtraEditors.ButtonEdit customerIdTextbox;
        private DevExpress.XtraEditors.ButtonEdit commentIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit paymentTermsIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit deferralProfileGroupIdTextBox;
        private DevExpress.XtraEditors.ButtonEdit documentTypeIdTextBox;
        /// <summary>
        /// An advanced banded view, whose columns can sit on more than one row inside a band. The
        /// BandedGridColumn and GridBand fields declared here are the types this kind of view works
        /// with.
        /// </summary>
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
        /// <summary>
        /// A BarEditItem places an in-place editor on a bar; the editor it shows is set by its Edit
        /// property, which takes a repository item.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem contractSortByBarEditItem;
        /// <summary>
        /// Repository items are editor settings that can be assigned to several grid columns or bar
        /// items at once, so a change to one affects every place it is assigned.
        /// </summary>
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
        private DevExpress.XtraEditors.ComboBoxEdit documentTypeComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit billingStartDateRepositoryDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit billingEndDateRepositoryDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit lastBilledDateRepositoryDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit nextBilledDateRepositoryDate;
        private GroupBox groupBox4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox billingDayRepositoryBillingDayComboBox;
        private DevExpress.XtraEditors.TextEdit customerNameTextbox;
        private DevExpress.XtraEditors.TextEdit customerPoNumberTextBox;        
        /// <summary>
        /// A PopupMenu lists bar items and shows them only when it is popped up, for example as the
        /// menu of a drop-down button.
        /// </summary>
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
        /// <summary>
        /// Despite the TextBox suffix, this field and miscellaneousAmountTextBox are CalcEdit
        /// controls, which edit numeric values and offer a drop-down calculator.
        /// </summary>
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
        private Label userDefinedNumeric4Label;
        private Label userDefinedNumeric3Label;
        private Label userDefinedNumeric2Label;
        private Label userDefinedNumeric1Label;
        private Label userDefinedDate2Label;
        private Label userDefinedDate1Label;
        private Label userDefinedText4Label;
        private Label userDefinedText3Label;
        private Label userDefinedText2Label;
        private Label userDefinedText1Label;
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
        private GroupBox RecurringContractUserDefinedFieldsGroupBox;
        private GroupBox sopUserDefinedGroupBox;
        private DevExpress.XtraEditors.CheckEdit continuousBillingCheckEdit;
        /// <summary>
        /// These HyperLinkEdit fields are link-styled editors that raise OpenLink when they are
        /// clicked, unlike the plain Label fields, which raise no such event.
        /// </summary>
        private DevExpress.XtraEditors.HyperLinkEdit commentIdLinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit deferralProfileGroupIdlinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit documentTypeIdlinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit paymentTermsIdLinkLabel;
        /// <summary>
        /// HelpProvider attaches help strings or help topics to individual controls, which are
        /// shown when help is requested, for example with F1.
        /// </summary>
        private HelpProvider helpProvider;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit itemDescriptionRepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit userDefinedFrequencyDaysRepositoryTextEdit;
        private TabControl userDefinedTabControl;
        private TabPage contractFieldsTabPage;
        private TabPage salesFieldsTabPage;
        private DevExpress.XtraEditors.DateEdit userDefinedDate4Edit;
        private Label userDefinedDate4Label;
        private Label userDefinedDate3Label;
        private DevExpress.XtraEditors.DateEdit userDefinedDate3Edit;
        private DevExpress.XtraEditors.HyperLinkEdit CustomerIdLinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit arAccountLinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit contractClassLinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit siteIdLinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit billToAddressIdLinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit shipToAddressIdlinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit salespersonIdLinkLabel;
        private DevExpress.XtraEditors.HyperLinkEdit salesTerritoryIdLinkLabel;
        private Label sopUserDefinedText5Label;
        private Label sopUserDefinedText4Label;
        private Label sopUserDefinedText3Label;
        private Label sopUserDefinedText2Label;
        private Label sopUserDefinedText1Label;
        private Label sopUserDefinedDate2Label;
        private Label sopUserDefinedDate1Label;
        private Label sopUserDefinedTable3Label;
        private Label sopUserDefinedTable2Label;
        private Label sopUserDefinedTable1Label;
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
        private Label autoPayment3rdPartyLabel;
        /// <summary>
        /// Although it is named like a flag, this is a CheckEdit control; its value is the
        /// control's checked state, not a stored bool.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit CommentLineFlag;
        private DevExpress.XtraEditors.HyperLinkEdit CurrencyIdLinkLabel;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemClassGroupParentRepositoryCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit userDefinedText1RepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit userDefinedText2RepositoryTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit userDefinedDate1RepositoryDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit userDefinedDate2RepositoryDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit userDefinedCheckbox1RepositoryCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit userDefinedCheckbox2RepositoryCheckEdit;
        private DevExpress.XtraEditors.TextEdit glReferenceTextBox;
        private Label GLReferenceLabel;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ItemClassCodeRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit SalespersonIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit SalesTerritoryIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ShippingMethodIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit TaxScheduleIdRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit SalesAccountRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit MarkdownAccountRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit CostofSalesAccountRepositoryItemButtonEdit;
        /// <summary>
        /// A plain GridView with GridColumn columns rather than banded ones; the user-defined, item
        /// detail and distribution account views declared below are plain GridViews as well.
        /// </summary>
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
        private DevExpress.XtraGrid.Columns.GridColumn ItemClassGroupParentGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ItemClassCodeGridColumn;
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
        /// <summary>
        /// Like the freight and miscellaneous amounts, this TextBox-suffixed field is a CalcEdit
        /// that edits a numeric value.
        /// </summary>
        private DevExpress.XtraEditors.CalcEdit tradeDiscountAmountTextBox;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn BillingCycleGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit BillingCycleTextEdit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn MarkdownEndDateGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit MarkdownEndDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsContractPriceCheckEdit;
        /// <summary>
        /// The GridBand fields are declared in the order 9, 1 to 8, then 10, so declaration order
        /// here says nothing about the order in which the bands appear.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand9;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand5;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand7;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand8;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand10;
        private DevExpress.XtraGrid.Columns.GridColumn markdownRecognitionAccountGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn markdownDeferralAccountGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit deferralMarkdownAccountRepositoryButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit billingMarkdownRecognitionAccountRepositoryButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn c;
        /// <summary>
        /// RadioButtons with AutoCheck on clear each other only when they share a parent container,
        /// so the two buttons below must stay in the same group box for exactly one to be checked.
        /// </summary>
        private GroupBox documentGroupingGB;
        private RadioButton documentGroupingSummaryRB;
        private RadioButton documentGroupingNoneRB;
        private Label documentTypeLabel;
        private DevExpress.XtraEditors.TextEdit txtUDDM;
        private Label lblUDDM;

        #endregion

        #region DEX only properties

        /// <summary>
        /// convenience property for accessing the line item detail window
        /// </summary>


        private DexWindow LineItemDetailWindow
        {
            // No step in the chain checks the result of its lookup, so whatever the Products,
            // Forms or Windows indexers do with an unknown name reaches the caller unchanged.
            get
            {
                // Each access looks the window up again by product id, form name and window name;
                // nothing is cached, so the result always reflects the host's current dictionary.
                // These name strings must match the host resources exactly.
                return this.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Recurring_Contract_Entry_DotNet_LineItem"].Windows["ME_Line_Item_Detail"];
            }
        }

        /// <summary>
        /// convenience property for accessing the copy contract window
        /// </summary>


        private DexWindow CopyContractWindow
        {
            // Like the other window properties, this one resolves the window again on every get,
            // so a caller that uses it several times in a row repeats the whole lookup each time.
            get
            {
                // As with the other window properties, the form and the window share the same
                // resource name.
                return this.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Copy_Contract"].Windows["ME_Copy_Contract"];
            }
        }

        /// <summary>
        /// convenience property for accessing the G/L Pre-Payment Entry window
        /// </summary>


        private DexWindow PPGLPrePaymentEntry
        {
            // Because this window is reached through a different product key, callers should not
            // assume it is present whenever the RCB product's windows are.
            get {
                // This window belongs to a different product (DexREDProductId) than the other
                // contract windows, which use DexRCBProductId.
                return this.HostApplication.Products[RCBConstants.DexREDProductId].Forms["PP_GL_Pre_Payment_Entry"].Windows["PP_GL_Pre_Payment_Entry"];
            }
        }

        /// <summary>
        /// convenience property for accessing the job cost distribution window
        /// </summary>


        private DexWindow PTDistributionWindow
        {
            // No product id appears in this chain; the PTDictionary property on ThisApplication
            // supplies the dictionary directly.
            get
            {
                // Job cost distribution is reached through the PT dictionary on ThisApplication
                // instead of through HostApplication.Products.
                return this.ThisApplication.PTDictionary.Forms["ME_Job_Cost_Distribution"].Windows["ME_Job_Cost_Distribution"];
            }
        }
        #endregion

        /// <summary>
        /// Get a new instance of the <see cref="RCBContractEntryForm"/> class.  If the current instance 
        /// is not closed or disposed, the current instance is returned.
        /// </summary>
        internal static RCBContractEntryForm Instance
        {
            // Reads and writes only the static _instance field. The constructor does not register
            // the form, so this getter is the one place where the cache is filled.
            get
            {
                // The cached form is replaced when it was never created, has been disposed, or is
                // in the middle of disposing. Any live instance, visible or not, is reused, so its
                // loaded contract and state carry over between openings.
                if (_instance == null || _instance.IsDisposed || _instance.Disposing) {
                    // A new form begins from the field initializers, for example _showFindPanel
                    // true and _isContractModified false, plus whatever the constructor's
                    // InitializeComponent call sets up.
                    _instance = new RCBContractEntryForm();
                }
                // Returns the same object on repeated calls for as long as it stays undisposed, so
                // a caller may get a form that is already shown or that still holds an earlier
                // contract.
                return _instance;
            }
        }

        /// <summary>
        /// convenience property for accessing the Comments window
        /// </summary>


        private DexWindow CommentWindow
        {
            get
            {
                // The comment window uses the same product id as line item detail and copy
                // contract.
                return this.HostApplication.Products[RCBConstants.DexRCBProductId].Forms["ME_Contract_Comments"].Windows["ME_Contract_Comments"];
            }
        }

        /// <summary>
        /// Example: after the flag is set to true while a saved contract is bound, with
        /// ActivityStatus and EditingStatus not Void and IsNew false, the getter returns false. If
        /// _contract then becomes null, the getter returns true although the flag was never touched
        /// again.
        /// </summary>
        private bool IsContractModified
        {
            get
            {
                // The flag alone is not enough: a modification counts only when there is no
                // contract, or the contract is void in activity or editing status, or it has not
                // been saved yet. For an existing contract whose statuses are not Void, this
                // returns false even after the setter stored true.
                if (_isContractModified) {
                    // && binds tighter than ||, so this reads as "no contract, or a contract that
                    // is void in either status or new". The _contract != null test is redundant
                    // after the first operand and only guards the member reads.
                    if (_contract == null || _contract != null && (_contract.ActivityStatus == ActivityStatus.Void || _contract.EditingStatus == ActivityStatus.Void || _contract.IsNew)) {
                        // Reached for a null contract, a Void activity status, a Void editing
                        // status, or a new contract, and only while the flag is set.
                        return true;
                    }
                }
                // Covers two cases: the flag is not set, or the flag is set but a saved contract
                // is bound that is Void in neither status.
                return false;
            }
            // The setter stores the raw flag unconditionally; the status conditions are applied
            // only when reading, so the result can change if _contract changes without the flag
            // being touched.
            set
            {
                // Nothing else happens here: no event is raised and no control is updated when the
                // flag changes through this setter.
                _isContractModified = value;
            }
        }

        /// <summary>
        /// This is the form-level handle that RcbApiWindow builds on. It comes from
        /// ThisApplication.RCBDictionary, whereas four of the window properties above go through
        /// HostApplication.Products.
        /// </summary>
        private Jalvanix.DexToNET.DexForm RcbApiForm
        {
            get
            {
                // Looked up by name on every access, and RcbApiWindow builds on this lookup, so a
                // rename of the form breaks both properties.
                return this.ThisApplication.RCBDictionary.Forms["RCB_API"];
            }
        }

        /// <summary>
        /// Gives the RCB_API window as a DexWindow, one level below the DexForm returned by
        /// RcbApiForm, for callers that need window-level access.
        /// </summary>
        private Jalvanix.DexToNET.DexWindow RcbApiWindow
        {
            get
            {
                // Window name and form name are the same string here; both must stay in step with
                // the host resource.
                return this.RcbApiForm.Windows["RCB_API"];
            }
        }


        #region Load Contract

        /// <summary>
        /// Attempts to load a contract; or if there are unsaved changes it prompts the user
        /// whether or not to abandon those changes and continue.
        /// </summary>
        public void LoadContract(string contractNumber)
        {
            // A Cancel answer to the unsaved-changes prompt stops the load here, so nothing is
            // read from the data session and the contract already on screen stays bound with its
            // edits.
            if (HandleChanges(true) == DialogResult.Cancel) {
                // This method changes nothing itself before returning here, so the form's fields
                // stay as they were when HandleChanges returned.
                return;
            }

            // Loading happens only after HandleChanges has returned something other than Cancel,
            // so the prompt always comes before the current contract could be replaced.
            RCBContract contract = ThisApplication.RCBDataSession.Contracts.Load(contractNumber);

            // When Load returns null, the form keeps showing and binding the previous contract
            // rather than clearing itself; callers cannot tell from this method whether a load
            // took place.
            if (contract != null) {
                // Binding is the only step this method takes after a successful load; any work
                // that makes the new contract current or refreshes the controls belongs to
                // BindToContract.
                BindToContract(contract);
            }
        }
        #endregion

    }

}
