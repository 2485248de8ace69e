/*
 * Configures the contract line grid: registers its cell editors and views, builds three detail
 * views whose columns bind by FieldName to editors and handlers, and styles the main view.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using LannoTro.GPFramework;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Repository;

namespace RCB
{
    partial class RCBContractEntryForm
    {
        #region InitializeComponentPart2
        /// <summary>
        /// Columns appear in VisibleIndex order, not in the order AddRange adds them.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.lineGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.itemNumberRepositoryButtonEdit,
            this.markdownAmountRepositoryButtonEdit,
            this.billingFrequencyRepositoryComboBox,
            this.billingStartDateRepositoryDateEdit,
            this.billingEndDateRepositoryDate,
            this.lastBilledDateRepositoryDate,
            this.nextBilledDateRepositoryDate,
            this.billingDayRepositoryBillingDayComboBox,
            this.unitOfMeasureRepositoryButtonEdit,
            this.commentIdRepositoryButtonEdit,
            this.priceLevelRepositoryButtonEdit,
            this.unitPriceRepositoryTextEdit,
            this.unitCostRepositoryTextEdit,
            this.extendedPriceRepositoryTextEdit,
            this.itemQuantityRepositoryTextEdit,
            this.NumberOfTimesBilledRepositoryTextEdit,
            this.itemDescriptionRepositoryTextEdit,
            this.userDefinedFrequencyDaysRepositoryTextEdit,
            this.deferRevenueRepositoryCheckEdit,
            this.inactiveRepositoryCheckEdit,
            this.deferredRevenueMethodRepositoryComboBox,
            this.billingRecognitionAccountRepositoryButtonEdit,
            this.deferralAccountRepositoryButtonEdit,
            this.serviceDateRepositoryDateEdit,
            this.quantityRecognizedRepositoryTextEdit,
            this.deferralDocumentNumberRepositoryTextEdit,
            this.prorateRepositoryCheckEdit,
            this.ItemClassGroupParentRepositoryCheckEdit,
            this.userDefinedText1RepositoryTextEdit,
            this.userDefinedText2RepositoryTextEdit,
            this.userDefinedDate1RepositoryDateEdit,
            this.userDefinedDate2RepositoryDateEdit,
            this.userDefinedCheckbox1RepositoryCheckEdit,
            this.userDefinedCheckbox2RepositoryCheckEdit,
            this.ItemClassCodeRepositoryItemButtonEdit,
            this.SalespersonIdRepositoryItemButtonEdit,
            this.SalesTerritoryIdRepositoryItemButtonEdit,
            this.ShippingMethodIdRepositoryItemButtonEdit,
            this.TaxScheduleIdRepositoryItemButtonEdit,
            this.SalesAccountRepositoryItemButtonEdit,
            this.MarkdownAccountRepositoryItemButtonEdit,
            this.CostofSalesAccountRepositoryItemButtonEdit,
            this.userDefinedNumeric1RepositoryCalcEdit,
            this.userDefinedNumeric2RepositoryCalcEdit,
            this.ShipAddressCodeRepositoryItemButtonEdit,
            this.BillingCycleTextEdit,
            this.MarkdownEndDateEdit,
            this.IsContractPriceCheckEdit,
            this.deferralMarkdownAccountRepositoryButtonEdit, 
            this.billingMarkdownRecognitionAccountRepositoryButtonEdit});
            this.lineGrid.ShowOnlyPredefinedDetails = true;
            this.lineGrid.Size = new System.Drawing.Size(945, 389);
            this.lineGrid.TabIndex = 0;
            this.lineGrid.UseEmbeddedNavigator = true;
            this.lineGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.contractLineAdditionalDetailGridView,
            this.contractLineDistributionAccGridView,
            this.contractLineUserDefinedGridView,
            this.contractLineGridView,
            this.contractLineItemDetailGridView});
            // 
            // contractLineAdditionalDetailGridView
            // 
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.White;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(215)))));
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.White;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.contractLineAdditionalDetailGridView.Appearance.Empty.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineAdditionalDetailGridView.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineAdditionalDetailGridView.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(131)))), ((int)(((byte)(161)))));
            this.contractLineAdditionalDetailGridView.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.contractLineAdditionalDetailGridView.Appearance.FilterPanel.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FilterPanel.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(148)))));
            this.contractLineAdditionalDetailGridView.Appearance.FixedLine.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this.contractLineAdditionalDetailGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineAdditionalDetailGridView.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineAdditionalDetailGridView.Appearance.FooterPanel.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.GroupButton.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupButton.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupButton.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.GroupFooter.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupFooter.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(131)))), ((int)(((byte)(161)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupPanel.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.Options.UseFont = true;
            this.contractLineAdditionalDetailGridView.Appearance.GroupRow.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(219)))), ((int)(((byte)(226)))));
            this.contractLineAdditionalDetailGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(131)))), ((int)(((byte)(161)))));
            this.contractLineAdditionalDetailGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.contractLineAdditionalDetailGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.contractLineAdditionalDetailGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
            this.contractLineAdditionalDetailGridView.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(165)))), ((int)(((byte)(177)))));
            this.contractLineAdditionalDetailGridView.Appearance.Preview.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.Preview.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.contractLineAdditionalDetailGridView.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.Row.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.Row.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.contractLineAdditionalDetailGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.contractLineAdditionalDetailGridView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineAdditionalDetailGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.contractLineAdditionalDetailGridView.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.contractLineAdditionalDetailGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.contractLineAdditionalDetailGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.deferRevenueGridColumn,
            this.deferredRevenueMethodGridColumn,
            this.billingRecognitionAccountGridColumn,
            this.deferralAccountGridColumn,
            this.serviceDateGridColumn,
            this.quantityRecognizedGridColumn,
            this.deferralDocumentNumberGridColumn,
            this.markdownRecognitionAccountGridColumn, this.c});
            this.contractLineAdditionalDetailGridView.GridControl = this.lineGrid;
            this.contractLineAdditionalDetailGridView.Name = "contractLineAdditionalDetailGridView";
            this.contractLineAdditionalDetailGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineAdditionalDetailGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineAdditionalDetailGridView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.contractLineAdditionalDetailGridView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.contractLineAdditionalDetailGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.contractLineAdditionalDetailGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.contractLineAdditionalDetailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.contractLineAdditionalDetailGridView.OptionsView.ShowGroupPanel = false;
            // 
            // deferRevenueGridColumn
            // 
            this.deferRevenueGridColumn.Caption = "Defer Revenue";
            this.deferRevenueGridColumn.ColumnEdit = this.deferRevenueRepositoryCheckEdit;
            this.deferRevenueGridColumn.FieldName = "DeferRevenue";
            this.deferRevenueGridColumn.Name = "deferRevenueGridColumn";
            this.deferRevenueGridColumn.Visible = true;
            this.deferRevenueGridColumn.VisibleIndex = 0;
            this.deferRevenueGridColumn.Width = 78;
            // 
            // deferRevenueRepositoryCheckEdit
            // 
            this.deferRevenueRepositoryCheckEdit.AutoHeight = false;
            this.deferRevenueRepositoryCheckEdit.Name = "deferRevenueRepositoryCheckEdit";
            this.deferRevenueRepositoryCheckEdit.CheckedChanged += new System.EventHandler(this.deferRevenueRepositoryCheckEdit_CheckedChanged);
            // 
            // deferredRevenueMethodGridColumn
            // 
            this.deferredRevenueMethodGridColumn.Caption = "Calculation Method";
            this.deferredRevenueMethodGridColumn.ColumnEdit = this.deferredRevenueMethodRepositoryComboBox;
            this.deferredRevenueMethodGridColumn.FieldName = "DeferredRevenueMethod";
            this.deferredRevenueMethodGridColumn.Name = "deferredRevenueMethodGridColumn";
            this.deferredRevenueMethodGridColumn.Visible = true;
            this.deferredRevenueMethodGridColumn.VisibleIndex = 1;
            this.deferredRevenueMethodGridColumn.Width = 98;
            // 
            // deferredRevenueMethodRepositoryComboBox
            // 
            this.deferredRevenueMethodRepositoryComboBox.AutoHeight = false;
            this.deferredRevenueMethodRepositoryComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deferredRevenueMethodRepositoryComboBox.Name = "deferredRevenueMethodRepositoryComboBox";
            // 
            // billingRecognitionAccountGridColumn
            // 
            this.billingRecognitionAccountGridColumn.Caption = "Billing Recognition Account";
            this.billingRecognitionAccountGridColumn.ColumnEdit = this.billingRecognitionAccountRepositoryButtonEdit;
            this.billingRecognitionAccountGridColumn.FieldName = "BillingRecognitionAccount";
            this.billingRecognitionAccountGridColumn.MaxWidth = 200;
            this.billingRecognitionAccountGridColumn.Name = "billingRecognitionAccountGridColumn";
            this.billingRecognitionAccountGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.billingRecognitionAccountGridColumn.Visible = true;
            this.billingRecognitionAccountGridColumn.VisibleIndex = 2;
            this.billingRecognitionAccountGridColumn.Width = 158;
            // 
            // billingRecognitionAccountRepositoryButtonEdit
            // 
            this.billingRecognitionAccountRepositoryButtonEdit.AutoHeight = false;
            this.billingRecognitionAccountRepositoryButtonEdit.Name = "billingRecognitionAccountRepositoryButtonEdit";
            this.billingRecognitionAccountRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.billingRecognitionAccountRepositoryButtonEdit_ButtonClick);
            // 
            // deferralAccountGridColumn
            // 
            this.deferralAccountGridColumn.Caption = "Deferral Account";
            this.deferralAccountGridColumn.ColumnEdit = this.deferralAccountRepositoryButtonEdit;
            this.deferralAccountGridColumn.FieldName = "DeferralAccount";
            this.deferralAccountGridColumn.MaxWidth = 200;
            this.deferralAccountGridColumn.Name = "deferralAccountGridColumn";
            this.deferralAccountGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.deferralAccountGridColumn.Visible = true;
            this.deferralAccountGridColumn.VisibleIndex = 3;
            this.deferralAccountGridColumn.Width = 176;
            // 
            // deferralAccountRepositoryButtonEdit
            // 
            this.deferralAccountRepositoryButtonEdit.AutoHeight = false;
            this.deferralAccountRepositoryButtonEdit.Name = "deferralAccountRepositoryButtonEdit";
            this.deferralAccountRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.deferralAccountRepositoryButtonEdit_ButtonClick);
            // 
            // serviceDateGridColumn
            // 
            this.serviceDateGridColumn.Caption = "Service Date";
            this.serviceDateGridColumn.ColumnEdit = this.serviceDateRepositoryDateEdit;
            this.serviceDateGridColumn.FieldName = "ServiceDate";
            this.serviceDateGridColumn.Name = "serviceDateGridColumn";
            this.serviceDateGridColumn.ToolTip = "Leave blank if you don’t want to create the deferral entries when the invoice cre" +
                "ated";
            this.serviceDateGridColumn.Visible = true;
            this.serviceDateGridColumn.VisibleIndex = 6;
            this.serviceDateGridColumn.Width = 76;
            // 
            // serviceDateRepositoryDateEdit
            // 
            this.serviceDateRepositoryDateEdit.AutoHeight = false;
            this.serviceDateRepositoryDateEdit.Name = "serviceDateRepositoryDateEdit";
            this.serviceDateRepositoryDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // quantityRecognizedGridColumn
            // 
            this.quantityRecognizedGridColumn.Caption = "Qty Recognized";
            this.quantityRecognizedGridColumn.ColumnEdit = this.quantityRecognizedRepositoryTextEdit;
            this.quantityRecognizedGridColumn.FieldName = "QuantityRecognized";
            this.quantityRecognizedGridColumn.Name = "quantityRecognizedGridColumn";
            this.quantityRecognizedGridColumn.Visible = true;
            this.quantityRecognizedGridColumn.VisibleIndex = 7;
            this.quantityRecognizedGridColumn.Width = 83;
            // 
            // quantityRecognizedRepositoryTextEdit
            // 
            this.quantityRecognizedRepositoryTextEdit.AutoHeight = false;
            this.quantityRecognizedRepositoryTextEdit.Name = "quantityRecognizedRepositoryTextEdit";
            // 
            // deferralDocumentNumberGridColumn
            // 
            this.deferralDocumentNumberGridColumn.Caption = "Deferral Document Number";
            this.deferralDocumentNumberGridColumn.ColumnEdit = this.deferralDocumentNumberRepositoryTextEdit;
            this.deferralDocumentNumberGridColumn.FieldName = "DeferralDocumentNumber";
            this.deferralDocumentNumberGridColumn.Name = "deferralDocumentNumberGridColumn";
            this.deferralDocumentNumberGridColumn.Visible = true;
            this.deferralDocumentNumberGridColumn.VisibleIndex = 8;
            this.deferralDocumentNumberGridColumn.Width = 143;
            // 
            // deferralDocumentNumberRepositoryTextEdit
            // 
            this.deferralDocumentNumberRepositoryTextEdit.AutoHeight = false;
            this.deferralDocumentNumberRepositoryTextEdit.Name = "deferralDocumentNumberRepositoryTextEdit";
            // 
            // markdownRecognitionAccountGridColumn
            // 
            this.markdownRecognitionAccountGridColumn.Caption = "Markdown Recognition";
            this.markdownRecognitionAccountGridColumn.ColumnEdit = this.billingMarkdownRecognitionAccountRepositoryButtonEdit;
            this.markdownRecognitionAccountGridColumn.FieldName = "PPMarkdownAccount";
            this.markdownRecognitionAccountGridColumn.MaxWidth = 200;
            this.markdownRecognitionAccountGridColumn.Name = "markdownRecognitionAccountGridColumn";
            this.markdownRecognitionAccountGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.markdownRecognitionAccountGridColumn.Visible = true;
            this.markdownRecognitionAccountGridColumn.VisibleIndex = 4;
            this.markdownRecognitionAccountGridColumn.Width = 164;
            // 
            // billingMarkdownRecognitionAccountRepositoryButtonEdit
            // 
            this.billingMarkdownRecognitionAccountRepositoryButtonEdit.AutoHeight = false;
            this.billingMarkdownRecognitionAccountRepositoryButtonEdit.Name = "billingMarkdownRecognitionAccountRepositoryButtonEdit";
            this.billingMarkdownRecognitionAccountRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.billingMarkdownRecognitionAccountRepositoryButtonEdit_ButtonClick);
            // 
            // c
            // 
            this.c.Caption = "Markdown Deferral Account";
            this.c.ColumnEdit = this.deferralMarkdownAccountRepositoryButtonEdit;
            this.c.FieldName = "MarkdownDeferralAccount";
            this.c.MaxWidth = 200;
            this.c.Name = "c";
            this.c.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.c.Visible = true;
            this.c.VisibleIndex = 5;
            this.c.Width = 110;
            // 
            // deferralMarkdownAccountRepositoryButtonEdit
            // 
            this.deferralMarkdownAccountRepositoryButtonEdit.AutoHeight = false;
            this.deferralMarkdownAccountRepositoryButtonEdit.Name = "deferralMarkdownAccountRepositoryButtonEdit";
            this.deferralMarkdownAccountRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.deferralMarkdownAccountRepositoryButtonEdit_ButtonClick);
            // 
            // contractLineDistributionAccGridView
            // 
            this.contractLineDistributionAccGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SalesAccountGridColumn,
            this.MarkdownAccountGridColumn,
            this.CostofSalesAccountGridColumn});
            this.contractLineDistributionAccGridView.GridControl = this.lineGrid;
            this.contractLineDistributionAccGridView.Name = "contractLineDistributionAccGridView";
            this.contractLineDistributionAccGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineDistributionAccGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineDistributionAccGridView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.contractLineDistributionAccGridView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.contractLineDistributionAccGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.contractLineDistributionAccGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.contractLineDistributionAccGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.contractLineDistributionAccGridView.OptionsView.ShowGroupPanel = false;
            // 
            // SalesAccountGridColumn
            // 
            this.SalesAccountGridColumn.Caption = "Sales Account";
            this.SalesAccountGridColumn.ColumnEdit = this.SalesAccountRepositoryItemButtonEdit;
            this.SalesAccountGridColumn.FieldName = "SalesAccount";
            this.SalesAccountGridColumn.Name = "SalesAccountGridColumn";
            this.SalesAccountGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.SalesAccountGridColumn.Visible = true;
            this.SalesAccountGridColumn.VisibleIndex = 0;
            // 
            // SalesAccountRepositoryItemButtonEdit
            // 
            this.SalesAccountRepositoryItemButtonEdit.AutoHeight = false;
            this.SalesAccountRepositoryItemButtonEdit.Name = "SalesAccountRepositoryItemButtonEdit";
            this.SalesAccountRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SalesAccountRepositoryItemButtonEdit_ButtonClick);
            // 
            // MarkdownAccountGridColumn
            // 
            this.MarkdownAccountGridColumn.Caption = "Markdown Account";
            this.MarkdownAccountGridColumn.ColumnEdit = this.MarkdownAccountRepositoryItemButtonEdit;
            this.MarkdownAccountGridColumn.FieldName = "MarkdownAccount";
            this.MarkdownAccountGridColumn.Name = "MarkdownAccountGridColumn";
            this.MarkdownAccountGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.MarkdownAccountGridColumn.Visible = true;
            this.MarkdownAccountGridColumn.VisibleIndex = 1;
            this.MarkdownAccountGridColumn.Width = 70;
            // 
            // MarkdownAccountRepositoryItemButtonEdit
            // 
            this.MarkdownAccountRepositoryItemButtonEdit.AutoHeight = false;
            this.MarkdownAccountRepositoryItemButtonEdit.Name = "MarkdownAccountRepositoryItemButtonEdit";
            this.MarkdownAccountRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.MarkdownAccountRepositoryItemButtonEdit_ButtonClick);
            // 
            // CostofSalesAccountGridColumn
            // 
            this.CostofSalesAccountGridColumn.Caption = "Cost of Sales Account";
            this.CostofSalesAccountGridColumn.ColumnEdit = this.CostofSalesAccountRepositoryItemButtonEdit;
            this.CostofSalesAccountGridColumn.FieldName = "CostOfSalesAccount";
            this.CostofSalesAccountGridColumn.Name = "CostofSalesAccountGridColumn";
            this.CostofSalesAccountGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.CostofSalesAccountGridColumn.Visible = true;
            this.CostofSalesAccountGridColumn.VisibleIndex = 2;
            // 
            // CostofSalesAccountRepositoryItemButtonEdit
            // 
            this.CostofSalesAccountRepositoryItemButtonEdit.AutoHeight = false;
            this.CostofSalesAccountRepositoryItemButtonEdit.Name = "CostofSalesAccountRepositoryItemButtonEdit";
            this.CostofSalesAccountRepositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.CostofSalesAccountRepositoryItemButtonEdit_ButtonClick);
            // 
            // contractLineUserDefinedGridView
            // 
            this.contractLineUserDefinedGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.userDefText1GridColumn,
            this.userDefText2GridColumn,
            this.userDefDate1GridColumn,
            this.userDefDate2GridColumn,
            this.userDefNumeric1GridColumn,
            this.userDefNumeric2GridColumn,
            this.userDefCheckbox1GridColumn,
            this.userDefCheckbox2GridColumn});
            this.contractLineUserDefinedGridView.GridControl = this.lineGrid;
            this.contractLineUserDefinedGridView.Name = "contractLineUserDefinedGridView";
            this.contractLineUserDefinedGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineUserDefinedGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineUserDefinedGridView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.contractLineUserDefinedGridView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.contractLineUserDefinedGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.contractLineUserDefinedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.contractLineUserDefinedGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.contractLineUserDefinedGridView.OptionsView.ShowGroupPanel = false;
            // 
            // userDefText1GridColumn
            // 
            this.userDefText1GridColumn.Caption = "Text 1";
            this.userDefText1GridColumn.ColumnEdit = this.userDefinedText1RepositoryTextEdit;
            this.userDefText1GridColumn.FieldName = "UserDefinedText1";
            this.userDefText1GridColumn.Name = "userDefText1GridColumn";
            this.userDefText1GridColumn.Visible = true;
            this.userDefText1GridColumn.VisibleIndex = 0;
            this.userDefText1GridColumn.Width = 106;
            // 
            // userDefinedText1RepositoryTextEdit
            // 
            this.userDefinedText1RepositoryTextEdit.AutoHeight = false;
            this.userDefinedText1RepositoryTextEdit.Name = "userDefinedText1RepositoryTextEdit";
            // 
            // userDefText2GridColumn
            // 
            this.userDefText2GridColumn.Caption = "Text 2";
            this.userDefText2GridColumn.ColumnEdit = this.userDefinedText2RepositoryTextEdit;
            this.userDefText2GridColumn.FieldName = "UserDefinedText2";
            this.userDefText2GridColumn.Name = "userDefText2GridColumn";
            this.userDefText2GridColumn.Visible = true;
            this.userDefText2GridColumn.VisibleIndex = 1;
            this.userDefText2GridColumn.Width = 106;
            // 
            // userDefinedText2RepositoryTextEdit
            // 
            this.userDefinedText2RepositoryTextEdit.AutoHeight = false;
            this.userDefinedText2RepositoryTextEdit.Name = "userDefinedText2RepositoryTextEdit";
            // 
            // userDefDate1GridColumn
            // 
            this.userDefDate1GridColumn.Caption = "Date 1";
            this.userDefDate1GridColumn.ColumnEdit = this.userDefinedDate1RepositoryDateEdit;
            this.userDefDate1GridColumn.FieldName = "UserDefinedDate1";
            this.userDefDate1GridColumn.Name = "userDefDate1GridColumn";
            this.userDefDate1GridColumn.Visible = true;
            this.userDefDate1GridColumn.VisibleIndex = 2;
            this.userDefDate1GridColumn.Width = 107;
            // 
            // userDefinedDate1RepositoryDateEdit
            // 
            this.userDefinedDate1RepositoryDateEdit.AutoHeight = false;
            this.userDefinedDate1RepositoryDateEdit.Name = "userDefinedDate1RepositoryDateEdit";
            this.userDefinedDate1RepositoryDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // userDefDate2GridColumn
            // 
            this.userDefDate2GridColumn.Caption = "Date 2";
            this.userDefDate2GridColumn.ColumnEdit = this.userDefinedDate2RepositoryDateEdit;
            this.userDefDate2GridColumn.FieldName = "UserDefinedDate2";
            this.userDefDate2GridColumn.Name = "userDefDate2GridColumn";
            this.userDefDate2GridColumn.Visible = true;
            this.userDefDate2GridColumn.VisibleIndex = 3;
            this.userDefDate2GridColumn.Width = 107;
            // 
            // userDefinedDate2RepositoryDateEdit
            // 
            this.userDefinedDate2RepositoryDateEdit.AutoHeight = false;
            this.userDefinedDate2RepositoryDateEdit.Name = "userDefinedDate2RepositoryDateEdit";
            this.userDefinedDate2RepositoryDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // userDefNumeric1GridColumn
            // 
            this.userDefNumeric1GridColumn.Caption = "Numeric 1";
            this.userDefNumeric1GridColumn.ColumnEdit = this.userDefinedNumeric1RepositoryCalcEdit;
            this.userDefNumeric1GridColumn.FieldName = "UserDefinedNumeric1";
            this.userDefNumeric1GridColumn.Name = "userDefNumeric1GridColumn";
            this.userDefNumeric1GridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.userDefNumeric1GridColumn.Visible = true;
            this.userDefNumeric1GridColumn.VisibleIndex = 4;
            this.userDefNumeric1GridColumn.Width = 122;
            // 
            // userDefinedNumeric1RepositoryCalcEdit
            // 
            this.userDefinedNumeric1RepositoryCalcEdit.AutoHeight = false;
            this.userDefinedNumeric1RepositoryCalcEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userDefinedNumeric1RepositoryCalcEdit.Name = "userDefinedNumeric1RepositoryCalcEdit";
            // 
            // userDefNumeric2GridColumn
            // 
            this.userDefNumeric2GridColumn.Caption = "Numeric 2";
            this.userDefNumeric2GridColumn.ColumnEdit = this.userDefinedNumeric2RepositoryCalcEdit;
            this.userDefNumeric2GridColumn.FieldName = "UserDefinedNumeric2";
            this.userDefNumeric2GridColumn.Name = "userDefNumeric2GridColumn";
            this.userDefNumeric2GridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.userDefNumeric2GridColumn.Visible = true;
            this.userDefNumeric2GridColumn.VisibleIndex = 5;
            this.userDefNumeric2GridColumn.Width = 122;
            // 
            // userDefinedNumeric2RepositoryCalcEdit
            // 
            this.userDefinedNumeric2RepositoryCalcEdit.AutoHeight = false;
            this.userDefinedNumeric2RepositoryCalcEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userDefinedNumeric2RepositoryCalcEdit.Name = "userDefinedNumeric2RepositoryCalcEdit";
            // 
            // userDefCheckbox1GridColumn
            // 
            this.userDefCheckbox1GridColumn.Caption = "Check Box 1";
            this.userDefCheckbox1GridColumn.ColumnEdit = this.userDefinedCheckbox1RepositoryCheckEdit;
            this.userDefCheckbox1GridColumn.FieldName = "UserDefinedCheckbox1";
            this.userDefCheckbox1GridColumn.Name = "userDefCheckbox1GridColumn";
            this.userDefCheckbox1GridColumn.Visible = true;
            this.userDefCheckbox1GridColumn.VisibleIndex = 6;
            this.userDefCheckbox1GridColumn.Width = 135;
            // 
            // userDefinedCheckbox1RepositoryCheckEdit
            // 
            this.userDefinedCheckbox1RepositoryCheckEdit.AutoHeight = false;
            this.userDefinedCheckbox1RepositoryCheckEdit.Name = "userDefinedCheckbox1RepositoryCheckEdit";
            // 
            // userDefCheckbox2GridColumn
            // 
            this.userDefCheckbox2GridColumn.Caption = "Check Box 2";
            this.userDefCheckbox2GridColumn.ColumnEdit = this.userDefinedCheckbox2RepositoryCheckEdit;
            this.userDefCheckbox2GridColumn.FieldName = "UserDefinedCheckbox2";
            this.userDefCheckbox2GridColumn.Name = "userDefCheckbox2GridColumn";
            this.userDefCheckbox2GridColumn.Visible = true;
            this.userDefCheckbox2GridColumn.VisibleIndex = 7;
            this.userDefCheckbox2GridColumn.Width = 171;
            // 
            // userDefinedCheckbox2RepositoryCheckEdit
            // 
            this.userDefinedCheckbox2RepositoryCheckEdit.AutoHeight = false;
            this.userDefinedCheckbox2RepositoryCheckEdit.Name = "userDefinedCheckbox2RepositoryCheckEdit";
            // 
            // contractLineGridView
            // 
            this.contractLineGridView.Appearance.BandPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.BandPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineGridView.Appearance.BandPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.BandPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.contractLineGridView.Appearance.BandPanel.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.BandPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineGridView.Appearance.BandPanel.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.BandPanel.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.BandPanel.Options.UseFont = true;
            this.contractLineGridView.Appearance.BandPanel.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.BandPanelBackground.BackColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.BandPanelBackground.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineGridView.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.ColumnFilterButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineGridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(215)))));
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.Empty.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineGridView.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineGridView.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(131)))), ((int)(((byte)(161)))));
            this.contractLineGridView.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.FilterPanel.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.FilterPanel.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(148)))));
            this.contractLineGridView.Appearance.FixedLine.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this.contractLineGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineGridView.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineGridView.Appearance.FooterPanel.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineGridView.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineGridView.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.GroupButton.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.GroupButton.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.GroupButton.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineGridView.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineGridView.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.GroupFooter.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.GroupFooter.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(131)))), ((int)(((byte)(161)))));
            this.contractLineGridView.Appearance.GroupPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.GroupPanel.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineGridView.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.contractLineGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.contractLineGridView.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.GroupRow.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.GroupRow.Options.UseFont = true;
            this.contractLineGridView.Appearance.GroupRow.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.contractLineGridView.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.contractLineGridView.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.contractLineGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.contractLineGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.HeaderPanelBackground.BackColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.HeaderPanelBackground.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(219)))), ((int)(((byte)(226)))));
            this.contractLineGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(131)))), ((int)(((byte)(161)))));
            this.contractLineGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.contractLineGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.OddRow.Options.UseForeColor = true;
        }
        #endregion
    }
}
