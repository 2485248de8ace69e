namespace RCB
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    partial class RCBSetupOptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new BarManager(this.components);
            this.toolBar = new Bar();
            this.saveButton = new BarButtonItem();
            this.cancelButton = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.optionsBindingSource = new BindingSource(this.components);
            this.errorProvider = new ErrorProvider(this.components);
            this.setupTabControl = new TabControl();
            this.optionsTabPage = new TabPage();
            this.optionsTable = new TableLayoutPanel();
            this.nextContractNumberLabel = new Label();
            this.nextContractNumberTextBox = new TextEdit();
            this.processHoldIdLabel = new Label();
            this.processHoldIdTextBox = new ButtonEdit();
            this.billingCycleTypeLabel = new Label();
            this.billingCycleTypeComboBox = new ComboBoxEdit();
            this.itemDescriptionLabel = new Label();
            this.itemDescriptionComboBox = new ComboBoxEdit();
            this.trackCustomerCardChangesLabel = new Label();
            this.trackCustomerCardChangesComboBox = new ComboBoxEdit();
            this.trackItemCardChangesLabel = new Label();
            this.trackItemCardChangesComboBox = new ComboBoxEdit();
            this.useSeperateShippingProcessLabel = new Label();
            this.useSeperateShippingProcessCheckEdit = new CheckEdit();
            this.rollbacksEnabledLabel = new Label();
            this.rollbacksEnabledCheckEdit = new CheckEdit();
            this.multiRollbacksEnabledLabel = new Label();
            this.multiRollbacksEnabledCheckEdit = new CheckEdit();
            this.rollbackOptionsLabel = new Label();
            this.rollbackOptionsTextBox = new TextEdit();
            this.enableEndingContractLabel = new Label();
            this.enableEndingContractCheckEdit = new CheckEdit();
            this.endingContractOptionsLabel = new Label();
            this.endingContractOptionsTextBox = new TextEdit();
            this.enableCreateDefClosedPerInOpenPerLabel = new Label();
            this.enableCreateDefClosedPerInOpenPerCheckEdit = new CheckEdit();
            this.passwordToAllowDiscontinuedItemBillingLabel = new Label();
            this.passwordToAllowDiscontinuedItemBillingTextBox = new TextEdit();
            this.passwordToAllowInactiveCustomerBillingLabel = new Label();
            this.passwordToAllowInactiveCustomerBillingTextBox = new TextEdit();
            this.passwordToAllowCustomerOnHoldBillingLabel = new Label();
            this.passwordToAllowCustomerOnHoldBillingTextBox = new TextEdit();
            this.roundingTabPage = new TabPage();
            this.roundingTable = new TableLayoutPanel();
            this.roundToLabel = new Label();
            this.roundToComboBox = new ComboBoxEdit();
            this.roundHowLabel = new Label();
            this.roundHowComboBox = new ComboBoxEdit();
            this.roundAmountLabel = new Label();
            this.roundAmountCalcEdit = new CalcEdit();
            this.prorateLabel = new Label();
            this.prorateCheckEdit = new CheckEdit();
            this.prorateToLabel = new Label();
            this.prorateToComboBox = new ComboBoxEdit();
            this.prorateHowLabel = new Label();
            this.prorateHowComboBox = new ComboBoxEdit();
            this.labelsTabPage = new TabPage();
            this.labelsTable = new TableLayoutPanel();
            this.userDefinedTextLabel1Label = new Label();
            this.userDefinedTextLabel1TextBox = new TextEdit();
            this.userDefinedTextLabel2Label = new Label();
            this.userDefinedTextLabel2TextBox = new TextEdit();
            this.userDefinedTextLabel3Label = new Label();
            this.userDefinedTextLabel3TextBox = new TextEdit();
            this.userDefinedTextLabel4Label = new Label();
            this.userDefinedTextLabel4TextBox = new TextEdit();
            this.userDefinedDateLabel1Label = new Label();
            this.userDefinedDateLabel1TextBox = new TextEdit();
            this.userDefinedDateLabel2Label = new Label();
            this.userDefinedDateLabel2TextBox = new TextEdit();
            this.userDefinedDateLabel3Label = new Label();
            this.userDefinedDateLabel3TextBox = new TextEdit();
            this.userDefinedDateLabel4Label = new Label();
            this.userDefinedDateLabel4TextBox = new TextEdit();
            this.userDefinedNumericLabel1Label = new Label();
            this.userDefinedNumericLabel1TextBox = new TextEdit();
            this.userDefinedNumericLabel2Label = new Label();
            this.userDefinedNumericLabel2TextBox = new TextEdit();
            this.userDefinedNumericLabel3Label = new Label();
            this.userDefinedNumericLabel3TextBox = new TextEdit();
            this.userDefinedNumericLabel4Label = new Label();
            this.userDefinedNumericLabel4TextBox = new TextEdit();
            this.userDefinedCheckBoxLabel1Label = new Label();
            this.userDefinedCheckBoxLabel1TextBox = new TextEdit();
            this.userDefinedCheckBoxLabel2Label = new Label();
            this.userDefinedCheckBoxLabel2TextBox = new TextEdit();
            this.userDefinedCheckBoxLabel3Label = new Label();
            this.userDefinedCheckBoxLabel3TextBox = new TextEdit();
            this.userDefinedCheckBoxLabel4Label = new Label();
            this.userDefinedCheckBoxLabel4TextBox = new TextEdit();
            this.userDefinedTextLabel01Label = new Label();
            this.userDefinedTextLabel01TextBox = new TextEdit();
            this.userDefinedTextLabel02Label = new Label();
            this.userDefinedTextLabel02TextBox = new TextEdit();
            this.userDefinedDateLabel01Label = new Label();
            this.userDefinedDateLabel01TextBox = new TextEdit();
            this.userDefinedDateLabel02Label = new Label();
            this.userDefinedDateLabel02TextBox = new TextEdit();
            this.userDefinedNumericLabel01Label = new Label();
            this.userDefinedNumericLabel01TextBox = new TextEdit();
            this.userDefinedNumericLabel02Label = new Label();
            this.userDefinedNumericLabel02TextBox = new TextEdit();
            this.userDefinedCBLabel01Label = new Label();
            this.userDefinedCBLabel01TextBox = new TextEdit();
            this.userDefinedCBLabel02Label = new Label();
            this.userDefinedCBLabel02TextBox = new TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.setupTabControl.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            this.optionsTable.SuspendLayout();
            this.roundingTabPage.SuspendLayout();
            this.roundingTable.SuspendLayout();
            this.labelsTabPage.SuspendLayout();
            this.labelsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new Bar[] {
            this.toolBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
            this.saveButton,
            this.cancelButton});
            this.barManager.MaxItemId = 2;
            // 
            // toolBar
            // 
            this.toolBar.BarName = "rcbToolBar";
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.saveButton),
            new LinkPersistInfo(this.cancelButton)});
            this.toolBar.OptionsBar.DisableClose = true;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "RCB Tool Bar";
            // 
            // saveButton
            // 
            this.saveButton.Caption = Messages.BarSaveButton;
            this.saveButton.Hint = Messages.BarSaveButtonTooltip;
            this.saveButton.Id = 0;
            this.saveButton.Name = "saveButton";
            this.saveButton.ItemClick += new ItemClickEventHandler(this.saveButton_ItemClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Caption = Messages.CancelButton;
            this.cancelButton.Id = 1;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.ItemClick += new ItemClickEventHandler(this.cancelButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(640, 25);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.optionsBindingSource;
            // 
            // setupTabControl
            // 
            this.setupTabControl.Controls.Add(this.optionsTabPage);
            this.setupTabControl.Controls.Add(this.roundingTabPage);
            this.setupTabControl.Controls.Add(this.labelsTabPage);
            this.setupTabControl.Dock = DockStyle.Fill;
            this.setupTabControl.Location = new Point(0, 25);
            this.setupTabControl.Name = "setupTabControl";
            this.setupTabControl.SelectedIndex = 0;
            this.setupTabControl.Size = new Size(640, 475);
            this.setupTabControl.TabIndex = 0;
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Controls.Add(this.optionsTable);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.Padding = new Padding(3);
            this.optionsTabPage.Text = "Options";
            this.optionsTabPage.UseVisualStyleBackColor = true;
            // 
            // optionsTable
            // 
            this.optionsTable.AutoScroll = true;
            this.optionsTable.ColumnCount = 2;
            this.optionsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190F));
            this.optionsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            this.optionsTable.Controls.Add(this.nextContractNumberLabel, 0, 0);
            this.optionsTable.Controls.Add(this.nextContractNumberTextBox, 1, 0);
            this.optionsTable.Controls.Add(this.processHoldIdLabel, 0, 1);
            this.optionsTable.Controls.Add(this.processHoldIdTextBox, 1, 1);
            this.optionsTable.Controls.Add(this.billingCycleTypeLabel, 0, 2);
            this.optionsTable.Controls.Add(this.billingCycleTypeComboBox, 1, 2);
            this.optionsTable.Controls.Add(this.itemDescriptionLabel, 0, 3);
            this.optionsTable.Controls.Add(this.itemDescriptionComboBox, 1, 3);
            this.optionsTable.Controls.Add(this.trackCustomerCardChangesLabel, 0, 4);
            this.optionsTable.Controls.Add(this.trackCustomerCardChangesComboBox, 1, 4);
            this.optionsTable.Controls.Add(this.trackItemCardChangesLabel, 0, 5);
            this.optionsTable.Controls.Add(this.trackItemCardChangesComboBox, 1, 5);
            this.optionsTable.Controls.Add(this.useSeperateShippingProcessLabel, 0, 6);
            this.optionsTable.Controls.Add(this.useSeperateShippingProcessCheckEdit, 1, 6);
            this.optionsTable.Controls.Add(this.rollbacksEnabledLabel, 0, 7);
            this.optionsTable.Controls.Add(this.rollbacksEnabledCheckEdit, 1, 7);
            this.optionsTable.Controls.Add(this.multiRollbacksEnabledLabel, 0, 8);
            this.optionsTable.Controls.Add(this.multiRollbacksEnabledCheckEdit, 1, 8);
            this.optionsTable.Controls.Add(this.rollbackOptionsLabel, 0, 9);
            this.optionsTable.Controls.Add(this.rollbackOptionsTextBox, 1, 9);
            this.optionsTable.Controls.Add(this.enableEndingContractLabel, 0, 10);
            this.optionsTable.Controls.Add(this.enableEndingContractCheckEdit, 1, 10);
            this.optionsTable.Controls.Add(this.endingContractOptionsLabel, 0, 11);
            this.optionsTable.Controls.Add(this.endingContractOptionsTextBox, 1, 11);
            this.optionsTable.Controls.Add(this.enableCreateDefClosedPerInOpenPerLabel, 0, 12);
            this.optionsTable.Controls.Add(this.enableCreateDefClosedPerInOpenPerCheckEdit, 1, 12);
            this.optionsTable.Controls.Add(this.passwordToAllowDiscontinuedItemBillingLabel, 0, 13);
            this.optionsTable.Controls.Add(this.passwordToAllowDiscontinuedItemBillingTextBox, 1, 13);
            this.optionsTable.Controls.Add(this.passwordToAllowInactiveCustomerBillingLabel, 0, 14);
            this.optionsTable.Controls.Add(this.passwordToAllowInactiveCustomerBillingTextBox, 1, 14);
            this.optionsTable.Controls.Add(this.passwordToAllowCustomerOnHoldBillingLabel, 0, 15);
            this.optionsTable.Controls.Add(this.passwordToAllowCustomerOnHoldBillingTextBox, 1, 15);
            this.optionsTable.Dock = DockStyle.Fill;
            this.optionsTable.Name = "optionsTable";
            this.optionsTable.RowCount = 16;
            this.nextContractNumberLabel.Anchor = AnchorStyles.Left;
            this.nextContractNumberLabel.AutoSize = true;
            this.nextContractNumberLabel.Name = "nextContractNumberLabel";
            this.nextContractNumberLabel.Text = "Next Contract Number";
            this.nextContractNumberTextBox.Anchor = AnchorStyles.Left;
            this.nextContractNumberTextBox.Name = "nextContractNumberTextBox";
            this.nextContractNumberTextBox.Size = new Size(160, 20);
            this.processHoldIdLabel.Anchor = AnchorStyles.Left;
            this.processHoldIdLabel.AutoSize = true;
            this.processHoldIdLabel.Name = "processHoldIdLabel";
            this.processHoldIdLabel.Text = "Process Hold ID";
            this.processHoldIdTextBox.Anchor = AnchorStyles.Left;
            this.processHoldIdTextBox.Name = "processHoldIdTextBox";
            this.processHoldIdTextBox.Size = new Size(160, 20);
            this.processHoldIdTextBox.ButtonClick += new ButtonPressedEventHandler(this.processHoldIdTextBox_ButtonClick);
            this.billingCycleTypeLabel.Anchor = AnchorStyles.Left;
            this.billingCycleTypeLabel.AutoSize = true;
            this.billingCycleTypeLabel.Name = "billingCycleTypeLabel";
            this.billingCycleTypeLabel.Text = "Billing Cycle";
            this.billingCycleTypeComboBox.Anchor = AnchorStyles.Left;
            this.billingCycleTypeComboBox.Name = "billingCycleTypeComboBox";
            this.billingCycleTypeComboBox.Size = new Size(160, 20);
            this.billingCycleTypeComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.billingCycleTypeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.itemDescriptionLabel.Anchor = AnchorStyles.Left;
            this.itemDescriptionLabel.AutoSize = true;
            this.itemDescriptionLabel.Name = "itemDescriptionLabel";
            this.itemDescriptionLabel.Text = "Item Description";
            this.itemDescriptionComboBox.Anchor = AnchorStyles.Left;
            this.itemDescriptionComboBox.Name = "itemDescriptionComboBox";
            this.itemDescriptionComboBox.Size = new Size(160, 20);
            this.itemDescriptionComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.itemDescriptionComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.trackCustomerCardChangesLabel.Anchor = AnchorStyles.Left;
            this.trackCustomerCardChangesLabel.AutoSize = true;
            this.trackCustomerCardChangesLabel.Name = "trackCustomerCardChangesLabel";
            this.trackCustomerCardChangesLabel.Text = "Customer Card Changes";
            this.trackCustomerCardChangesComboBox.Anchor = AnchorStyles.Left;
            this.trackCustomerCardChangesComboBox.Name = "trackCustomerCardChangesComboBox";
            this.trackCustomerCardChangesComboBox.Size = new Size(160, 20);
            this.trackCustomerCardChangesComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.trackCustomerCardChangesComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.trackItemCardChangesLabel.Anchor = AnchorStyles.Left;
            this.trackItemCardChangesLabel.AutoSize = true;
            this.trackItemCardChangesLabel.Name = "trackItemCardChangesLabel";
            this.trackItemCardChangesLabel.Text = "Item Card Changes";
            this.trackItemCardChangesComboBox.Anchor = AnchorStyles.Left;
            this.trackItemCardChangesComboBox.Name = "trackItemCardChangesComboBox";
            this.trackItemCardChangesComboBox.Size = new Size(160, 20);
            this.trackItemCardChangesComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.trackItemCardChangesComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.useSeperateShippingProcessLabel.Anchor = AnchorStyles.Left;
            this.useSeperateShippingProcessLabel.AutoSize = true;
            this.useSeperateShippingProcessLabel.Name = "useSeperateShippingProcessLabel";
            this.useSeperateShippingProcessLabel.Text = "Use Separate Shipping Process";
            this.useSeperateShippingProcessCheckEdit.Anchor = AnchorStyles.Left;
            this.useSeperateShippingProcessCheckEdit.Name = "useSeperateShippingProcessCheckEdit";
            this.useSeperateShippingProcessCheckEdit.Properties.Caption = "";
            this.useSeperateShippingProcessCheckEdit.Size = new Size(20, 19);
            this.rollbacksEnabledLabel.Anchor = AnchorStyles.Left;
            this.rollbacksEnabledLabel.AutoSize = true;
            this.rollbacksEnabledLabel.Name = "rollbacksEnabledLabel";
            this.rollbacksEnabledLabel.Text = "Enable Rollbacks";
            this.rollbacksEnabledCheckEdit.Anchor = AnchorStyles.Left;
            this.rollbacksEnabledCheckEdit.Name = "rollbacksEnabledCheckEdit";
            this.rollbacksEnabledCheckEdit.Properties.Caption = "";
            this.rollbacksEnabledCheckEdit.Size = new Size(20, 19);
            this.multiRollbacksEnabledLabel.Anchor = AnchorStyles.Left;
            this.multiRollbacksEnabledLabel.AutoSize = true;
            this.multiRollbacksEnabledLabel.Name = "multiRollbacksEnabledLabel";
            this.multiRollbacksEnabledLabel.Text = "Allow Multiple Rollbacks";
            this.multiRollbacksEnabledCheckEdit.Anchor = AnchorStyles.Left;
            this.multiRollbacksEnabledCheckEdit.Name = "multiRollbacksEnabledCheckEdit";
            this.multiRollbacksEnabledCheckEdit.Properties.Caption = "";
            this.multiRollbacksEnabledCheckEdit.Size = new Size(20, 19);
            this.rollbackOptionsLabel.Anchor = AnchorStyles.Left;
            this.rollbackOptionsLabel.AutoSize = true;
            this.rollbackOptionsLabel.Name = "rollbackOptionsLabel";
            this.rollbackOptionsLabel.Text = "Rollback Options";
            this.rollbackOptionsTextBox.Anchor = AnchorStyles.Left;
            this.rollbackOptionsTextBox.Name = "rollbackOptionsTextBox";
            this.rollbackOptionsTextBox.Size = new Size(160, 20);
            this.enableEndingContractLabel.Anchor = AnchorStyles.Left;
            this.enableEndingContractLabel.AutoSize = true;
            this.enableEndingContractLabel.Name = "enableEndingContractLabel";
            this.enableEndingContractLabel.Text = "Enable Ending Contracts";
            this.enableEndingContractCheckEdit.Anchor = AnchorStyles.Left;
            this.enableEndingContractCheckEdit.Name = "enableEndingContractCheckEdit";
            this.enableEndingContractCheckEdit.Properties.Caption = "";
            this.enableEndingContractCheckEdit.Size = new Size(20, 19);
            this.endingContractOptionsLabel.Anchor = AnchorStyles.Left;
            this.endingContractOptionsLabel.AutoSize = true;
            this.endingContractOptionsLabel.Name = "endingContractOptionsLabel";
            this.endingContractOptionsLabel.Text = "Ending Contract Options";
            this.endingContractOptionsTextBox.Anchor = AnchorStyles.Left;
            this.endingContractOptionsTextBox.Name = "endingContractOptionsTextBox";
            this.endingContractOptionsTextBox.Size = new Size(160, 20);
            this.enableCreateDefClosedPerInOpenPerLabel.Anchor = AnchorStyles.Left;
            this.enableCreateDefClosedPerInOpenPerLabel.AutoSize = true;
            this.enableCreateDefClosedPerInOpenPerLabel.Name = "enableCreateDefClosedPerInOpenPerLabel";
            this.enableCreateDefClosedPerInOpenPerLabel.Text = "Closed Period Deferrals in Open Period";
            this.enableCreateDefClosedPerInOpenPerCheckEdit.Anchor = AnchorStyles.Left;
            this.enableCreateDefClosedPerInOpenPerCheckEdit.Name = "enableCreateDefClosedPerInOpenPerCheckEdit";
            this.enableCreateDefClosedPerInOpenPerCheckEdit.Properties.Caption = "";
            this.enableCreateDefClosedPerInOpenPerCheckEdit.Size = new Size(20, 19);
            this.passwordToAllowDiscontinuedItemBillingLabel.Anchor = AnchorStyles.Left;
            this.passwordToAllowDiscontinuedItemBillingLabel.AutoSize = true;
            this.passwordToAllowDiscontinuedItemBillingLabel.Name = "passwordToAllowDiscontinuedItemBillingLabel";
            this.passwordToAllowDiscontinuedItemBillingLabel.Text = "Password: Discontinued Items";
            this.passwordToAllowDiscontinuedItemBillingTextBox.Anchor = AnchorStyles.Left;
            this.passwordToAllowDiscontinuedItemBillingTextBox.Name = "passwordToAllowDiscontinuedItemBillingTextBox";
            this.passwordToAllowDiscontinuedItemBillingTextBox.Size = new Size(160, 20);
            this.passwordToAllowInactiveCustomerBillingLabel.Anchor = AnchorStyles.Left;
            this.passwordToAllowInactiveCustomerBillingLabel.AutoSize = true;
            this.passwordToAllowInactiveCustomerBillingLabel.Name = "passwordToAllowInactiveCustomerBillingLabel";
            this.passwordToAllowInactiveCustomerBillingLabel.Text = "Password: Inactive Customers";
            this.passwordToAllowInactiveCustomerBillingTextBox.Anchor = AnchorStyles.Left;
            this.passwordToAllowInactiveCustomerBillingTextBox.Name = "passwordToAllowInactiveCustomerBillingTextBox";
            this.passwordToAllowInactiveCustomerBillingTextBox.Size = new Size(160, 20);
            this.passwordToAllowCustomerOnHoldBillingLabel.Anchor = AnchorStyles.Left;
            this.passwordToAllowCustomerOnHoldBillingLabel.AutoSize = true;
            this.passwordToAllowCustomerOnHoldBillingLabel.Name = "passwordToAllowCustomerOnHoldBillingLabel";
            this.passwordToAllowCustomerOnHoldBillingLabel.Text = "Password: Customers on Hold";
            this.passwordToAllowCustomerOnHoldBillingTextBox.Anchor = AnchorStyles.Left;
            this.passwordToAllowCustomerOnHoldBillingTextBox.Name = "passwordToAllowCustomerOnHoldBillingTextBox";
            this.passwordToAllowCustomerOnHoldBillingTextBox.Size = new Size(160, 20);
            // 
            // roundingTabPage
            // 
            this.roundingTabPage.Controls.Add(this.roundingTable);
            this.roundingTabPage.Name = "roundingTabPage";
            this.roundingTabPage.Padding = new Padding(3);
            this.roundingTabPage.Text = "Rounding and Proration";
            this.roundingTabPage.UseVisualStyleBackColor = true;
            // 
            // roundingTable
            // 
            this.roundingTable.AutoScroll = true;
            this.roundingTable.ColumnCount = 2;
            this.roundingTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190F));
            this.roundingTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            this.roundingTable.Controls.Add(this.roundToLabel, 0, 0);
            this.roundingTable.Controls.Add(this.roundToComboBox, 1, 0);
            this.roundingTable.Controls.Add(this.roundHowLabel, 0, 1);
            this.roundingTable.Controls.Add(this.roundHowComboBox, 1, 1);
            this.roundingTable.Controls.Add(this.roundAmountLabel, 0, 2);
            this.roundingTable.Controls.Add(this.roundAmountCalcEdit, 1, 2);
            this.roundingTable.Controls.Add(this.prorateLabel, 0, 3);
            this.roundingTable.Controls.Add(this.prorateCheckEdit, 1, 3);
            this.roundingTable.Controls.Add(this.prorateToLabel, 0, 4);
            this.roundingTable.Controls.Add(this.prorateToComboBox, 1, 4);
            this.roundingTable.Controls.Add(this.prorateHowLabel, 0, 5);
            this.roundingTable.Controls.Add(this.prorateHowComboBox, 1, 5);
            this.roundingTable.Dock = DockStyle.Fill;
            this.roundingTable.Name = "roundingTable";
            this.roundingTable.RowCount = 6;
            this.roundToLabel.Anchor = AnchorStyles.Left;
            this.roundToLabel.AutoSize = true;
            this.roundToLabel.Name = "roundToLabel";
            this.roundToLabel.Text = "Round To";
            this.roundToComboBox.Anchor = AnchorStyles.Left;
            this.roundToComboBox.Name = "roundToComboBox";
            this.roundToComboBox.Size = new Size(160, 20);
            this.roundToComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.roundToComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.roundHowLabel.Anchor = AnchorStyles.Left;
            this.roundHowLabel.AutoSize = true;
            this.roundHowLabel.Name = "roundHowLabel";
            this.roundHowLabel.Text = "Round How";
            this.roundHowComboBox.Anchor = AnchorStyles.Left;
            this.roundHowComboBox.Name = "roundHowComboBox";
            this.roundHowComboBox.Size = new Size(160, 20);
            this.roundHowComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.roundHowComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.roundAmountLabel.Anchor = AnchorStyles.Left;
            this.roundAmountLabel.AutoSize = true;
            this.roundAmountLabel.Name = "roundAmountLabel";
            this.roundAmountLabel.Text = "Rounding Amount";
            this.roundAmountCalcEdit.Anchor = AnchorStyles.Left;
            this.roundAmountCalcEdit.Name = "roundAmountCalcEdit";
            this.roundAmountCalcEdit.Size = new Size(160, 20);
            this.prorateLabel.Anchor = AnchorStyles.Left;
            this.prorateLabel.AutoSize = true;
            this.prorateLabel.Name = "prorateLabel";
            this.prorateLabel.Text = "Prorate";
            this.prorateCheckEdit.Anchor = AnchorStyles.Left;
            this.prorateCheckEdit.Name = "prorateCheckEdit";
            this.prorateCheckEdit.Properties.Caption = "";
            this.prorateCheckEdit.Size = new Size(20, 19);
            this.prorateToLabel.Anchor = AnchorStyles.Left;
            this.prorateToLabel.AutoSize = true;
            this.prorateToLabel.Name = "prorateToLabel";
            this.prorateToLabel.Text = "Prorate To";
            this.prorateToComboBox.Anchor = AnchorStyles.Left;
            this.prorateToComboBox.Name = "prorateToComboBox";
            this.prorateToComboBox.Size = new Size(160, 20);
            this.prorateToComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.prorateToComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.prorateHowLabel.Anchor = AnchorStyles.Left;
            this.prorateHowLabel.AutoSize = true;
            this.prorateHowLabel.Name = "prorateHowLabel";
            this.prorateHowLabel.Text = "Prorate How";
            this.prorateHowComboBox.Anchor = AnchorStyles.Left;
            this.prorateHowComboBox.Name = "prorateHowComboBox";
            this.prorateHowComboBox.Size = new Size(160, 20);
            this.prorateHowComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.prorateHowComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // labelsTabPage
            // 
            this.labelsTabPage.Controls.Add(this.labelsTable);
            this.labelsTabPage.Name = "labelsTabPage";
            this.labelsTabPage.Padding = new Padding(3);
            this.labelsTabPage.Text = "User-Defined Labels";
            this.labelsTabPage.UseVisualStyleBackColor = true;
            // 
            // labelsTable
            // 
            this.labelsTable.AutoScroll = true;
            this.labelsTable.ColumnCount = 4;
            this.labelsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.labelsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            this.labelsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.labelsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            this.labelsTable.Controls.Add(this.userDefinedTextLabel1Label, 0, 0);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel1TextBox, 1, 0);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel2Label, 0, 1);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel2TextBox, 1, 1);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel3Label, 0, 2);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel3TextBox, 1, 2);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel4Label, 0, 3);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel4TextBox, 1, 3);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel1Label, 0, 4);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel1TextBox, 1, 4);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel2Label, 0, 5);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel2TextBox, 1, 5);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel3Label, 0, 6);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel3TextBox, 1, 6);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel4Label, 0, 7);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel4TextBox, 1, 7);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel1Label, 0, 8);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel1TextBox, 1, 8);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel2Label, 0, 9);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel2TextBox, 1, 9);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel3Label, 0, 10);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel3TextBox, 1, 10);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel4Label, 0, 11);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel4TextBox, 1, 11);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel1Label, 0, 12);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel1TextBox, 1, 12);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel2Label, 0, 13);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel2TextBox, 1, 13);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel3Label, 0, 14);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel3TextBox, 1, 14);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel4Label, 0, 15);
            this.labelsTable.Controls.Add(this.userDefinedCheckBoxLabel4TextBox, 1, 15);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel01Label, 2, 0);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel01TextBox, 3, 0);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel02Label, 2, 1);
            this.labelsTable.Controls.Add(this.userDefinedTextLabel02TextBox, 3, 1);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel01Label, 2, 2);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel01TextBox, 3, 2);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel02Label, 2, 3);
            this.labelsTable.Controls.Add(this.userDefinedDateLabel02TextBox, 3, 3);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel01Label, 2, 4);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel01TextBox, 3, 4);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel02Label, 2, 5);
            this.labelsTable.Controls.Add(this.userDefinedNumericLabel02TextBox, 3, 5);
            this.labelsTable.Controls.Add(this.userDefinedCBLabel01Label, 2, 6);
            this.labelsTable.Controls.Add(this.userDefinedCBLabel01TextBox, 3, 6);
            this.labelsTable.Controls.Add(this.userDefinedCBLabel02Label, 2, 7);
            this.labelsTable.Controls.Add(this.userDefinedCBLabel02TextBox, 3, 7);
            this.labelsTable.Dock = DockStyle.Fill;
            this.labelsTable.Name = "labelsTable";
            this.labelsTable.RowCount = 16;
            this.userDefinedTextLabel1Label.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel1Label.AutoSize = true;
            this.userDefinedTextLabel1Label.Name = "userDefinedTextLabel1Label";
            this.userDefinedTextLabel1Label.Text = "Contract Text 1";
            this.userDefinedTextLabel1TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel1TextBox.Name = "userDefinedTextLabel1TextBox";
            this.userDefinedTextLabel1TextBox.Size = new Size(160, 20);
            this.userDefinedTextLabel2Label.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel2Label.AutoSize = true;
            this.userDefinedTextLabel2Label.Name = "userDefinedTextLabel2Label";
            this.userDefinedTextLabel2Label.Text = "Contract Text 2";
            this.userDefinedTextLabel2TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel2TextBox.Name = "userDefinedTextLabel2TextBox";
            this.userDefinedTextLabel2TextBox.Size = new Size(160, 20);
            this.userDefinedTextLabel3Label.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel3Label.AutoSize = true;
            this.userDefinedTextLabel3Label.Name = "userDefinedTextLabel3Label";
            this.userDefinedTextLabel3Label.Text = "Contract Text 3";
            this.userDefinedTextLabel3TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel3TextBox.Name = "userDefinedTextLabel3TextBox";
            this.userDefinedTextLabel3TextBox.Size = new Size(160, 20);
            this.userDefinedTextLabel4Label.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel4Label.AutoSize = true;
            this.userDefinedTextLabel4Label.Name = "userDefinedTextLabel4Label";
            this.userDefinedTextLabel4Label.Text = "Contract Text 4";
            this.userDefinedTextLabel4TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel4TextBox.Name = "userDefinedTextLabel4TextBox";
            this.userDefinedTextLabel4TextBox.Size = new Size(160, 20);
            this.userDefinedDateLabel1Label.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel1Label.AutoSize = true;
            this.userDefinedDateLabel1Label.Name = "userDefinedDateLabel1Label";
            this.userDefinedDateLabel1Label.Text = "Contract Date 1";
            this.userDefinedDateLabel1TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel1TextBox.Name = "userDefinedDateLabel1TextBox";
            this.userDefinedDateLabel1TextBox.Size = new Size(160, 20);
            this.userDefinedDateLabel2Label.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel2Label.AutoSize = true;
            this.userDefinedDateLabel2Label.Name = "userDefinedDateLabel2Label";
            this.userDefinedDateLabel2Label.Text = "Contract Date 2";
            this.userDefinedDateLabel2TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel2TextBox.Name = "userDefinedDateLabel2TextBox";
            this.userDefinedDateLabel2TextBox.Size = new Size(160, 20);
            this.userDefinedDateLabel3Label.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel3Label.AutoSize = true;
            this.userDefinedDateLabel3Label.Name = "userDefinedDateLabel3Label";
            this.userDefinedDateLabel3Label.Text = "Contract Date 3";
            this.userDefinedDateLabel3TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel3TextBox.Name = "userDefinedDateLabel3TextBox";
            this.userDefinedDateLabel3TextBox.Size = new Size(160, 20);
            this.userDefinedDateLabel4Label.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel4Label.AutoSize = true;
            this.userDefinedDateLabel4Label.Name = "userDefinedDateLabel4Label";
            this.userDefinedDateLabel4Label.Text = "Contract Date 4";
            this.userDefinedDateLabel4TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel4TextBox.Name = "userDefinedDateLabel4TextBox";
            this.userDefinedDateLabel4TextBox.Size = new Size(160, 20);
            this.userDefinedNumericLabel1Label.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel1Label.AutoSize = true;
            this.userDefinedNumericLabel1Label.Name = "userDefinedNumericLabel1Label";
            this.userDefinedNumericLabel1Label.Text = "Contract Numeric 1";
            this.userDefinedNumericLabel1TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel1TextBox.Name = "userDefinedNumericLabel1TextBox";
            this.userDefinedNumericLabel1TextBox.Size = new Size(160, 20);
            this.userDefinedNumericLabel2Label.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel2Label.AutoSize = true;
            this.userDefinedNumericLabel2Label.Name = "userDefinedNumericLabel2Label";
            this.userDefinedNumericLabel2Label.Text = "Contract Numeric 2";
            this.userDefinedNumericLabel2TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel2TextBox.Name = "userDefinedNumericLabel2TextBox";
            this.userDefinedNumericLabel2TextBox.Size = new Size(160, 20);
            this.userDefinedNumericLabel3Label.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel3Label.AutoSize = true;
            this.userDefinedNumericLabel3Label.Name = "userDefinedNumericLabel3Label";
            this.userDefinedNumericLabel3Label.Text = "Contract Numeric 3";
            this.userDefinedNumericLabel3TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel3TextBox.Name = "userDefinedNumericLabel3TextBox";
            this.userDefinedNumericLabel3TextBox.Size = new Size(160, 20);
            this.userDefinedNumericLabel4Label.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel4Label.AutoSize = true;
            this.userDefinedNumericLabel4Label.Name = "userDefinedNumericLabel4Label";
            this.userDefinedNumericLabel4Label.Text = "Contract Numeric 4";
            this.userDefinedNumericLabel4TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel4TextBox.Name = "userDefinedNumericLabel4TextBox";
            this.userDefinedNumericLabel4TextBox.Size = new Size(160, 20);
            this.userDefinedCheckBoxLabel1Label.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel1Label.AutoSize = true;
            this.userDefinedCheckBoxLabel1Label.Name = "userDefinedCheckBoxLabel1Label";
            this.userDefinedCheckBoxLabel1Label.Text = "Contract Check Box 1";
            this.userDefinedCheckBoxLabel1TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel1TextBox.Name = "userDefinedCheckBoxLabel1TextBox";
            this.userDefinedCheckBoxLabel1TextBox.Size = new Size(160, 20);
            this.userDefinedCheckBoxLabel2Label.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel2Label.AutoSize = true;
            this.userDefinedCheckBoxLabel2Label.Name = "userDefinedCheckBoxLabel2Label";
            this.userDefinedCheckBoxLabel2Label.Text = "Contract Check Box 2";
            this.userDefinedCheckBoxLabel2TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel2TextBox.Name = "userDefinedCheckBoxLabel2TextBox";
            this.userDefinedCheckBoxLabel2TextBox.Size = new Size(160, 20);
            this.userDefinedCheckBoxLabel3Label.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel3Label.AutoSize = true;
            this.userDefinedCheckBoxLabel3Label.Name = "userDefinedCheckBoxLabel3Label";
            this.userDefinedCheckBoxLabel3Label.Text = "Contract Check Box 3";
            this.userDefinedCheckBoxLabel3TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel3TextBox.Name = "userDefinedCheckBoxLabel3TextBox";
            this.userDefinedCheckBoxLabel3TextBox.Size = new Size(160, 20);
            this.userDefinedCheckBoxLabel4Label.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel4Label.AutoSize = true;
            this.userDefinedCheckBoxLabel4Label.Name = "userDefinedCheckBoxLabel4Label";
            this.userDefinedCheckBoxLabel4Label.Text = "Contract Check Box 4";
            this.userDefinedCheckBoxLabel4TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedCheckBoxLabel4TextBox.Name = "userDefinedCheckBoxLabel4TextBox";
            this.userDefinedCheckBoxLabel4TextBox.Size = new Size(160, 20);
            this.userDefinedTextLabel01Label.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel01Label.AutoSize = true;
            this.userDefinedTextLabel01Label.Name = "userDefinedTextLabel01Label";
            this.userDefinedTextLabel01Label.Text = "Line Text 1";
            this.userDefinedTextLabel01TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel01TextBox.Name = "userDefinedTextLabel01TextBox";
            this.userDefinedTextLabel01TextBox.Size = new Size(150, 20);
            this.userDefinedTextLabel02Label.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel02Label.AutoSize = true;
            this.userDefinedTextLabel02Label.Name = "userDefinedTextLabel02Label";
            this.userDefinedTextLabel02Label.Text = "Line Text 2";
            this.userDefinedTextLabel02TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedTextLabel02TextBox.Name = "userDefinedTextLabel02TextBox";
            this.userDefinedTextLabel02TextBox.Size = new Size(150, 20);
            this.userDefinedDateLabel01Label.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel01Label.AutoSize = true;
            this.userDefinedDateLabel01Label.Name = "userDefinedDateLabel01Label";
            this.userDefinedDateLabel01Label.Text = "Line Date 1";
            this.userDefinedDateLabel01TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel01TextBox.Name = "userDefinedDateLabel01TextBox";
            this.userDefinedDateLabel01TextBox.Size = new Size(150, 20);
            this.userDefinedDateLabel02Label.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel02Label.AutoSize = true;
            this.userDefinedDateLabel02Label.Name = "userDefinedDateLabel02Label";
            this.userDefinedDateLabel02Label.Text = "Line Date 2";
            this.userDefinedDateLabel02TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedDateLabel02TextBox.Name = "userDefinedDateLabel02TextBox";
            this.userDefinedDateLabel02TextBox.Size = new Size(150, 20);
            this.userDefinedNumericLabel01Label.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel01Label.AutoSize = true;
            this.userDefinedNumericLabel01Label.Name = "userDefinedNumericLabel01Label";
            this.userDefinedNumericLabel01Label.Text = "Line Numeric 1";
            this.userDefinedNumericLabel01TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel01TextBox.Name = "userDefinedNumericLabel01TextBox";
            this.userDefinedNumericLabel01TextBox.Size = new Size(150, 20);
            this.userDefinedNumericLabel02Label.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel02Label.AutoSize = true;
            this.userDefinedNumericLabel02Label.Name = "userDefinedNumericLabel02Label";
            this.userDefinedNumericLabel02Label.Text = "Line Numeric 2";
            this.userDefinedNumericLabel02TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedNumericLabel02TextBox.Name = "userDefinedNumericLabel02TextBox";
            this.userDefinedNumericLabel02TextBox.Size = new Size(150, 20);
            this.userDefinedCBLabel01Label.Anchor = AnchorStyles.Left;
            this.userDefinedCBLabel01Label.AutoSize = true;
            this.userDefinedCBLabel01Label.Name = "userDefinedCBLabel01Label";
            this.userDefinedCBLabel01Label.Text = "Line Check Box 1";
            this.userDefinedCBLabel01TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedCBLabel01TextBox.Name = "userDefinedCBLabel01TextBox";
            this.userDefinedCBLabel01TextBox.Size = new Size(150, 20);
            this.userDefinedCBLabel02Label.Anchor = AnchorStyles.Left;
            this.userDefinedCBLabel02Label.AutoSize = true;
            this.userDefinedCBLabel02Label.Name = "userDefinedCBLabel02Label";
            this.userDefinedCBLabel02Label.Text = "Line Check Box 2";
            this.userDefinedCBLabel02TextBox.Anchor = AnchorStyles.Left;
            this.userDefinedCBLabel02TextBox.Name = "userDefinedCBLabel02TextBox";
            this.userDefinedCBLabel02TextBox.Size = new Size(150, 20);
            // 
            // RCBSetupOptionsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 500);
            this.Controls.Add(this.setupTabControl);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "RCBSetupOptionsForm";
            this.Text = "Subscription Billing Setup";
            this.LoadedInHostApplication += new System.EventHandler(this.RCBSetupOptionsForm_LoadedInHostApplication);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.optionsTable.ResumeLayout(false);
            this.optionsTable.PerformLayout();
            this.optionsTabPage.ResumeLayout(false);
            this.roundingTable.ResumeLayout(false);
            this.roundingTable.PerformLayout();
            this.roundingTabPage.ResumeLayout(false);
            this.labelsTable.ResumeLayout(false);
            this.labelsTable.PerformLayout();
            this.labelsTabPage.ResumeLayout(false);
            this.setupTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BarManager barManager;
        private Bar toolBar;
        private BarButtonItem saveButton;
        private BarButtonItem cancelButton;
        private BarDockControl barDockControlTop;
        private BindingSource optionsBindingSource;
        private ErrorProvider errorProvider;
        private TabControl setupTabControl;
        private TabPage optionsTabPage;
        private TableLayoutPanel optionsTable;
        private Label nextContractNumberLabel;
        private TextEdit nextContractNumberTextBox;
        private Label processHoldIdLabel;
        private ButtonEdit processHoldIdTextBox;
        private Label billingCycleTypeLabel;
        private ComboBoxEdit billingCycleTypeComboBox;
        private Label itemDescriptionLabel;
        private ComboBoxEdit itemDescriptionComboBox;
        private Label trackCustomerCardChangesLabel;
        private ComboBoxEdit trackCustomerCardChangesComboBox;
        private Label trackItemCardChangesLabel;
        private ComboBoxEdit trackItemCardChangesComboBox;
        private Label useSeperateShippingProcessLabel;
        private CheckEdit useSeperateShippingProcessCheckEdit;
        private Label rollbacksEnabledLabel;
        private CheckEdit rollbacksEnabledCheckEdit;
        private Label multiRollbacksEnabledLabel;
        private CheckEdit multiRollbacksEnabledCheckEdit;
        private Label rollbackOptionsLabel;
        private TextEdit rollbackOptionsTextBox;
        private Label enableEndingContractLabel;
        private CheckEdit enableEndingContractCheckEdit;
        private Label endingContractOptionsLabel;
        private TextEdit endingContractOptionsTextBox;
        private Label enableCreateDefClosedPerInOpenPerLabel;
        private CheckEdit enableCreateDefClosedPerInOpenPerCheckEdit;
        private Label passwordToAllowDiscontinuedItemBillingLabel;
        private TextEdit passwordToAllowDiscontinuedItemBillingTextBox;
        private Label passwordToAllowInactiveCustomerBillingLabel;
        private TextEdit passwordToAllowInactiveCustomerBillingTextBox;
        private Label passwordToAllowCustomerOnHoldBillingLabel;
        private TextEdit passwordToAllowCustomerOnHoldBillingTextBox;
        private TabPage roundingTabPage;
        private TableLayoutPanel roundingTable;
        private Label roundToLabel;
        private ComboBoxEdit roundToComboBox;
        private Label roundHowLabel;
        private ComboBoxEdit roundHowComboBox;
        private Label roundAmountLabel;
        private CalcEdit roundAmountCalcEdit;
        private Label prorateLabel;
        private CheckEdit prorateCheckEdit;
        private Label prorateToLabel;
        private ComboBoxEdit prorateToComboBox;
        private Label prorateHowLabel;
        private ComboBoxEdit prorateHowComboBox;
        private TabPage labelsTabPage;
        private TableLayoutPanel labelsTable;
        private Label userDefinedTextLabel1Label;
        private TextEdit userDefinedTextLabel1TextBox;
        private Label userDefinedTextLabel2Label;
        private TextEdit userDefinedTextLabel2TextBox;
        private Label userDefinedTextLabel3Label;
        private TextEdit userDefinedTextLabel3TextBox;
        private Label userDefinedTextLabel4Label;
        private TextEdit userDefinedTextLabel4TextBox;
        private Label userDefinedDateLabel1Label;
        private TextEdit userDefinedDateLabel1TextBox;
        private Label userDefinedDateLabel2Label;
        private TextEdit userDefinedDateLabel2TextBox;
        private Label userDefinedDateLabel3Label;
        private TextEdit userDefinedDateLabel3TextBox;
        private Label userDefinedDateLabel4Label;
        private TextEdit userDefinedDateLabel4TextBox;
        private Label userDefinedNumericLabel1Label;
        private TextEdit userDefinedNumericLabel1TextBox;
        private Label userDefinedNumericLabel2Label;
        private TextEdit userDefinedNumericLabel2TextBox;
        private Label userDefinedNumericLabel3Label;
        private TextEdit userDefinedNumericLabel3TextBox;
        private Label userDefinedNumericLabel4Label;
        private TextEdit userDefinedNumericLabel4TextBox;
        private Label userDefinedCheckBoxLabel1Label;
        private TextEdit userDefinedCheckBoxLabel1TextBox;
        private Label userDefinedCheckBoxLabel2Label;
        private TextEdit userDefinedCheckBoxLabel2TextBox;
        private Label userDefinedCheckBoxLabel3Label;
        private TextEdit userDefinedCheckBoxLabel3TextBox;
        private Label userDefinedCheckBoxLabel4Label;
        private TextEdit userDefinedCheckBoxLabel4TextBox;
        private Label userDefinedTextLabel01Label;
        private TextEdit userDefinedTextLabel01TextBox;
        private Label userDefinedTextLabel02Label;
        private TextEdit userDefinedTextLabel02TextBox;
        private Label userDefinedDateLabel01Label;
        private TextEdit userDefinedDateLabel01TextBox;
        private Label userDefinedDateLabel02Label;
        private TextEdit userDefinedDateLabel02TextBox;
        private Label userDefinedNumericLabel01Label;
        private TextEdit userDefinedNumericLabel01TextBox;
        private Label userDefinedNumericLabel02Label;
        private TextEdit userDefinedNumericLabel02TextBox;
        private Label userDefinedCBLabel01Label;
        private TextEdit userDefinedCBLabel01TextBox;
        private Label userDefinedCBLabel02Label;
        private TextEdit userDefinedCBLabel02TextBox;
    }
}
