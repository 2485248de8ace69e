/*
 * Sets up the contract line banded grid (colors, bands, column editors, event handlers), then the
 * bar manager, whose status bar holds record navigation buttons and a sort-by combo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LannoTro.GPFramework;
using Jalvanix.DexToNET;

namespace RCB
{
	public partial class RCBContractEntryForm : RCBBaseForm
	{
        /// <summary>
        /// Columns given RowIndex 1 or 2 stack beneath their band's first column; columns never set
        /// Visible stay bound to their fields but hidden.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.contractLineGridView.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
            this.contractLineGridView.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(165)))), ((int)(((byte)(177)))));
            this.contractLineGridView.Appearance.Preview.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.Preview.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.Row.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.Row.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.contractLineGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.contractLineGridView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.contractLineGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.contractLineGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.contractLineGridView.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.contractLineGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.contractLineGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand9,
            this.gridBand1,
            this.gridBand2,
            this.gridBand3,
            this.gridBand4,
            this.gridBand5,
            this.gridBand6,
            this.gridBand7,
            this.gridBand8,
            this.gridBand10});
            this.contractLineGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.itemNumberGridColumn,
            this.unitOfMeasureGridColumn,
            this.itemDescriptionGridColumn,
            this.billingStatusGridColumn,
            this.itemQuantityGridColumn,
            this.itemIsNonInventoryGridColumn,
            this.billingFrequencyGridColumn,
            this.billingDayGridColumn,
            this.userDefinedFrequencyDaysGridColumn,
            this.lastBilledDateGridColumn,
            this.nextBilledDateGridColumn,
            this.billingStartDateGridColumn,
            this.billingEndDateGridColumn,
            this.continuousBillingGridColumn,
            this.numberOfPaymentsGridColumn,
            this.unitPriceGridColumn,
            this.originatingUnitPriceGridColumn,
            this.unitCostGridColumn,
            this.originatingUnitCostGridColumn,
            this.currencyIdGridColumn,
            this.markdownAmountGridColumn,
            this.originatingMarkdownAmountGridColumn,
            this.markdownTypeGridColumn,
            this.markdownPercentGridColumn,
            this.extendedCostGridColumn,
            this.originatingExtendedCostGridColumn,
            this.priceLevelIdGridColumn,
            this.isContractPriceGridColumn,
            this.extendedPriceGridColumn,
            this.originatingExtendedPriceGridColumn,
            this.commentIdGridColumn,
            this.locationCodeGridColumn,
            this.salesAccountIndexGridColumn,
            this.accountsReceivableAccountIndexGridColumn,
            this.deferredRevenueAccountIndexGridColumn,
            this.inactiveGridColumn,
            this.BillingCycleGridColumn,
            this.MarkdownEndDateGridColumn});
            this.contractLineGridView.CustomizationFormBounds = new System.Drawing.Rectangle(816, 474, 208, 156);
            this.contractLineGridView.GridControl = this.lineGrid;
            this.contractLineGridView.HorzScrollStep = 1;
            this.contractLineGridView.Name = "contractLineGridView";
            this.contractLineGridView.OptionsCustomization.AllowRowSizing = true;
            this.contractLineGridView.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.contractLineGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.contractLineGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.contractLineGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.contractLineGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.contractLineGridView.OptionsView.ShowGroupPanel = false;
            this.contractLineGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.contractLineGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mainContractLineGridView_CustomDrawCell);
            this.contractLineGridView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.contractLineGridView_MasterRowExpanded);
            this.contractLineGridView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.contractLineGridView_MasterRowGetChildList);
            this.contractLineGridView.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.contractLineGridView_MasterRowGetRelationName);
            this.contractLineGridView.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(this.contractLineGridView_MasterRowGetRelationCount);
            this.contractLineGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.contractLineGridView_CustomRowCellEdit);
            this.contractLineGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.contractLineGridView_PopupMenuShowing);
            this.contractLineGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mainContractLineGridView_ShowingEditor);
            this.contractLineGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mainContractLineGridView_FocusedRowChanged);
            this.contractLineGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.contractLineGridView_ValidateRow);
            this.contractLineGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mainContractLineGridView_CustomColumnDisplayText);
            this.contractLineGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contractLineGridView_MouseDown);
            this.contractLineGridView.Click += new System.EventHandler(this.contractLineGridView_Click);
            this.contractLineGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.contractLineGridView_ValidatingEditor);
            this.contractLineGridView.Layout += new System.EventHandler(this.contractLineGridView_Layout);
            this.contractLineGridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.contractLineGridView_InvalidValueException);
            // 
            // gridBand9
            // 
            this.gridBand9.Caption = "gridBand9";
            this.gridBand9.Columns.Add(this.itemNumberGridColumn);
            this.gridBand9.Columns.Add(this.itemDescriptionGridColumn);
            this.gridBand9.MinWidth = 140;
            this.gridBand9.Name = "gridBand9";
            this.gridBand9.OptionsBand.ShowCaption = false;
            this.gridBand9.Width = 140;
            // 
            // itemNumberGridColumn
            // 
            this.itemNumberGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.itemNumberGridColumn.AppearanceHeader.Options.UseFont = true;
            this.itemNumberGridColumn.Caption = "Item Number";
            this.itemNumberGridColumn.ColumnEdit = this.itemNumberRepositoryButtonEdit;
            this.itemNumberGridColumn.FieldName = "ItemNumber";
            this.itemNumberGridColumn.Name = "itemNumberGridColumn";
            this.itemNumberGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.itemNumberGridColumn.Visible = true;
            this.itemNumberGridColumn.Width = 140;
            // 
            // itemNumberRepositoryButtonEdit
            // 
            this.itemNumberRepositoryButtonEdit.AutoHeight = false;
            this.itemNumberRepositoryButtonEdit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.itemNumberRepositoryButtonEdit.MaxLength = 30;
            this.itemNumberRepositoryButtonEdit.Name = "itemNumberRepositoryButtonEdit";
            this.itemNumberRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemNumberButtonEdit_ButtonClick);
            this.itemNumberRepositoryButtonEdit.Leave += new System.EventHandler(this.ItemNumber_EditValueChanged);
            // 
            // itemDescriptionGridColumn
            // 
            this.itemDescriptionGridColumn.Caption = "Item Description";
            this.itemDescriptionGridColumn.ColumnEdit = this.itemDescriptionRepositoryTextEdit;
            this.itemDescriptionGridColumn.FieldName = "ItemDescription";
            this.itemDescriptionGridColumn.Name = "itemDescriptionGridColumn";
            this.itemDescriptionGridColumn.RowIndex = 1;
            this.itemDescriptionGridColumn.Visible = true;
            this.itemDescriptionGridColumn.Width = 140;
            // 
            // itemDescriptionRepositoryTextEdit
            // 
            this.itemDescriptionRepositoryTextEdit.AutoHeight = false;
            this.itemDescriptionRepositoryTextEdit.MaxLength = 100;
            this.itemDescriptionRepositoryTextEdit.Name = "itemDescriptionRepositoryTextEdit";
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.Columns.Add(this.isContractPriceGridColumn);
            this.gridBand1.Columns.Add(this.inactiveGridColumn);
            this.gridBand1.MinWidth = 60;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 60;
            // 
            // isContractPriceGridColumn
            // 
            this.isContractPriceGridColumn.Caption = "Contract Price";
            this.isContractPriceGridColumn.ColumnEdit = this.IsContractPriceCheckEdit;
            this.isContractPriceGridColumn.FieldName = "IsContractPrice";
            this.isContractPriceGridColumn.Name = "isContractPriceGridColumn";
            this.isContractPriceGridColumn.OptionsColumn.FixedWidth = true;
            this.isContractPriceGridColumn.Visible = true;
            this.isContractPriceGridColumn.Width = 60;
            // 
            // IsContractPriceCheckEdit
            // 
            this.IsContractPriceCheckEdit.AutoHeight = false;
            this.IsContractPriceCheckEdit.Caption = "CP";
            this.IsContractPriceCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.IsContractPriceCheckEdit.Name = "IsContractPriceCheckEdit";
            // 
            // inactiveGridColumn
            // 
            this.inactiveGridColumn.Caption = "Inactive";
            this.inactiveGridColumn.ColumnEdit = this.inactiveRepositoryCheckEdit;
            this.inactiveGridColumn.FieldName = "Inactive";
            this.inactiveGridColumn.Name = "inactiveGridColumn";
            this.inactiveGridColumn.OptionsColumn.FixedWidth = true;
            this.inactiveGridColumn.RowIndex = 1;
            this.inactiveGridColumn.Visible = true;
            this.inactiveGridColumn.Width = 60;
            // 
            // inactiveRepositoryCheckEdit
            // 
            this.inactiveRepositoryCheckEdit.AutoHeight = false;
            this.inactiveRepositoryCheckEdit.Caption = "Inactive";
            this.inactiveRepositoryCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.inactiveRepositoryCheckEdit.Name = "inactiveRepositoryCheckEdit";
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "gridBand2";
            this.gridBand2.Columns.Add(this.itemQuantityGridColumn);
            this.gridBand2.Columns.Add(this.priceLevelIdGridColumn);
            this.gridBand2.MinWidth = 80;
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.OptionsBand.ShowCaption = false;
            this.gridBand2.Width = 80;
            // 
            // itemQuantityGridColumn
            // 
            this.itemQuantityGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.itemQuantityGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.itemQuantityGridColumn.Caption = "Item Quantity";
            this.itemQuantityGridColumn.ColumnEdit = this.itemQuantityRepositoryTextEdit;
            this.itemQuantityGridColumn.FieldName = "ItemQuantity";
            this.itemQuantityGridColumn.Name = "itemQuantityGridColumn";
            this.itemQuantityGridColumn.Visible = true;
            this.itemQuantityGridColumn.Width = 80;
            // 
            // itemQuantityRepositoryTextEdit
            // 
            this.itemQuantityRepositoryTextEdit.AutoHeight = false;
            this.itemQuantityRepositoryTextEdit.Name = "itemQuantityRepositoryTextEdit";
            // 
            // priceLevelIdGridColumn
            // 
            this.priceLevelIdGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.priceLevelIdGridColumn.AppearanceHeader.Options.UseFont = true;
            this.priceLevelIdGridColumn.Caption = "Price Level ID";
            this.priceLevelIdGridColumn.ColumnEdit = this.priceLevelRepositoryButtonEdit;
            this.priceLevelIdGridColumn.FieldName = "PriceLevelId";
            this.priceLevelIdGridColumn.Name = "priceLevelIdGridColumn";
            this.priceLevelIdGridColumn.RowIndex = 1;
            this.priceLevelIdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.priceLevelIdGridColumn.Visible = true;
            this.priceLevelIdGridColumn.Width = 80;
            // 
            // priceLevelRepositoryButtonEdit
            // 
            this.priceLevelRepositoryButtonEdit.AutoHeight = false;
            this.priceLevelRepositoryButtonEdit.MaxLength = 15;
            this.priceLevelRepositoryButtonEdit.Name = "priceLevelRepositoryButtonEdit";
            this.priceLevelRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.priceLevelRepositoryButtonEdit_ButtonPressed);
            // 
            // gridBand3
            // 
            this.gridBand3.Caption = "gridBand3";
            this.gridBand3.Columns.Add(this.unitOfMeasureGridColumn);
            this.gridBand3.Columns.Add(this.markdownAmountGridColumn);
            this.gridBand3.MinWidth = 80;
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.OptionsBand.ShowCaption = false;
            this.gridBand3.Width = 80;
            // 
            // unitOfMeasureGridColumn
            // 
            this.unitOfMeasureGridColumn.Caption = "Unit of Measure";
            this.unitOfMeasureGridColumn.ColumnEdit = this.unitOfMeasureRepositoryButtonEdit;
            this.unitOfMeasureGridColumn.FieldName = "UnitOfMeasureId";
            this.unitOfMeasureGridColumn.Name = "unitOfMeasureGridColumn";
            this.unitOfMeasureGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.unitOfMeasureGridColumn.Visible = true;
            this.unitOfMeasureGridColumn.Width = 80;
            // 
            // unitOfMeasureRepositoryButtonEdit
            // 
            this.unitOfMeasureRepositoryButtonEdit.AutoHeight = false;
            this.unitOfMeasureRepositoryButtonEdit.MaxLength = 8;
            this.unitOfMeasureRepositoryButtonEdit.Name = "unitOfMeasureRepositoryButtonEdit";
            this.unitOfMeasureRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryUnitOfMeasureButtonEdit_ButtonClick);
            // 
            // markdownAmountGridColumn
            // 
            this.markdownAmountGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.markdownAmountGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.markdownAmountGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.markdownAmountGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.markdownAmountGridColumn.Caption = "Markdown Amount";
            this.markdownAmountGridColumn.ColumnEdit = this.markdownAmountRepositoryButtonEdit;
            this.markdownAmountGridColumn.FieldName = "MarkdownAmount";
            this.markdownAmountGridColumn.Name = "markdownAmountGridColumn";
            this.markdownAmountGridColumn.RowIndex = 1;
            this.markdownAmountGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.markdownAmountGridColumn.Visible = true;
            this.markdownAmountGridColumn.Width = 80;
            // 
            // markdownAmountRepositoryButtonEdit
            // 
            this.markdownAmountRepositoryButtonEdit.AutoHeight = false;
            this.markdownAmountRepositoryButtonEdit.Name = "markdownAmountRepositoryButtonEdit";
            this.markdownAmountRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.markdownAmountRepositoryButtonEdit_ButtonClick);
            // 
            // gridBand4
            // 
            this.gridBand4.Caption = "gridBand4";
            this.gridBand4.Columns.Add(this.unitPriceGridColumn);
            this.gridBand4.Columns.Add(this.MarkdownEndDateGridColumn);
            this.gridBand4.MinWidth = 80;
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.OptionsBand.ShowCaption = false;
            this.gridBand4.Width = 80;
            // 
            // unitPriceGridColumn
            // 
            this.unitPriceGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.unitPriceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unitPriceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.unitPriceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unitPriceGridColumn.Caption = "Unit Price";
            this.unitPriceGridColumn.ColumnEdit = this.unitPriceRepositoryTextEdit;
            this.unitPriceGridColumn.FieldName = "UnitPrice";
            this.unitPriceGridColumn.Name = "unitPriceGridColumn";
            this.unitPriceGridColumn.Visible = true;
            this.unitPriceGridColumn.Width = 70;
            // 
            // unitPriceRepositoryTextEdit
            // 
            this.unitPriceRepositoryTextEdit.AutoHeight = false;
            this.unitPriceRepositoryTextEdit.Name = "unitPriceRepositoryTextEdit";
            // 
            // MarkdownEndDateGridColumn
            // 
            this.MarkdownEndDateGridColumn.Caption = "Mrkdwn End Dt";
            this.MarkdownEndDateGridColumn.ColumnEdit = this.MarkdownEndDateEdit;
            this.MarkdownEndDateGridColumn.FieldName = "MarkdownDate";
            this.MarkdownEndDateGridColumn.Name = "MarkdownEndDateGridColumn";
            this.MarkdownEndDateGridColumn.RowIndex = 1;
            this.MarkdownEndDateGridColumn.Visible = true;
            this.MarkdownEndDateGridColumn.Width = 70;
            // 
            // MarkdownEndDateEdit
            // 
            this.MarkdownEndDateEdit.AutoHeight = false;
            this.MarkdownEndDateEdit.Name = "MarkdownEndDateEdit";
            this.MarkdownEndDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gridBand5
            // 
            this.gridBand5.Caption = "gridBand5";
            this.gridBand5.Columns.Add(this.extendedCostGridColumn);
            this.gridBand5.Columns.Add(this.extendedPriceGridColumn);
            this.gridBand5.Columns.Add(this.unitCostGridColumn);
            this.gridBand5.MinWidth = 80;
            this.gridBand5.Name = "gridBand5";
            this.gridBand5.OptionsBand.ShowCaption = false;
            this.gridBand5.Width = 80;
            // 
            // extendedCostGridColumn
            // 
            this.extendedCostGridColumn.Caption = "Extended Cost";
            this.extendedCostGridColumn.FieldName = "ExtendedCost";
            this.extendedCostGridColumn.Name = "extendedCostGridColumn";
            this.extendedCostGridColumn.Width = 80;
            // 
            // extendedPriceGridColumn
            // 
            this.extendedPriceGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.extendedPriceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.extendedPriceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.extendedPriceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.extendedPriceGridColumn.Caption = "Extended Price";
            this.extendedPriceGridColumn.ColumnEdit = this.extendedPriceRepositoryTextEdit;
            this.extendedPriceGridColumn.FieldName = "ExtendedPrice";
            this.extendedPriceGridColumn.Name = "extendedPriceGridColumn";
            this.extendedPriceGridColumn.OptionsColumn.AllowFocus = false;
            this.extendedPriceGridColumn.OptionsColumn.ReadOnly = true;
            this.extendedPriceGridColumn.Visible = true;
            this.extendedPriceGridColumn.Width = 80;
            // 
            // extendedPriceRepositoryTextEdit
            // 
            this.extendedPriceRepositoryTextEdit.AutoHeight = false;
            this.extendedPriceRepositoryTextEdit.Name = "extendedPriceRepositoryTextEdit";
            // 
            // unitCostGridColumn
            // 
            this.unitCostGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.unitCostGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unitCostGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.unitCostGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unitCostGridColumn.Caption = "Unit Cost";
            this.unitCostGridColumn.ColumnEdit = this.unitCostRepositoryTextEdit;
            this.unitCostGridColumn.FieldName = "UnitCost";
            this.unitCostGridColumn.Name = "unitCostGridColumn";
            this.unitCostGridColumn.RowIndex = 1;
            this.unitCostGridColumn.Visible = true;
            this.unitCostGridColumn.Width = 80;
            // 
            // unitCostRepositoryTextEdit
            // 
            this.unitCostRepositoryTextEdit.AutoHeight = false;
            this.unitCostRepositoryTextEdit.Name = "unitCostRepositoryTextEdit";
            // 
            // gridBand6
            // 
            this.gridBand6.Caption = "gridBand6";
            this.gridBand6.Columns.Add(this.billingFrequencyGridColumn);
            this.gridBand6.Columns.Add(this.userDefinedFrequencyDaysGridColumn);
            this.gridBand6.Columns.Add(this.commentIdGridColumn);
            this.gridBand6.MinWidth = 90;
            this.gridBand6.Name = "gridBand6";
            this.gridBand6.OptionsBand.ShowCaption = false;
            this.gridBand6.Width = 90;
            // 
            // billingFrequencyGridColumn
            // 
            this.billingFrequencyGridColumn.Caption = "Billing Frequency";
            this.billingFrequencyGridColumn.ColumnEdit = this.billingFrequencyRepositoryComboBox;
            this.billingFrequencyGridColumn.FieldName = "LineBillingFrequency";
            this.billingFrequencyGridColumn.MinWidth = 75;
            this.billingFrequencyGridColumn.Name = "billingFrequencyGridColumn";
            this.billingFrequencyGridColumn.Visible = true;
            // 
            // billingFrequencyRepositoryComboBox
            // 
            this.billingFrequencyRepositoryComboBox.AutoHeight = false;
            this.billingFrequencyRepositoryComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.billingFrequencyRepositoryComboBox.Name = "billingFrequencyRepositoryComboBox";
            this.billingFrequencyRepositoryComboBox.SelectedIndexChanged += new System.EventHandler(this.billingFrequencyRepositoryComboBox_SelectedIndexChanged);
            // 
            // userDefinedFrequencyDaysGridColumn
            // 
            this.userDefinedFrequencyDaysGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.userDefinedFrequencyDaysGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.userDefinedFrequencyDaysGridColumn.Caption = "User-Defined Frequency Days";
            this.userDefinedFrequencyDaysGridColumn.ColumnEdit = this.userDefinedFrequencyDaysRepositoryTextEdit;
            this.userDefinedFrequencyDaysGridColumn.FieldName = "UserDefinedFrequencyDays";
            this.userDefinedFrequencyDaysGridColumn.MinWidth = 15;
            this.userDefinedFrequencyDaysGridColumn.Name = "userDefinedFrequencyDaysGridColumn";
            this.userDefinedFrequencyDaysGridColumn.Visible = true;
            this.userDefinedFrequencyDaysGridColumn.Width = 15;
            // 
            // userDefinedFrequencyDaysRepositoryTextEdit
            // 
            this.userDefinedFrequencyDaysRepositoryTextEdit.AutoHeight = false;
            this.userDefinedFrequencyDaysRepositoryTextEdit.MaxLength = 5;
            this.userDefinedFrequencyDaysRepositoryTextEdit.Name = "userDefinedFrequencyDaysRepositoryTextEdit";
            // 
            // commentIdGridColumn
            // 
            this.commentIdGridColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.commentIdGridColumn.AppearanceHeader.Options.UseFont = true;
            this.commentIdGridColumn.Caption = "Comment ID";
            this.commentIdGridColumn.ColumnEdit = this.commentIdRepositoryButtonEdit;
            this.commentIdGridColumn.FieldName = "CommentId";
            this.commentIdGridColumn.Name = "commentIdGridColumn";
            this.commentIdGridColumn.RowIndex = 1;
            this.commentIdGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.commentIdGridColumn.Visible = true;
            this.commentIdGridColumn.Width = 90;
            // 
            // commentIdRepositoryButtonEdit
            // 
            this.commentIdRepositoryButtonEdit.AutoHeight = false;
            this.commentIdRepositoryButtonEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.commentIdRepositoryButtonEdit.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.commentIdRepositoryButtonEdit.MaxLength = 15;
            this.commentIdRepositoryButtonEdit.Name = "commentIdRepositoryButtonEdit";
            this.commentIdRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.commentIdRepositoryButtonEdit_ButtonPressed);
            // 
            // gridBand7
            // 
            this.gridBand7.Caption = "gridBand7";
            this.gridBand7.Columns.Add(this.billingStartDateGridColumn);
            this.gridBand7.Columns.Add(this.billingEndDateGridColumn);
            this.gridBand7.MinWidth = 70;
            this.gridBand7.Name = "gridBand7";
            this.gridBand7.OptionsBand.ShowCaption = false;
            // 
            // billingStartDateGridColumn
            // 
            this.billingStartDateGridColumn.Caption = "Billing Start Date";
            this.billingStartDateGridColumn.ColumnEdit = this.billingStartDateRepositoryDateEdit;
            this.billingStartDateGridColumn.FieldName = "BillingStartDate";
            this.billingStartDateGridColumn.Name = "billingStartDateGridColumn";
            this.billingStartDateGridColumn.Visible = true;
            this.billingStartDateGridColumn.Width = 70;
            // 
            // billingStartDateRepositoryDateEdit
            // 
            this.billingStartDateRepositoryDateEdit.AutoHeight = false;
            this.billingStartDateRepositoryDateEdit.Name = "billingStartDateRepositoryDateEdit";
            this.billingStartDateRepositoryDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // billingEndDateGridColumn
            // 
            this.billingEndDateGridColumn.Caption = "Billing End Date";
            this.billingEndDateGridColumn.ColumnEdit = this.billingEndDateRepositoryDate;
            this.billingEndDateGridColumn.FieldName = "BillingEndDate";
            this.billingEndDateGridColumn.Name = "billingEndDateGridColumn";
            this.billingEndDateGridColumn.RowIndex = 1;
            this.billingEndDateGridColumn.Visible = true;
            this.billingEndDateGridColumn.Width = 70;
            // 
            // billingEndDateRepositoryDate
            // 
            this.billingEndDateRepositoryDate.AutoHeight = false;
            this.billingEndDateRepositoryDate.Name = "billingEndDateRepositoryDate";
            this.billingEndDateRepositoryDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gridBand8
            // 
            this.gridBand8.Caption = "gridBand8";
            this.gridBand8.Columns.Add(this.nextBilledDateGridColumn);
            this.gridBand8.Columns.Add(this.billingDayGridColumn);
            this.gridBand8.MinWidth = 70;
            this.gridBand8.Name = "gridBand8";
            this.gridBand8.OptionsBand.ShowCaption = false;
            // 
            // nextBilledDateGridColumn
            // 
            this.nextBilledDateGridColumn.Caption = "Next Billed Date";
            this.nextBilledDateGridColumn.ColumnEdit = this.nextBilledDateRepositoryDate;
            this.nextBilledDateGridColumn.FieldName = "NextBilledDate";
            this.nextBilledDateGridColumn.Name = "nextBilledDateGridColumn";
            this.nextBilledDateGridColumn.Visible = true;
            this.nextBilledDateGridColumn.Width = 70;
            // 
            // nextBilledDateRepositoryDate
            // 
            this.nextBilledDateRepositoryDate.AutoHeight = false;
            this.nextBilledDateRepositoryDate.Name = "nextBilledDateRepositoryDate";
            this.nextBilledDateRepositoryDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // billingDayGridColumn
            // 
            this.billingDayGridColumn.Caption = "Billing Day";
            this.billingDayGridColumn.ColumnEdit = this.billingDayRepositoryBillingDayComboBox;
            this.billingDayGridColumn.FieldName = "BillingDay";
            this.billingDayGridColumn.Name = "billingDayGridColumn";
            this.billingDayGridColumn.RowIndex = 1;
            this.billingDayGridColumn.Visible = true;
            this.billingDayGridColumn.Width = 70;
            // 
            // billingDayRepositoryBillingDayComboBox
            // 
            this.billingDayRepositoryBillingDayComboBox.AutoHeight = false;
            this.billingDayRepositoryBillingDayComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.billingDayRepositoryBillingDayComboBox.Name = "billingDayRepositoryBillingDayComboBox";
            // 
            // gridBand10
            // 
            this.gridBand10.Caption = "gridBand10";
            this.gridBand10.Columns.Add(this.BillingCycleGridColumn);
            this.gridBand10.Columns.Add(this.lastBilledDateGridColumn);
            this.gridBand10.MinWidth = 110;
            this.gridBand10.Name = "gridBand10";
            this.gridBand10.OptionsBand.ShowCaption = false;
            this.gridBand10.Width = 110;
            // 
            // BillingCycleGridColumn
            // 
            this.BillingCycleGridColumn.Caption = "Billing Cycle";
            this.BillingCycleGridColumn.ColumnEdit = this.BillingCycleTextEdit;
            this.BillingCycleGridColumn.FieldName = "BillingCycle";
            this.BillingCycleGridColumn.Name = "BillingCycleGridColumn";
            this.BillingCycleGridColumn.OptionsColumn.AllowEdit = false;
            this.BillingCycleGridColumn.OptionsColumn.AllowFocus = false;
            this.BillingCycleGridColumn.OptionsColumn.ReadOnly = true;
            this.BillingCycleGridColumn.Visible = true;
            this.BillingCycleGridColumn.Width = 110;
            // 
            // BillingCycleTextEdit
            // 
            this.BillingCycleTextEdit.AutoHeight = false;
            this.BillingCycleTextEdit.Name = "BillingCycleTextEdit";
            // 
            // lastBilledDateGridColumn
            // 
            this.lastBilledDateGridColumn.Caption = "Last Billed Date";
            this.lastBilledDateGridColumn.ColumnEdit = this.lastBilledDateRepositoryDate;
            this.lastBilledDateGridColumn.FieldName = "LastBilledDate";
            this.lastBilledDateGridColumn.Name = "lastBilledDateGridColumn";
            this.lastBilledDateGridColumn.OptionsColumn.AllowEdit = false;
            this.lastBilledDateGridColumn.OptionsColumn.AllowFocus = false;
            this.lastBilledDateGridColumn.OptionsColumn.ReadOnly = true;
            this.lastBilledDateGridColumn.RowIndex = 1;
            this.lastBilledDateGridColumn.Visible = true;
            this.lastBilledDateGridColumn.Width = 110;
            // 
            // lastBilledDateRepositoryDate
            // 
            this.lastBilledDateRepositoryDate.AutoHeight = false;
            this.lastBilledDateRepositoryDate.Name = "lastBilledDateRepositoryDate";
            this.lastBilledDateRepositoryDate.ReadOnly = true;
            this.lastBilledDateRepositoryDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // billingStatusGridColumn
            // 
            this.billingStatusGridColumn.Caption = "Billing ActivityStatus";
            this.billingStatusGridColumn.FieldName = "LineItemBillingStatus";
            this.billingStatusGridColumn.Name = "billingStatusGridColumn";
            this.billingStatusGridColumn.RowIndex = 2;
            this.billingStatusGridColumn.Visible = true;
            this.billingStatusGridColumn.Width = 67;
            // 
            // itemIsNonInventoryGridColumn
            // 
            this.itemIsNonInventoryGridColumn.Caption = "Non-Inventory";
            this.itemIsNonInventoryGridColumn.FieldName = "ItemIsNonInventory";
            this.itemIsNonInventoryGridColumn.Name = "itemIsNonInventoryGridColumn";
            this.itemIsNonInventoryGridColumn.Width = 23;
            // 
            // continuousBillingGridColumn
            // 
            this.continuousBillingGridColumn.Caption = "Continuous Billing";
            this.continuousBillingGridColumn.FieldName = "ContinuousBilling";
            this.continuousBillingGridColumn.Name = "continuousBillingGridColumn";
            this.continuousBillingGridColumn.RowIndex = 1;
            this.continuousBillingGridColumn.Width = 59;
            // 
            // numberOfPaymentsGridColumn
            // 
            this.numberOfPaymentsGridColumn.Caption = "Number of Payments";
            this.numberOfPaymentsGridColumn.FieldName = "NumberOfPayments";
            this.numberOfPaymentsGridColumn.Name = "numberOfPaymentsGridColumn";
            this.numberOfPaymentsGridColumn.Width = 55;
            // 
            // originatingUnitPriceGridColumn
            // 
            this.originatingUnitPriceGridColumn.Caption = "Originating Unit Price";
            this.originatingUnitPriceGridColumn.FieldName = "OriginatingUnitPrice";
            this.originatingUnitPriceGridColumn.Name = "originatingUnitPriceGridColumn";
            this.originatingUnitPriceGridColumn.RowIndex = 1;
            this.originatingUnitPriceGridColumn.Width = 20;
            // 
            // originatingUnitCostGridColumn
            // 
            this.originatingUnitCostGridColumn.Caption = "Originating Unit Cost";
            this.originatingUnitCostGridColumn.FieldName = "OriginatingUnitCost";
            this.originatingUnitCostGridColumn.Name = "originatingUnitCostGridColumn";
            this.originatingUnitCostGridColumn.RowIndex = 1;
            this.originatingUnitCostGridColumn.Width = 20;
            // 
            // currencyIdGridColumn
            // 
            this.currencyIdGridColumn.Caption = "Currency ID";
            this.currencyIdGridColumn.FieldName = "CurrencyId";
            this.currencyIdGridColumn.Name = "currencyIdGridColumn";
            this.currencyIdGridColumn.RowIndex = 1;
            this.currencyIdGridColumn.Width = 20;
            // 
            // originatingMarkdownAmountGridColumn
            // 
            this.originatingMarkdownAmountGridColumn.Caption = "Originating Markdown Amount";
            this.originatingMarkdownAmountGridColumn.FieldName = "OriginatingMarkdownAmount";
            this.originatingMarkdownAmountGridColumn.Name = "originatingMarkdownAmountGridColumn";
            this.originatingMarkdownAmountGridColumn.Width = 20;
            // 
            // markdownTypeGridColumn
            // 
            this.markdownTypeGridColumn.Caption = "Markdown Type";
            this.markdownTypeGridColumn.FieldName = "MarkdownType";
            this.markdownTypeGridColumn.Name = "markdownTypeGridColumn";
            this.markdownTypeGridColumn.Width = 20;
            // 
            // markdownPercentGridColumn
            // 
            this.markdownPercentGridColumn.Caption = "Markdown Percent";
            this.markdownPercentGridColumn.FieldName = "MarkdownPercent";
            this.markdownPercentGridColumn.Name = "markdownPercentGridColumn";
            this.markdownPercentGridColumn.Width = 20;
            // 
            // originatingExtendedCostGridColumn
            // 
            this.originatingExtendedCostGridColumn.Caption = "Originating Extended Cost";
            this.originatingExtendedCostGridColumn.FieldName = "OriginatingExtendedCost";
            this.originatingExtendedCostGridColumn.Name = "originatingExtendedCostGridColumn";
            this.originatingExtendedCostGridColumn.Width = 31;
            // 
            // originatingExtendedPriceGridColumn
            // 
            this.originatingExtendedPriceGridColumn.Caption = "Originating Extended Price";
            this.originatingExtendedPriceGridColumn.FieldName = "OriginatingExtendedPrice";
            this.originatingExtendedPriceGridColumn.Name = "originatingExtendedPriceGridColumn";
            this.originatingExtendedPriceGridColumn.Width = 31;
            // 
            // locationCodeGridColumn
            // 
            this.locationCodeGridColumn.Caption = "Location Code";
            this.locationCodeGridColumn.FieldName = "SiteId";
            this.locationCodeGridColumn.Name = "locationCodeGridColumn";
            this.locationCodeGridColumn.Width = 31;
            // 
            // salesAccountIndexGridColumn
            // 
            this.salesAccountIndexGridColumn.Caption = "Sales Account Index";
            this.salesAccountIndexGridColumn.FieldName = "SalesAccountIndex";
            this.salesAccountIndexGridColumn.Name = "salesAccountIndexGridColumn";
            this.salesAccountIndexGridColumn.Width = 31;
            // 
            // accountsReceivableAccountIndexGridColumn
            // 
            this.accountsReceivableAccountIndexGridColumn.Caption = "Accounts Receivable Account Index";
            this.accountsReceivableAccountIndexGridColumn.FieldName = "AccountsReceivableAccountIndex";
            this.accountsReceivableAccountIndexGridColumn.Name = "accountsReceivableAccountIndexGridColumn";
            this.accountsReceivableAccountIndexGridColumn.Width = 31;
            // 
            // deferredRevenueAccountIndexGridColumn
            // 
            this.deferredRevenueAccountIndexGridColumn.Caption = "Deferred Revenue Account Index";
            this.deferredRevenueAccountIndexGridColumn.FieldName = "DeferredRevenueAccountIndex";
            this.deferredRevenueAccountIndexGridColumn.Name = "deferredRevenueAccountIndexGridColumn";
            this.deferredRevenueAccountIndexGridColumn.RowIndex = 1;
            this.deferredRevenueAccountIndexGridColumn.Visible = true;
            this.deferredRevenueAccountIndexGridColumn.Width = 22;
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.statusBar,
            this.toolBar});
            this.barManager.CloseButtonAffectAllTabs = false;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.saveButton,
            this.clearButton,
            this.deleteButton,
            this.printButton,
            this.barButtonItem6,
            this.previousBarButton,
            this.nextBarButton,
            this.barButtonItem9,
            this.barButtonItem10,
            this.helpButton,
            this.noteButton,
            this.barButtonItem14,
            this.barButtonItem15,
            this.skipCycleButton,
            this.LastBarButton,
            this.contractSortByBarEditItem,
            this.invoiceHistoryButton,
            this.copyButton,
            this.otherReportBarItem,
            this.contractReportBarItem,
            statusBarSpacer,
            toolBarSpacer,
            this.NewBarButtonItem,
			this.ActivityStatusBarEditItem,
            });
            this.barManager.MaxItemId = 40;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemContractSortByComboBox,
            this.statusBarSpacerEdit,
            this.toolBarSpacerEdit,
			this.activityStatusRepositoryItemTextEdit});
            this.barManager.ShowFullMenus = true;
            this.barManager.StatusBar = this.statusBar;
            // 
            // statusBar
            // 
            this.statusBar.BarName = "rcbStatusBar";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.previousBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.nextBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.LastBarButton),
            new DevExpress.XtraBars.LinkPersistInfo
                (DevExpress.XtraBars.BarLinkUserDefines.EditWidth, this.contractSortByBarEditItem,"",false,true,true,184),
            new DevExpress.XtraBars.LinkPersistInfo(statusBarSpacer,true),
            new DevExpress.XtraBars.LinkPersistInfo
                (DevExpress.XtraBars.BarLinkUserDefines.EditWidth,this.ActivityStatusBarEditItem,"",true,true,true,127),
            new DevExpress.XtraBars.LinkPersistInfo(this.noteButton,true),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpButton)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableClose = true;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.DrawSizeGrip = true;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "RCB ActivityStatus Bar";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "First Contract";
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCBContractEntryForm));
            this.barButtonItem6.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.Glyph")));
            this.barButtonItem6.Hint = Messages.BarButtonFirst;
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.firstBarButton_ItemClick);
            // 
            // previousBarButton
            // 
            this.previousBarButton.Caption = "Previous Contract";
            this.previousBarButton.Glyph = ((System.Drawing.Image)(resources.GetObject("previousBarButton.Glyph")));
            this.previousBarButton.Hint = Messages.BarButtonPrev;
            this.previousBarButton.Id = 6;
            this.previousBarButton.Name = "previousBarButton";
            this.previousBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.previousBarButton_ItemClick);
            // 
            // nextBarButton
            // 
            this.nextBarButton.Caption = "Next Contract";
            this.nextBarButton.Glyph = ((System.Drawing.Image)(resources.GetObject("nextBarButton.Glyph")));
            this.nextBarButton.Hint = Messages.BarButtonNext;
            this.nextBarButton.Id = 7;
            this.nextBarButton.Name = "nextBarButton";
            this.nextBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.nextBarButton_ItemClick);
            // 
            // LastBarButton
            // 
            this.LastBarButton.Caption = "Last Contract";
            this.LastBarButton.Glyph = ((System.Drawing.Image)(resources.GetObject("LastBarButton.Glyph")));
            this.LastBarButton.Hint = Messages.BarButtonLast;
            this.LastBarButton.Id = 21;
            this.LastBarButton.Name = "LastBarButton";
            this.LastBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lastBarButton_ItemClick);
            // 
            // contractSortByBarEditItem
            // 
            this.contractSortByBarEditItem.Caption = "SortBy";
            this.contractSortByBarEditItem.Edit = this.repositoryItemContractSortByComboBox;
            this.contractSortByBarEditItem.Id = 23;
            this.contractSortByBarEditItem.Name = "contractSortByBarEditItem";
            this.contractSortByBarEditItem.Width = 240;
            // 
            // repositoryItemContractSortByComboBox
            // 
            this.repositoryItemContractSortByComboBox.AutoHeight = false;
            this.repositoryItemContractSortByComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemContractSortByComboBox.Name = "repositoryItemContractSortByComboBox";
            this.repositoryItemContractSortByComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // statusBarSpacer
            // 
            this.statusBarSpacer.AutoFillWidth = true;
            this.statusBarSpacer.CanOpenEdit = false;
            this.statusBarSpacer.Edit = this.statusBarSpacerEdit;
            this.statusBarSpacer.Id = 29;
            this.statusBarSpacer.Name = "statusBarSpacer";
            // 
            // statusBarSpacerEdit
            // 
            this.statusBarSpacerEdit.AllowFocused = false;
            this.statusBarSpacerEdit.Appearance.Options.UseBackColor = true;
            this.statusBarSpacerEdit.AutoHeight = false;
            this.statusBarSpacerEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusBarSpacerEdit.Name = "statusBarSpacerEdit";
            this.statusBarSpacerEdit.ReadOnly = true;
            this.ActivityStatusBarEditItem.CanOpenEdit = false;
        }
	}
}
