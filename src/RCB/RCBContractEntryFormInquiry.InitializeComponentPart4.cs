using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace RCB
{
    partial class RCBContractEntryFormInquiry
    {
        private void InitializeComponentPart4()
        {
            var resources = new ComponentResourceManager(typeof(RCBContractEntryFormInquiry));
            var serializableAppearanceObject1 = new SerializableAppearanceObject();
            var serializableAppearanceObject2 = new SerializableAppearanceObject();
            var serializableAppearanceObject3 = new SerializableAppearanceObject();
            var serializableAppearanceObject4 = new SerializableAppearanceObject();
            var serializableAppearanceObject5 = new SerializableAppearanceObject();

            //
            // NextBarButton
            //
            nextBarButton.Hint = Messages.BarButtonNext;
            nextBarButton.Id = 7;
            nextBarButton.Name = "nextBarButton";
            nextBarButton.ItemClick += nextBarButton_ItemClick;

            //
            // LastBarButton
            //
            LastBarButton.Caption = "Last Contract";
            LastBarButton.Glyph = ((Image)(resources.GetObject("LastBarButton.Glyph")));
            LastBarButton.Hint = Messages.BarButtonLast;
            LastBarButton.Id = 21;
            LastBarButton.Name = "LastBarButton";
            LastBarButton.ItemClick += lastBarButton_ItemClick;

            //
            // ContractSortByBarEditItem
            //
            contractSortByBarEditItem.Caption = "SortBy";
            contractSortByBarEditItem.Edit = repositoryItemContractSortByComboBox;
            contractSortByBarEditItem.Id = 23;
            contractSortByBarEditItem.Name = "contractSortByBarEditItem";
            contractSortByBarEditItem.Width = 240;

            //
            // repositoryItemContractSortByComboBox
            //
            repositoryItemContractSortByComboBox.AutoHeight = false;
            repositoryItemContractSortByComboBox.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemContractSortByComboBox.Name = "repositoryItemContractSortByComboBox";
            repositoryItemContractSortByComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;

            //
            // Spacer
            //
            statusBarSpacer.AutoFillWidth = true;
            statusBarSpacer.CanOpenEdit = false;
            statusBarSpacer.Edit = statusBarSpacerEdit;
            statusBarSpacer.Id = 29;
            statusBarSpacer.Name = "statusBarSpacer";

            //
            // StatusBarSpacerEdit
            //
            statusBarSpacerEdit.AllowFocused = false;
            statusBarSpacerEdit.Appearance.Options.UseBackColor = true;
            statusBarSpacerEdit.AutoHeight = false;
            statusBarSpacerEdit.BorderStyle = BorderStyles.NoBorder;
            statusBarSpacerEdit.Name = "statusBarSpacerEdit";
            statusBarSpacerEdit.ReadOnly = true;

            //
            // ActivityStatusBarEditItem
            //
            ActivityStatusBarEditItem.CanOpenEdit = false;
            ActivityStatusBarEditItem.Edit = activityStatusRepositoryItemTextEdit;
            ActivityStatusBarEditItem.Id = 34;
            ActivityStatusBarEditItem.Name = "ActivityStatusBarEditItem";
            ActivityStatusBarEditItem.EditValueChanged += new EventHandler(rcbApi_DisableAutoPaymentIdZoom_Executed);

            //
            // activityStatusRepositoryItemTextEdit
            //
            activityStatusRepositoryItemTextEdit.AllowFocused = false;
            activityStatusRepositoryItemTextEdit.Appearance.Options.UseBackColor = true;
            activityStatusRepositoryItemTextEdit.AutoHeight = false;
            activityStatusRepositoryItemTextEdit.BorderStyle = BorderStyles.NoBorder;
            activityStatusRepositoryItemTextEdit.Name = "activityStatusRepositoryItemTextEdit";
            activityStatusRepositoryItemTextEdit.ReadOnly = true;

            //
            // noteButton
            //
            noteButton.Caption = "Note";
            noteButton.Glyph = Icons20x20.WindowNoteAbsent;
            noteButton.Hint = Messages.BarButtonNoteAbsent;
            noteButton.Id = 15;
            noteButton.Name = "noteButton";
            noteButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            //
            // helpButton
            //
            helpButton.Caption = "Help";
            helpButton.Glyph = Icons20x20.Help;
            helpButton.Hint = Messages.BarButtonHelp;
            helpButton.Id = 14;
            helpButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.F1);
            helpButton.Name = "helpButton";
            helpButton.ItemClick += helpButton_ItemClick;

            //
            // toolBar
            //
            toolBar.BarName = "rcbToolBar";
            toolBar.DockCol = 0;
            toolBar.DockRow = 0;
            toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            toolBar.LinksPersistInfo.AddRange(new[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, NewBarButtonItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, saveButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, clearButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, deleteButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, skipCycleButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, invoiceHistoryButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, copyButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(toolBarSpacer, true),
            new DevExpress.XtraBars.LinkPersistInfo(printButton) });
            toolBar.OptionsBar.AllowQuickCustomization = false;
            toolBar.OptionsBar.DisableClose = true;
            toolBar.OptionsBar.DisableCustomization = true;
            toolBar.OptionsBar.DrawDragBorder = false;
            toolBar.OptionsBar.UseWholeRow = true;
            toolBar.Text = "RCB Tool Bar";

            //
            // NewBarButtonItem
            //
            NewBarButtonItem.Caption = Messages.BarNewButton;
            NewBarButtonItem.Enabled = false;
            NewBarButtonItem.Glyph = Icons16x16.New;
            NewBarButtonItem.Hint = Messages.BarNewButtonTooltip;
            NewBarButtonItem.Id = 33;
            NewBarButtonItem.Name = "NewBarButtonItem";
            NewBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            NewBarButtonItem.ItemClick += NewBarButtonItem_ItemClick;

            //
            // SaveButtonItem
            //
            saveButton.Caption = Messages.BarSaveButton;
            saveButton.Enabled = false;
            saveButton.Glyph = ((Image)(resources.GetObject("saveButton.Glyph")));
            saveButton.Hint = Messages.BarSaveButtonTooltip;
            saveButton.Id = 1;
            saveButton.Name = "saveButton";
            saveButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            saveButton.ItemClick += saveButton_ItemClick;

            //
            // ClearButtonItem
            //
            clearButton.Caption = Messages.BarClearButton;
            clearButton.Glyph = ((Image)(resources.GetObject("clearButton.Glyph")));
            clearButton.Hint = Messages.BarClearButtonTooltip;
            clearButton.Id = 2;
            clearButton.Name = "clearButton";
            clearButton.ItemClick += clearButton_ItemClick;

            //
            // DeleteButtonItem
            //
            deleteButton.Caption = Messages.BarDeleteButton;
            deleteButton.Enabled = false;
            deleteButton.Glyph = ((Image)(resources.GetObject("deleteButton.Glyph")));
            deleteButton.Hint = Messages.BarDeleteButtonTooltip;
            deleteButton.Id = 3;
            deleteButton.Name = "deleteButton";
            deleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            deleteButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            deleteButton.ItemClick += deleteButton_ItemClick;

            //
            // SkipCycleButton
            //
            skipCycleButton.Caption = Messages.BarSkipCycleButton;
            skipCycleButton.Enabled = false;
            skipCycleButton.Glyph = Icons16x16.SkipCycle;
            skipCycleButton.Hint = Messages.BarSkipCycleButtonTooltip;
            skipCycleButton.Id = 18;
            skipCycleButton.Name = "skipCycleButton";
            skipCycleButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            skipCycleButton.ItemClick += skipCycleButton_ItemClick;

            //
            // InvoiceHistoryButton
            //
            invoiceHistoryButton.Caption = "Document History";
            invoiceHistoryButton.Glyph = Icons16x16.History;
            invoiceHistoryButton.Hint = "Subscription Billing Document Log";
            invoiceHistoryButton.Id = 25;
            invoiceHistoryButton.Name = "invoiceHistoryButton";
            invoiceHistoryButton.ItemClick += invoiceHistoryButton_ItemClick;

            //
            // copyButton
            //
            copyButton.Caption = Messages.BarCopyButton;
            copyButton.Glyph = Icons16x16.Copy;
            copyButton.Hint = Messages.BarCopyButtonToolTip;
            copyButton.Id = 32;
            copyButton.Name = "copyButton";
            copyButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            copyButton.ItemClick += copyButton_ItemClick;

            //
            // Spacer
            //
            toolBarSpacer.AutoFillWidth = true;
            toolBarSpacer.AutoHideEdit = false;
            toolBarSpacer.CanOpenEdit = false;
            toolBarSpacer.Edit = toolBarSpacerEdit;
            toolBarSpacer.Id = 31;
            toolBarSpacer.Name = "toolBarSpacer";

            //
            // ToolBarSpacerEdit
            //
            toolBarSpacerEdit.AllowFocused = false;
            toolBarSpacerEdit.Appearance.Options.UseBackColor = true;
            toolBarSpacerEdit.AutoHeight = false;
            toolBarSpacerEdit.BorderStyle = BorderStyles.NoBorder;
            toolBarSpacerEdit.Name = "toolBarSpacerEdit";
            toolBarSpacerEdit.ReadOnly = true;

            //
            // PrintButton
            //
            printButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            printButton.Caption = Messages.BarPrintButton;
            printButton.DropDownControl = printPopupMenu;
            printButton.Glyph = ((Image)(resources.GetObject("printButton.Glyph")));
            printButton.Hint = Messages.BarPrintButtonTooltip;
            printButton.Id = 4;
            printButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((Keys)(Keys.Control | Keys.P));
            printButton.Name = "printButton";
            printButton.Tag = "PrintDefault";
            printButton.ItemClick += printButton_ItemClick;

            //
            // printPopupMenu
            //
            printPopupMenu.LinksPersistInfo.AddRange(new[] {
            new DevExpress.XtraBars.LinkPersistInfo(contractReportBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(otherReportBarItem)});
            printPopupMenu.Manager = barManager;
            printPopupMenu.Name = "printPopupMenu";

            //
            // contractReportBarItem
            //
            contractReportBarItem.Caption = "&Contract";
            contractReportBarItem.Id = 27;
            contractReportBarItem.Name = "contractReportBarItem";
            contractReportBarItem.Tag = "PrintContractDocument";
            contractReportBarItem.ItemClick += contractReportBarItem_ItemClick;

            //
            // otherReportBarItem
            //
            otherReportBarItem.Caption = "Subscription Billing Reports...";
            otherReportBarItem.Id = 26;
            otherReportBarItem.Name = "otherReportBarItem";
            otherReportBarItem.Tag = "PrintContractReport";
            otherReportBarItem.ItemClick += otherReportBarItem_ItemClick;

            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(954, 32);

            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 502);
            barDockControlBottom.Size = new Size(954, 28);

            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 32);
            barDockControlLeft.Size = new Size(0, 470);

            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(954, 32);
            barDockControlRight.Size = new Size(0, 470);

            //
            // barButtonItem9
            //
            this.barButtonItem9.Caption = "RecordLast";
            this.barButtonItem9.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem9.Glyph")));
            this.barButtonItem9.Id = 8;
            this.barButtonItem9.Name = "barButtonItem9";

            //
            // barButtonItem10
            //
            this.barButtonItem10.Caption = "Previous";
            this.barButtonItem10.Id = 9;
            this.barButtonItem10.Name = "barButtonItem10";

            this.barButtonItem14.Caption = "Skip Cycle";
            this.barButtonItem14.Id = 16;
            this.barButtonItem14.Name = "barButtonItem14";

            this.barButtonItem15.Caption = "Invoice History";
            this.barButtonItem15.Id = 17;
            this.barButtonItem15.Name = "barButtonItem15";


            //
            // repositoryItemButtonEdit1
            //
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            //
            // repositoryItemButtonEdit3
            //
            this.repositoryItemButtonEdit3.AutoHeight = false;
            this.repositoryItemButtonEdit3.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.repositoryItemButtonEdit3.Name = "repositoryItemButtonEdit3";

            //
            // repositoryItemButtonEdit2
            //
            this.repositoryItemButtonEdit2.Buttons.AddRange(new EditorButton[]
            {new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter,
                              ((Image) (resources.GetObject("repositoryItemButtonEdit2.Buttons"))),
                              new KeyShortcut(Keys.Control | Keys.L), serializableAppearanceObject1, "", null, null, false)});
            this.repositoryItemButtonEdit2.ButtonsStyle = BorderStyles.Simple;
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";     


            // 
            // contractBindingSource
            // 
            this.contractBindingSource.AllowNew = false;
            // 
            // customerNameLabel
            // 
            this.customerNameLabel.AutoSize = true;
            this.customerNameLabel.Location = new System.Drawing.Point(304, 31);
            this.customerNameLabel.Name = "customerNameLabel";
            this.customerNameLabel.Size = new System.Drawing.Size(85, 13);
            this.customerNameLabel.TabIndex = 7;
            this.customerNameLabel.Text = "Customer Name:";
            // 
            // contractTabControl
            // 
            this.contractTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.contractTabControl.Controls.Add(this.generalTabPage);
            this.contractTabControl.Controls.Add(this.tabPage2);
            this.contractTabControl.Controls.Add(this.optionsTabPage);
            this.contractTabControl.Controls.Add(this.userDefinedTabPage);
            this.contractTabControl.Location = new System.Drawing.Point(0, 54);
            this.contractTabControl.Multiline = true;
            this.contractTabControl.Name = "contractTabControl";
            this.contractTabControl.SelectedIndex = 0;
            this.contractTabControl.Size = new System.Drawing.Size(954, 416);
            this.contractTabControl.TabIndex = 9;
            this.contractTabControl.Resize += new System.EventHandler(this.contractTabControl_Resize);
            //
            // generalTabPage
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.Controls.Add(this.glReferenceTextBox);
            this.generalTabPage.Controls.Add(this.GLReferenceLabel);
            this.generalTabPage.Controls.Add(this.currencyIdTextBox);
            this.generalTabPage.Controls.Add(this.CurrencyIdLinkLabel);
            this.generalTabPage.Controls.Add(this.groupBox4);
            this.generalTabPage.Controls.Add(this.contractSummaryGroupBox);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(946, 390);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            this.generalTabPage.Click += new System.EventHandler(this.generalTabPage_Click);
            // 
            // glReferenceTextBox
            // 
            this.glReferenceTextBox.Location = new System.Drawing.Point(106, 162);
            this.glReferenceTextBox.Name = "glReferenceTextBox";
            this.glReferenceTextBox.Size = new System.Drawing.Size(138, 20);
            this.glReferenceTextBox.TabIndex = 29;
            // 
            // GLReferenceLabel
            // 
            this.GLReferenceLabel.AutoSize = true;
            this.GLReferenceLabel.Location = new System.Drawing.Point(12, 165);
            this.GLReferenceLabel.Name = "GLReferenceLabel";
            this.GLReferenceLabel.Size = new System.Drawing.Size(74, 13);
            this.GLReferenceLabel.TabIndex = 0;
            this.GLReferenceLabel.Text = "GL Reference";
            // 
            // currencyIdTextBox
            // 
            this.currencyIdTextBox.Location = new System.Drawing.Point(106, 140);
            this.currencyIdTextBox.Name = "currencyIdTextBox";
            this.currencyIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.currencyIdTextBox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.currencyIdTextBox.Properties.MaxLength = 15;
            this.currencyIdTextBox.Size = new System.Drawing.Size(138, 20);
            this.currencyIdTextBox.TabIndex = 28;
            this.currencyIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.currencyIdTextBox_ButtonClick);
            this.currencyIdTextBox.Validating += new CancelEventHandler(this.currencyIdTextBox_Validating);
            // 
            // CurrencyIdLinkLabel
            // 
            this.CurrencyIdLinkLabel.Location = new System.Drawing.Point(12, 143);
            this.CurrencyIdLinkLabel.Name = "CurrencyIdLinkLabel";
            this.CurrencyIdLinkLabel.Size = new System.Drawing.Size(83, 18);
            this.CurrencyIdLinkLabel.TabIndex = 27;
            this.CurrencyIdLinkLabel.Text = "Currency ID:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.siteIdLinkLabel);
            this.groupBox4.Controls.Add(this.contractClassLinkLabel);
            this.groupBox4.Controls.Add(this.contractBillingStatusComboBox);
            this.groupBox4.Controls.Add(this.siteIdTextBox);
            this.groupBox4.Controls.Add(this.contractStatusLabel);
            this.groupBox4.Controls.Add(this.contractClassIdTextBox);
            this.groupBox4.Controls.Add(this.customerPoDateEdit);
            this.groupBox4.Controls.Add(this.customerPoNumberLabel);
            this.groupBox4.Controls.Add(this.customerPoDateLabel);
            this.groupBox4.Controls.Add(this.customerPoNumberTextBox);
            this.groupBox4.Location = new System.Drawing.Point(6, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(257, 128);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // siteIdLinkLabel
            // 
            this.siteIdLinkLabel.Location = new System.Drawing.Point(7, 57);
            this.siteIdLinkLabel.Name = "siteIdLinkLabel";
            this.siteIdLinkLabel.Size = new System.Drawing.Size(46, 18);
            this.siteIdLinkLabel.TabIndex = 25;
            this.siteIdLinkLabel.Text = "Site ID:";
            // 
            // contractClassLinkLabel
            // 
            this.contractClassLinkLabel.Location = new System.Drawing.Point(7, 34);
            this.contractClassLinkLabel.Name = "contractClassLinkLabel";
            this.contractClassLinkLabel.Size = new System.Drawing.Size(88, 18);
            this.contractClassLinkLabel.TabIndex = 25;
            this.contractClassLinkLabel.Text = "Contract Class:";
            //
            // contractBillingStatusComboBox
            // 
            this.contractBillingStatusComboBox.Location = new System.Drawing.Point(101, 10);
            this.contractBillingStatusComboBox.Name = "contractBillingStatusComboBox";
            this.contractBillingStatusComboBox.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            this.contractBillingStatusComboBox.Size = new System.Drawing.Size(138, 20);
            this.contractBillingStatusComboBox.TabIndex = 4;
            // 
            // siteIdTextBox
            // 
            this.siteIdTextBox.Location = new System.Drawing.Point(101, 54);
            this.siteIdTextBox.Name = "siteIdTextBox";
            this.siteIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.siteIdTextBox.Size = new System.Drawing.Size(138, 20);
            this.siteIdTextBox.TabIndex = 6;
            this.siteIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.siteIdTextBox_ButtonClick);
            // 
            // contractStatusLabel
            // 
            this.contractStatusLabel.AutoSize = true;
            this.contractStatusLabel.Location = new System.Drawing.Point(7, 13);
            this.contractStatusLabel.Name = "contractStatusLabel";
            this.contractStatusLabel.Size = new System.Drawing.Size(83, 13);
            this.contractStatusLabel.TabIndex = 3;
            this.contractStatusLabel.Text = "Contract Status:";
            // 
            // contractClassIdTextBox
            // 
            this.contractClassIdTextBox.Location = new System.Drawing.Point(101, 32);
            this.contractClassIdTextBox.Name = "contractClassIdTextBox";
            this.contractClassIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.contractClassIdTextBox.Size = new System.Drawing.Size(138, 20);
            this.contractClassIdTextBox.TabIndex = 5;
            this.contractClassIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.contractClassIdTextBox_ButtonClick);
            // 
            // customerPoDateEdit
            // 
            this.customerPoDateEdit.EditValue = null;
            this.customerPoDateEdit.Location = new System.Drawing.Point(101, 98);
            this.customerPoDateEdit.Name = "customerPoDateEdit";
            this.customerPoDateEdit.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.customerPoDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new[] { new EditorButton() });
            this.customerPoDateEdit.Size = new System.Drawing.Size(138, 20);
            this.customerPoDateEdit.TabIndex = 8;
            // 
            // customerPoNumberLabel
            // 
            this.customerPoNumberLabel.AutoSize = true;
            this.customerPoNumberLabel.Location = new System.Drawing.Point(7, 79);
            this.customerPoNumberLabel.Name = "customerPoNumberLabel";
            this.customerPoNumberLabel.Size = new System.Drawing.Size(65, 13);
            this.customerPoNumberLabel.TabIndex = 7;
            this.customerPoNumberLabel.Text = "PO Number:";
            // 
            // customerPoDateLabel
            // 
            this.customerPoDateLabel.AutoSize = true;
            this.customerPoDateLabel.Location = new System.Drawing.Point(7, 101);
            this.customerPoDateLabel.Name = "customerPoDateLabel";
            this.customerPoDateLabel.Size = new System.Drawing.Size(51, 13);
            this.customerPoDateLabel.TabIndex = 8;
            this.customerPoDateLabel.Text = "PO Date:";
            // 
            // customerPoNumberTextBox
            // 
            this.customerPoNumberTextBox.Location = new System.Drawing.Point(101, 76);
            this.customerPoNumberTextBox.Name = "customerPoNumberTextBox";
            this.customerPoNumberTextBox.Size = new System.Drawing.Size(138, 20);
            this.customerPoNumberTextBox.TabIndex = 7;
            // 
            // contractSummaryGroupBox
            // 
            this.contractSummaryGroupBox.Controls.Add(this.continuousBillingCheckEdit);
            this.contractSummaryGroupBox.Controls.Add(this.billingFrequencyComboBox);
            this.contractSummaryGroupBox.Controls.Add(this.endBillingDateEdit);
            this.contractSummaryGroupBox.Controls.Add(this.lastBillingDateEdit);
            this.contractSummaryGroupBox.Controls.Add(this.nextBillingDateEdit);
            this.contractSummaryGroupBox.Controls.Add(this.startBillingDateEdit);
            this.contractSummaryGroupBox.Controls.Add(this.lastBillingDateLabel);
            this.contractSummaryGroupBox.Controls.Add(this.endBillingDateLabel);
            this.contractSummaryGroupBox.Controls.Add(this.startBillingDateLabel);
            this.contractSummaryGroupBox.Controls.Add(this.nextBillingDateLabel);
            this.contractSummaryGroupBox.Controls.Add(this.billingFrequenceLabel);
            this.contractSummaryGroupBox.Location = new System.Drawing.Point(281, 6);
            this.contractSummaryGroupBox.Name = "contractSummaryGroupBox";
            this.contractSummaryGroupBox.Size = new System.Drawing.Size(214, 150);
            this.contractSummaryGroupBox.TabIndex = 16;
            this.contractSummaryGroupBox.TabStop = false;
            this.contractSummaryGroupBox.Text = "Contract Summary";
            // 
            // continuousBillingCheckEdit
            // 
            this.continuousBillingCheckEdit.Location = new System.Drawing.Point(9, 126);
            this.continuousBillingCheckEdit.Name = "continuousBillingCheckEdit";
            this.continuousBillingCheckEdit.Properties.Caption = "Continuous Billing";
            this.continuousBillingCheckEdit.Size = new System.Drawing.Size(190, 18);
            this.continuousBillingCheckEdit.TabIndex = 14;
            this.continuousBillingCheckEdit.TabStop = false;
            // 
            // billingFrequencyComboBox
            // 
            this.billingFrequencyComboBox.Location = new System.Drawing.Point(99, 102);
            this.billingFrequencyComboBox.Name = "billingFrequencyComboBox";
            this.billingFrequencyComboBox.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.billingFrequencyComboBox.Properties.Appearance.Options.UseBackColor = true;
            this.billingFrequencyComboBox.Size = new System.Drawing.Size(100, 20);
            this.billingFrequencyComboBox.TabIndex = 13;
            this.billingFrequencyComboBox.TabStop = false;
            // 
            // endBillingDateEdit
            // 
            this.endBillingDateEdit.EditValue = null;
            this.endBillingDateEdit.Location = new System.Drawing.Point(99, 39);
            this.endBillingDateEdit.Name = "endBillingDateEdit";
            this.endBillingDateEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.endBillingDateEdit.Properties.Appearance.Options.UseBackColor = true;
            this.endBillingDateEdit.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, false, false, ImageLocation.MiddleCenter, null, new KeyShortcut((Keys)(Keys.None)), serializableAppearanceObject2, "", null, null, false) });
            this.endBillingDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new[] { new EditorButton() });
            this.endBillingDateEdit.Size = new System.Drawing.Size(100, 20);
            this.endBillingDateEdit.TabIndex = 10;
            this.endBillingDateEdit.TabStop = false;
            // 
            // lastBillingDateEdit
            // 
            this.lastBillingDateEdit.EditValue = null;
            this.lastBillingDateEdit.Location = new System.Drawing.Point(99, 81);
            this.lastBillingDateEdit.Name = "lastBillingDateEdit";
            this.lastBillingDateEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lastBillingDateEdit.Properties.Appearance.Options.UseBackColor = true;
            this.lastBillingDateEdit.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, false, false, ImageLocation.MiddleCenter, null, new KeyShortcut((Keys)(Keys.None)), serializableAppearanceObject3, "", null, null, false) });
            this.lastBillingDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new[] { new EditorButton() });
            this.lastBillingDateEdit.Size = new System.Drawing.Size(100, 20);
            this.lastBillingDateEdit.TabIndex = 12;
            this.lastBillingDateEdit.TabStop = false;
            // 
            // nextBillingDateEdit
            // 
            this.nextBillingDateEdit.EditValue = null;
            this.nextBillingDateEdit.Location = new System.Drawing.Point(99, 60);
            this.nextBillingDateEdit.Name = "nextBillingDateEdit";
            this.nextBillingDateEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.nextBillingDateEdit.Properties.Appearance.Options.UseBackColor = true;
            this.nextBillingDateEdit.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, false, false, ImageLocation.MiddleCenter, null, new KeyShortcut((Keys)(Keys.None)), serializableAppearanceObject4, "", null, null, false) });
            this.nextBillingDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new[] { new EditorButton() });
            this.nextBillingDateEdit.Size = new System.Drawing.Size(100, 20);
            this.nextBillingDateEdit.TabIndex = 11;
            this.nextBillingDateEdit.TabStop = false;
            // 
            // startBillingDateEdit
            // 
            this.startBillingDateEdit.EditValue = null;
            this.startBillingDateEdit.Location = new System.Drawing.Point(99, 18);
            this.startBillingDateEdit.Name = "startBillingDateEdit";
            this.startBillingDateEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.startBillingDateEdit.Properties.Appearance.Options.UseBackColor = true;
            this.startBillingDateEdit.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, false, false, ImageLocation.MiddleCenter, null, new KeyShortcut((Keys)(Keys.None)), serializableAppearanceObject5, "", null, null, false) });
            this.startBillingDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new[] { new EditorButton() });
            this.startBillingDateEdit.Size = new System.Drawing.Size(100, 20);
            this.startBillingDateEdit.TabIndex = 9;
            this.startBillingDateEdit.TabStop = false;
            // 
            // lastBillingDateLabel
            // 
            this.lastBillingDateLabel.AutoSize = true;
            this.lastBillingDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastBillingDateLabel.Enabled = false;
            this.lastBillingDateLabel.Location = new System.Drawing.Point(6, 85);
            this.lastBillingDateLabel.Name = "lastBillingDateLabel";
            this.lastBillingDateLabel.Size = new System.Drawing.Size(84, 13);
            this.lastBillingDateLabel.TabIndex = 9;
            this.lastBillingDateLabel.Text = "Last Date Billed:";
            // 
            // endBillingDateLabel
            // 
            this.endBillingDateLabel.AutoSize = true;
            this.endBillingDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.endBillingDateLabel.Enabled = false;
            this.endBillingDateLabel.Location = new System.Drawing.Point(6, 42);
            this.endBillingDateLabel.Name = "endBillingDateLabel";
            this.endBillingDateLabel.Size = new System.Drawing.Size(55, 13);
            this.endBillingDateLabel.TabIndex = 3;
            this.endBillingDateLabel.Text = "End Date:";
            // 
            // startBillingDateLabel
            // 
            this.startBillingDateLabel.AutoSize = true;
            this.startBillingDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.startBillingDateLabel.Enabled = false;
            this.startBillingDateLabel.Location = new System.Drawing.Point(6, 21);
            this.startBillingDateLabel.Name = "startBillingDateLabel";
            this.startBillingDateLabel.Size = new System.Drawing.Size(58, 13);
            this.startBillingDateLabel.TabIndex = 2;
            this.startBillingDateLabel.Text = "Start Date:";
            // 
            // nextBillingDateLabel
            //
            this.nextBillingDateLabel.AutoSize = true;
            this.nextBillingDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.nextBillingDateLabel.Enabled = false;
            this.nextBillingDateLabel.Location = new System.Drawing.Point(6, 63);
            this.nextBillingDateLabel.Name = "nextBillingDateLabel";
            this.nextBillingDateLabel.Size = new System.Drawing.Size(86, 13);
            this.nextBillingDateLabel.TabIndex = 1;
            this.nextBillingDateLabel.Text = "Next Date to Bill:";
            // 
            // billingFrequenceLabel
            // 
            this.billingFrequenceLabel.AutoSize = true;
            this.billingFrequenceLabel.BackColor = System.Drawing.Color.Transparent;
            this.billingFrequenceLabel.Enabled = false;
            this.billingFrequenceLabel.Location = new System.Drawing.Point(6, 107);
            this.billingFrequenceLabel.Name = "billingFrequenceLabel";
            this.billingFrequenceLabel.Size = new System.Drawing.Size(60, 13);
            this.billingFrequenceLabel.TabIndex = 0;
            this.billingFrequenceLabel.Text = "Frequency:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.CommentLineFlag);
            this.tabPage2.Controls.Add(this.lineGrid);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(946, 390);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Line Items";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // CommentLineFlag
            // 
            this.CommentLineFlag.Enabled = false;
            this.CommentLineFlag.Location = new System.Drawing.Point(545, 39);
            this.CommentLineFlag.Name = "CommentLineFlag";
            this.CommentLineFlag.Properties.Caption = "";
            this.CommentLineFlag.Size = new System.Drawing.Size(16, 18);
            this.CommentLineFlag.TabIndex = 1;
            this.CommentLineFlag.TabStop = false;
            this.CommentLineFlag.Visible = false;
            //
            // optionsTabPage
            this.optionsTabPage.Controls.Add(this.commentIdTextBox);
            this.optionsTabPage.Controls.Add(this.salesTerritoryIdLinkLabel);
            this.optionsTabPage.Controls.Add(this.salespersonIdLinkLabel);
            this.optionsTabPage.Controls.Add(this.shipToAddressIdlinkLabel);
            this.optionsTabPage.Controls.Add(this.billToAddressIdLinkLabel);
            this.optionsTabPage.Controls.Add(this.commentIdLinkLabel);
            this.optionsTabPage.Controls.Add(this.deferralProfileGroupIdlinkLabel);
            this.optionsTabPage.Controls.Add(this.paymentTermsIdLinkLabel);
            this.optionsTabPage.Controls.Add(this.paymentProcessingGroupBox);
            this.optionsTabPage.Controls.Add(this.salesTerritoryTextBox);
            this.optionsTabPage.Controls.Add(this.salespersonIdTextBox);
            this.optionsTabPage.Controls.Add(this.shipToAddressCodeTextBox);
            this.optionsTabPage.Controls.Add(this.billToAddressCodeTextBox);
            this.optionsTabPage.Controls.Add(this.deferralProfileGroupIdTextBox);
            this.optionsTabPage.Controls.Add(this.paymentTermsIdTextBox);
            this.optionsTabPage.Controls.Add(this.footerAmountsGroupBox);
            this.optionsTabPage.Controls.Add(this.arGroupBox);
            this.optionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.optionsTabPage.Size = new System.Drawing.Size(946, 390);
            this.optionsTabPage.TabIndex = 2;
            this.optionsTabPage.Text = "Options";
            this.optionsTabPage.UseVisualStyleBackColor = true;
            // 
            // commentIdTextBox
            // 
            this.commentIdTextBox.Location = new System.Drawing.Point(143, 27);
            this.commentIdTextBox.Name = "commentIdTextBox";
            this.commentIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.commentIdTextBox.Properties.MaxLength = 15;
            this.commentIdTextBox.Size = new System.Drawing.Size(140, 20);
            this.commentIdTextBox.TabIndex = 1;
            this.commentIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.commentIdTextBox_ButtonClick);
            this.commentIdTextBox.EditValueChanged += new EventHandler(this.commentIdTextBox_EditValueChanged);
            // 
            // salesTerritoryIdLinkLabel
            // 
            this.salesTerritoryIdLinkLabel.Location = new System.Drawing.Point(391, 74);
            this.salesTerritoryIdLinkLabel.Name = "salesTerritoryIdLinkLabel";
            this.salesTerritoryIdLinkLabel.Size = new System.Drawing.Size(90, 18);
            this.salesTerritoryIdLinkLabel.TabIndex = 59;
            this.salesTerritoryIdLinkLabel.Text = "Sales Territory:";
            // 
            // salespersonIdLinkLabel
            // 
            this.salespersonIdLinkLabel.Location = new System.Drawing.Point(391, 52);
            this.salespersonIdLinkLabel.Name = "salespersonIdLinkLabel";
            this.salespersonIdLinkLabel.Size = new System.Drawing.Size(88, 18);
            this.salespersonIdLinkLabel.TabIndex = 58;
            this.salespersonIdLinkLabel.Text = "Salesperson ID:";
            // 
            // shipToAddressIdlinkLabel
            // 
            this.shipToAddressIdlinkLabel.Location = new System.Drawing.Point(391, 31);
            this.shipToAddressIdlinkLabel.Name = "shipToAddressIdlinkLabel";
            this.shipToAddressIdlinkLabel.Size = new System.Drawing.Size(99, 18);
            this.shipToAddressIdlinkLabel.TabIndex = 57;
            this.shipToAddressIdlinkLabel.Text = "Ship To Address:";
            // 
            // billToAddressIdLinkLabel
            // 
            this.billToAddressIdLinkLabel.Location = new System.Drawing.Point(391, 10);
            this.billToAddressIdLinkLabel.Name = "billToAddressIdLinkLabel";
            this.billToAddressIdLinkLabel.Size = new System.Drawing.Size(92, 18);
            this.billToAddressIdLinkLabel.TabIndex = 56;
            this.billToAddressIdLinkLabel.Text = "Bill To Address:";
            // 
            // commentIdLinkLabel
            // 
            this.commentIdLinkLabel.Location = new System.Drawing.Point(17, 31);
            this.commentIdLinkLabel.Name = "commentIdLinkLabel";
            this.commentIdLinkLabel.Size = new System.Drawing.Size(127, 18);
            this.commentIdLinkLabel.TabIndex = 53;
            this.commentIdLinkLabel.Text = "Comment ID:";
            // 
            // deferralProfileGroupIdlinkLabel
            // 
            this.deferralProfileGroupIdlinkLabel.Location = new System.Drawing.Point(17, 52);
            this.deferralProfileGroupIdlinkLabel.Name = "deferralProfileGroupIdlinkLabel";
            this.deferralProfileGroupIdlinkLabel.Size = new System.Drawing.Size(120, 18);
            this.deferralProfileGroupIdlinkLabel.TabIndex = 55;
            this.deferralProfileGroupIdlinkLabel.Text = "Deferral Profile Group:";
            // 
            // paymentTermsIdLinkLabel
            // 
            this.paymentTermsIdLinkLabel.Location = new System.Drawing.Point(17, 10);
            this.paymentTermsIdLinkLabel.Name = "paymentTermsIdLinkLabel";
            this.paymentTermsIdLinkLabel.Size = new System.Drawing.Size(111, 18);
            this.paymentTermsIdLinkLabel.TabIndex = 54;
            this.paymentTermsIdLinkLabel.Text = "Payment Terms:";
            // 
            // paymentProcessingGroupBox
            // 
            this.paymentProcessingGroupBox.Controls.Add(this.autoPayment3rdPartyLabel);
            this.paymentProcessingGroupBox.Controls.Add(this.autoPaymentTypeComboBox);
            this.paymentProcessingGroupBox.Controls.Add(this.autoPaymentTypeLabel);
            this.paymentProcessingGroupBox.Controls.Add(this.autoPayment3rdPartyTextBox);
            this.paymentProcessingGroupBox.Location = new System.Drawing.Point(6, 74);
            this.paymentProcessingGroupBox.Name = "paymentProcessingGroupBox";
            this.paymentProcessingGroupBox.Size = new System.Drawing.Size(340, 60);
            this.paymentProcessingGroupBox.TabIndex = 3;
            this.paymentProcessingGroupBox.TabStop = false;
            this.paymentProcessingGroupBox.Text = "Payment Processing";
            // 
            // autoPayment3rdPartyLabel
            // 
            this.autoPayment3rdPartyLabel.AutoSize = true;
            this.autoPayment3rdPartyLabel.Location = new System.Drawing.Point(6, 36);
            this.autoPayment3rdPartyLabel.Name = "autoPayment3rdPartyLabel";
            this.autoPayment3rdPartyLabel.Size = new System.Drawing.Size(90, 13);
            this.autoPayment3rdPartyLabel.TabIndex = 60;
            this.autoPayment3rdPartyLabel.Text = "Auto Payment ID:";
            this.autoPayment3rdPartyLabel.Click += new EventHandler(this.autoPayment3rdPartyLabel_Click);
            // 
            // autoPaymentTypeComboBox
            // 
            this.autoPaymentTypeComboBox.Location = new System.Drawing.Point(121, 12);
            this.autoPaymentTypeComboBox.Name = "autoPaymentTypeComboBox";
            this.autoPaymentTypeComboBox.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            this.autoPaymentTypeComboBox.Properties.EditValueChanged += new EventHandler(this.autoPaymentTypeComboBox_Properties_EditValueChanged);
            this.autoPaymentTypeComboBox.Size = new System.Drawing.Size(140, 20);
            this.autoPaymentTypeComboBox.TabIndex = 0;
            // 
            // autoPaymentTypeLabel
            // 
            this.autoPaymentTypeLabel.AutoSize = true;
            this.autoPaymentTypeLabel.Location = new System.Drawing.Point(6, 15);
            this.autoPaymentTypeLabel.Name = "autoPaymentTypeLabel";
            this.autoPaymentTypeLabel.Size = new System.Drawing.Size(103, 13);
            this.autoPaymentTypeLabel.TabIndex = 53;
            this.autoPaymentTypeLabel.Text = "Auto Payment Type:";
            // 
            // autoPayment3rdPartyTextBox
            // 
            this.autoPayment3rdPartyTextBox.Location = new System.Drawing.Point(121, 33);
            this.autoPayment3rdPartyTextBox.Name = "autoPayment3rdPartyTextBox";
            this.autoPayment3rdPartyTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.autoPayment3rdPartyTextBox.Properties.MaxLength = 16;
            this.autoPayment3rdPartyTextBox.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.autoPayment3rdPartyTextBox_Properties_ButtonClick);
            this.autoPayment3rdPartyTextBox.Size = new System.Drawing.Size(190, 20);
            this.autoPayment3rdPartyTextBox.TabIndex = 1;
            this.autoPayment3rdPartyTextBox.TabStop = false;
            this.autoPayment3rdPartyTextBox.Validating += new CancelEventHandler(this.autoPayment3rdPartyTextBox_Validating);
            this.autoPayment3rdPartyTextBox.Validated += new EventHandler(this.autoPayment3rdPartyTextBox_Validated);
            // 
            // salesTerritoryTextBox
            // 
            this.salesTerritoryTextBox.Location = new System.Drawing.Point(496, 70);
            this.salesTerritoryTextBox.Name = "salesTerritoryTextBox";
            this.salesTerritoryTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.salesTerritoryTextBox.Properties.MaxLength = 15;
            this.salesTerritoryTextBox.Size = new System.Drawing.Size(121, 20);
            this.salesTerritoryTextBox.TabIndex = 7;
            this.salesTerritoryTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.salesTerritoryTextBox_ButtonClick);
            this.salesTerritoryTextBox.Validated += new System.EventHandler(this.salesTerritoryTextBox_Validated);
            // 
            // salespersonIdTextBox
            // 
            this.salespersonIdTextBox.Location = new System.Drawing.Point(496, 49);
            this.salespersonIdTextBox.Name = "salespersonIdTextBox";
            this.salespersonIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.salespersonIdTextBox.Properties.MaxLength = 15;
            this.salespersonIdTextBox.Size = new System.Drawing.Size(121, 20);
            this.salespersonIdTextBox.TabIndex = 6;
            this.salespersonIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.salespersonIdTextBox_ButtonClick);
            this.salespersonIdTextBox.EditValueChanged += new EventHandler(this.salespersonIdTextBox_EditValueChanged);
            this.salespersonIdTextBox.Validated += new System.EventHandler(this.salespersonIdTextBox_Validated);
            // 
            // shipToAddressCodeTextBox
            // 
            this.shipToAddressCodeTextBox.Location = new System.Drawing.Point(496, 28);
            this.shipToAddressCodeTextBox.Name = "shipToAddressCodeTextBox";
            this.shipToAddressCodeTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.shipToAddressCodeTextBox.Properties.MaxLength = 15;
            this.shipToAddressCodeTextBox.Size = new System.Drawing.Size(121, 20);
            this.shipToAddressCodeTextBox.TabIndex = 5;
            this.shipToAddressCodeTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.shipToAddressCodeTextBox_ButtonClick);
            // 
            // billToAddressCodeTextBox
            // 
            this.billToAddressCodeTextBox.Location = new System.Drawing.Point(496, 7);
            this.billToAddressCodeTextBox.Name = "billToAddressCodeTextBox";
            this.billToAddressCodeTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.billToAddressCodeTextBox.Properties.MaxLength = 15;
            this.billToAddressCodeTextBox.Size = new System.Drawing.Size(121, 20);
            this.billToAddressCodeTextBox.TabIndex = 4;
            this.billToAddressCodeTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.billToAddressCodeTextBox_ButtonClick);
            // 
            // deferralProfileGroupIdTextBox
            // 
            this.deferralProfileGroupIdTextBox.Location = new System.Drawing.Point(143, 49);
            this.deferralProfileGroupIdTextBox.Name = "deferralProfileGroupIdTextBox";
            this.deferralProfileGroupIdTextBox.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.deferralProfileGroupIdTextBox.Properties.Appearance.Options.UseBackColor = true;
            this.deferralProfileGroupIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.deferralProfileGroupIdTextBox.Properties.MaxLength = 20;
            this.deferralProfileGroupIdTextBox.Size = new System.Drawing.Size(120, 20);
            this.deferralProfileGroupIdTextBox.TabIndex = 2;
            this.deferralProfileGroupIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.deferralProfileGroupIdTextBox_ButtonClick);
            // 
            // paymentTermsIdTextBox
            // 
            this.paymentTermsIdTextBox.Location = new System.Drawing.Point(143, 6);
            this.paymentTermsIdTextBox.Name = "paymentTermsIdTextBox";
            this.paymentTermsIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.paymentTermsIdTextBox.Properties.MaxLength = 20;
            this.paymentTermsIdTextBox.Size = new System.Drawing.Size(120, 20);
        }
    }
}
