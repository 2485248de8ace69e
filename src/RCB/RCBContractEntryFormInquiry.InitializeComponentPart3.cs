/*
 * Sets up the read-only banded line grid, where each band stacks two or three columns by RowIndex,
 * then the bar manager, status bar and first navigation buttons.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace RCB
{
    public partial class RCBContractEntryFormInquiry
    {
        /// <summary>
        /// Only sets properties on existing fields, so those objects must already be created;
        /// resources supplies the navigation button glyph images.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCBContractEntryFormInquiry));
            //
            // contractLineGridView
            //
            contractLineGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            itemNumberGridColumn,
            unitOfMeasureGridColumn,
            itemDescriptionGridColumn,
            billingStatusGridColumn,
            itemQuantityGridColumn,
            itemIsNonInventoryGridColumn,
            billingFrequencyGridColumn,
            billingDayGridColumn,
            userDefinedFrequencyDaysGridColumn,
            lastBilledDateGridColumn,
            nextBilledDateGridColumn,
            billingStartDateGridColumn,
            billingEndDateGridColumn,
            continuousBillingGridColumn,
            numberOfPaymentsGridColumn,
            unitPriceGridColumn,
            originatingUnitPriceGridColumn,
            unitCostGridColumn,
            originatingUnitCostGridColumn,
            currencyIdGridColumn,
            markdownAmountGridColumn,
            originatingMarkdownAmountGridColumn,
            markdownTypeGridColumn,
            markdownPercentGridColumn,
            extendedCostGridColumn,
            originatingExtendedCostGridColumn,
            priceLevelIdGridColumn,
            isContractPriceGridColumn,
            extendedPriceGridColumn,
            originatingExtendedPriceGridColumn,
            commentIdGridColumn,
            locationCodeGridColumn,
            salesAccountIndexGridColumn,
            accountsReceivableAccountIndexGridColumn,
            deferredRevenueAccountIndexGridColumn,
            inactiveGridColumn,
            BillingCycleGridColumn,
            MarkdownEndDateGridColumn});
            this.contractLineGridView.CustomizationFormBounds = new System.Drawing.Rectangle(816, 474, 208, 156);
            this.contractLineGridView.GridControl = this.lineGrid;
            this.contractLineGridView.HorzScrollStep = 1;
            this.contractLineGridView.Name = "contractLineGridView";
            this.contractLineGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.contractLineGridView.OptionsCustomization.AllowRowSizing = true;
            this.contractLineGridView.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.contractLineGridView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.contractLineGridView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.contractLineGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.contractLineGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.contractLineGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.contractLineGridView.OptionsView.ShowGroupPanel = false;
            this.contractLineGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.contractLineGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mainContractLineGridView_CustomDrawCell);
            this.contractLineGridView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.contractLineGridView_MasterRowGetChildList);
            this.contractLineGridView.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.contractLineGridView_MasterRowGetRelationName);
            this.contractLineGridView.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(this.contractLineGridView_MasterRowGetRelationCount);
            this.contractLineGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.contractLineGridView_PopupMenuShowing);
            this.contractLineGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mainContractLineGridView_ShowingEditor);
            this.contractLineGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mainContractLineGridView_FocusedRowChanged);
            this.contractLineGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.contractLineGridView_ValidateRow);
            this.contractLineGridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.mainContractLineGridView_CustomColumnDisplayText);
            this.contractLineGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contractLineGridView_MouseDown);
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
            this.itemNumberGridColumn.Caption = "Item Number";
            this.itemNumberGridColumn.ColumnEdit = this.itemNumberRepositoryButtonEdit;
            this.itemNumberGridColumn.FieldName = "ItemNumber";
            this.itemNumberGridColumn.Name = "itemNumberGridColumn";
            this.itemNumberGridColumn.OptionsColumn.AllowEdit = false;
            this.itemNumberGridColumn.OptionsColumn.ReadOnly = true;
            this.itemNumberGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.itemNumberGridColumn.Visible = true;
            this.itemNumberGridColumn.Width = 140;
            //
            // itemNumberRepositoryButtonEdit
            //
            this.itemNumberRepositoryButtonEdit.AutoHeight = false;
            this.itemNumberRepositoryButtonEdit.CharacterCasing = CharacterCasing.Upper;
            this.itemNumberRepositoryButtonEdit.MaxLength = 30;
            this.itemNumberRepositoryButtonEdit.Name = "itemNumberRepositoryButtonEdit";
            this.itemNumberRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemNumberButtonEdit_ButtonClick);
            //
            // itemDescriptionGridColumn
            //
            this.itemDescriptionGridColumn.Caption = "Item Description";
            this.itemDescriptionGridColumn.ColumnEdit = this.itemDescriptionRepositoryTextEdit;
            this.itemDescriptionGridColumn.FieldName = "ItemDescription";
            this.itemDescriptionGridColumn.Name = "itemDescriptionGridColumn";
            this.itemDescriptionGridColumn.OptionsColumn.AllowEdit = false;
            this.itemDescriptionGridColumn.OptionsColumn.ReadOnly = true;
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
            // gridBand10
            //
            this.gridBand10.Caption = "gridBand10";
            this.gridBand10.Columns.Add(this.isContractPriceGridColumn);
            this.gridBand10.Columns.Add(this.inactiveGridColumn);
            this.gridBand10.MinWidth = 60;
            this.gridBand10.Name = "gridBand10";
            this.gridBand10.OptionsBand.ShowCaption = false;
            this.gridBand10.Width = 60;
            //
            // isContractPriceGridColumn
            //
            this.isContractPriceGridColumn.Caption = "Contract Price";
            this.isContractPriceGridColumn.ColumnEdit = this.IsContractPriceCheckEdit;
            this.isContractPriceGridColumn.FieldName = "IsContractPrice";
            this.isContractPriceGridColumn.Name = "isContractPriceGridColumn";
            this.isContractPriceGridColumn.OptionsColumn.AllowEdit = false;
            this.isContractPriceGridColumn.OptionsColumn.FixedWidth = true;
            this.isContractPriceGridColumn.OptionsColumn.ReadOnly = true;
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
            this.inactiveGridColumn.OptionsColumn.AllowEdit = false;
            this.inactiveGridColumn.OptionsColumn.FixedWidth = true;
            this.inactiveGridColumn.OptionsColumn.ReadOnly = true;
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
            // gridBand11
            //
            this.gridBand11.Caption = "gridBand11";
            this.gridBand11.Columns.Add(this.itemQuantityGridColumn);
            this.gridBand11.Columns.Add(this.priceLevelIdGridColumn);
            this.gridBand11.MinWidth = 80;
            this.gridBand11.Name = "gridBand11";
            this.gridBand11.OptionsBand.ShowCaption = false;
            this.gridBand11.Width = 80;
            //
            // itemQuantityGridColumn
            //
            this.itemQuantityGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.itemQuantityGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.itemQuantityGridColumn.Caption = "Item Quantity";
            this.itemQuantityGridColumn.ColumnEdit = this.itemQuantityRepositoryTextEdit;
            this.itemQuantityGridColumn.FieldName = "ItemQuantity";
            this.itemQuantityGridColumn.Name = "itemQuantityGridColumn";
            this.itemQuantityGridColumn.OptionsColumn.AllowEdit = false;
            this.itemQuantityGridColumn.OptionsColumn.ReadOnly = true;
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
            this.priceLevelIdGridColumn.Caption = "Price Level ID";
            this.priceLevelIdGridColumn.ColumnEdit = this.priceLevelRepositoryButtonEdit;
            this.priceLevelIdGridColumn.FieldName = "PriceLevelId";
            this.priceLevelIdGridColumn.Name = "priceLevelIdGridColumn";
            this.priceLevelIdGridColumn.OptionsColumn.AllowEdit = false;
            this.priceLevelIdGridColumn.OptionsColumn.ReadOnly = true;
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
            this.priceLevelRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(priceLevelRepositoryButtonEdit_ButtonPressed);
            //
            // gridBand12
            //
            this.gridBand12.Caption = "gridBand12";
            this.gridBand12.Columns.Add(this.unitOfMeasureGridColumn);
            this.gridBand12.Columns.Add(this.markdownAmountGridColumn);
            this.gridBand12.MinWidth = 80;
            this.gridBand12.Name = "gridBand12";
            this.gridBand12.OptionsBand.ShowCaption = false;
            this.gridBand12.Width = 80;
            //
            // unitOfMeasureGridColumn
            //
            this.unitOfMeasureGridColumn.Caption = "Unit of Measure";
            this.unitOfMeasureGridColumn.ColumnEdit = this.unitOfMeasureRepositoryButtonEdit;
            this.unitOfMeasureGridColumn.FieldName = "UnitOfMeasureId";
            this.unitOfMeasureGridColumn.Name = "unitOfMeasureGridColumn";
            this.unitOfMeasureGridColumn.OptionsColumn.AllowEdit = false;
            this.unitOfMeasureGridColumn.OptionsColumn.ReadOnly = true;
            this.unitOfMeasureGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.unitOfMeasureGridColumn.Visible = true;
            this.unitOfMeasureGridColumn.Width = 60;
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
            this.markdownAmountGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.markdownAmountGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.markdownAmountGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.markdownAmountGridColumn.Caption = "Markdown Amount";
            this.markdownAmountGridColumn.ColumnEdit = this.markdownAmountRepositoryButtonEdit;
            this.markdownAmountGridColumn.FieldName = "MarkdownAmount";
            this.markdownAmountGridColumn.Name = "markdownAmountGridColumn";
            this.markdownAmountGridColumn.OptionsColumn.AllowEdit = false;
            this.markdownAmountGridColumn.OptionsColumn.ReadOnly = true;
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
            // gridBand1
            //
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.Columns.Add(this.unitPriceGridColumn);
            this.gridBand1.Columns.Add(this.MarkdownEndDateGridColumn);
            this.gridBand1.MinWidth = 80;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 80;
            //
            // unitPriceGridColumn
            //
            this.unitPriceGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.unitPriceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.unitPriceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.unitPriceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.unitPriceGridColumn.Caption = "Unit Price";
            this.unitPriceGridColumn.ColumnEdit = this.unitPriceRepositoryTextEdit;
            this.unitPriceGridColumn.FieldName = "UnitPrice";
            this.unitPriceGridColumn.Name = "unitPriceGridColumn";
            this.unitPriceGridColumn.OptionsColumn.AllowEdit = false;
            this.unitPriceGridColumn.OptionsColumn.FixedWidth = true;
            this.unitPriceGridColumn.OptionsColumn.ReadOnly = true;
            this.unitPriceGridColumn.Visible = true;
            this.unitPriceGridColumn.Width = 80;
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
            this.MarkdownEndDateGridColumn.OptionsColumn.AllowEdit = false;
            this.MarkdownEndDateGridColumn.OptionsColumn.FixedWidth = true;
            this.MarkdownEndDateGridColumn.OptionsColumn.ReadOnly = true;
            this.MarkdownEndDateGridColumn.RowIndex = 1;
            this.MarkdownEndDateGridColumn.Visible = true;
            this.MarkdownEndDateGridColumn.Width = 80;
            //
            // MarkdownEndDateEdit
            //
            this.MarkdownEndDateEdit.AutoHeight = false;
            this.MarkdownEndDateEdit.Name = "MarkdownEndDateEdit";
            this.MarkdownEndDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            //
            // gridBand2
            //
            this.gridBand2.Caption = "gridBand2";
            this.gridBand2.Columns.Add(this.extendedCostGridColumn);
            this.gridBand2.Columns.Add(this.extendedPriceGridColumn);
            this.gridBand2.Columns.Add(this.unitCostGridColumn);
            this.gridBand2.MinWidth = 80;
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.OptionsBand.ShowCaption = false;
            this.gridBand2.Width = 80;
            //
            // extendedCostGridColumn
            //
            this.extendedCostGridColumn.Caption = "Extended Cost";
            this.extendedCostGridColumn.FieldName = "ExtendedCost";
            this.extendedCostGridColumn.Name = "extendedCostGridColumn";
            this.extendedCostGridColumn.OptionsColumn.AllowEdit = false;
            this.extendedCostGridColumn.OptionsColumn.ReadOnly = true;
            this.extendedCostGridColumn.Width = 80;
            //
            // extendedPriceGridColumn
            //
            this.extendedPriceGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.extendedPriceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.extendedPriceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.extendedPriceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.extendedPriceGridColumn.Caption = "Extended Price";
            this.extendedPriceGridColumn.ColumnEdit = this.extendedPriceRepositoryTextEdit;
            this.extendedPriceGridColumn.FieldName = "ExtendedPrice";
            this.extendedPriceGridColumn.Name = "extendedPriceGridColumn";
            this.extendedPriceGridColumn.OptionsColumn.AllowEdit = false;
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
            this.unitCostGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.unitCostGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.unitCostGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.unitCostGridColumn.Caption = "Unit Cost";
            this.unitCostGridColumn.ColumnEdit = this.unitCostRepositoryTextEdit;
            this.unitCostGridColumn.FieldName = "UnitCost";
            this.unitCostGridColumn.Name = "unitCostGridColumn";
            this.unitCostGridColumn.OptionsColumn.AllowEdit = false;
            this.unitCostGridColumn.OptionsColumn.ReadOnly = true;
            this.unitCostGridColumn.RowIndex = 1;
            this.unitCostGridColumn.Visible = true;
            this.unitCostGridColumn.Width = 80;
            //
            // unitCostRepositoryTextEdit
            //
            this.unitCostRepositoryTextEdit.AutoHeight = false;
            this.unitCostRepositoryTextEdit.Name = "unitCostRepositoryTextEdit";
            //
            // gridBand3
            //
            this.gridBand3.Caption = "gridBand3";
            this.gridBand3.Columns.Add(this.billingFrequencyGridColumn);
            this.gridBand3.Columns.Add(this.userDefinedFrequencyDaysGridColumn);
            this.gridBand3.Columns.Add(this.commentIdGridColumn);
            this.gridBand3.MinWidth = 90;
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.OptionsBand.ShowCaption = false;
            this.gridBand3.Width = 95;
            //
            // billingFrequencyGridColumn
            //
            this.billingFrequencyGridColumn.Caption = "Billing Frequency";
            this.billingFrequencyGridColumn.ColumnEdit = this.billingFrequencyRepositoryComboBox;
            this.billingFrequencyGridColumn.FieldName = "LineBillingFrequency";
            this.billingFrequencyGridColumn.MinWidth = 75;
            this.billingFrequencyGridColumn.Name = "billingFrequencyGridColumn";
            this.billingFrequencyGridColumn.OptionsColumn.AllowEdit = false;
            this.billingFrequencyGridColumn.OptionsColumn.ReadOnly = true;
            this.billingFrequencyGridColumn.Visible = true;
            //
            // billingFrequencyRepositoryComboBox
            //
            this.billingFrequencyRepositoryComboBox.AutoHeight = false;
            this.billingFrequencyRepositoryComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.billingFrequencyRepositoryComboBox.Name = "billingFrequencyRepositoryComboBox";
            this.billingFrequencyRepositoryComboBox.SelectedIndexChanged += new System.EventHandler(this.billingFrequencyRepositoryComboBox_SelectedIndexChanged);
            //
            // userDefinedFrequencyDaysGridColumn
            //
            this.userDefinedFrequencyDaysGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.userDefinedFrequencyDaysGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.userDefinedFrequencyDaysGridColumn.Caption = "User-Defined Frequency Days";
            this.userDefinedFrequencyDaysGridColumn.ColumnEdit = this.userDefinedFrequencyDaysRepositoryTextEdit;
            this.userDefinedFrequencyDaysGridColumn.FieldName = "UserDefinedFrequencyDays";
            this.userDefinedFrequencyDaysGridColumn.Name = "userDefinedFrequencyDaysGridColumn";
            this.userDefinedFrequencyDaysGridColumn.OptionsColumn.AllowEdit = false;
            this.userDefinedFrequencyDaysGridColumn.OptionsColumn.ReadOnly = true;
            this.userDefinedFrequencyDaysGridColumn.Visible = true;
            this.userDefinedFrequencyDaysGridColumn.Width = 20;
            //
            // userDefinedFrequencyDaysRepositoryTextEdit
            //
            this.userDefinedFrequencyDaysRepositoryTextEdit.AutoHeight = false;
            this.userDefinedFrequencyDaysRepositoryTextEdit.MaxLength = 5;
            this.userDefinedFrequencyDaysRepositoryTextEdit.Name = "userDefinedFrequencyDaysRepositoryTextEdit";
            //
            // commentIdGridColumn
            //
            this.commentIdGridColumn.Caption = "Comment ID";
            this.commentIdGridColumn.ColumnEdit = this.commentIdRepositoryButtonEdit;
            this.commentIdGridColumn.FieldName = "CommentId";
            this.commentIdGridColumn.Name = "commentIdGridColumn";
            this.commentIdGridColumn.OptionsColumn.AllowEdit = false;
            this.commentIdGridColumn.OptionsColumn.ReadOnly = true;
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
            this.commentIdRepositoryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(commentIdRepositoryButtonEdit_ButtonPressed);
            //
            // gridBand4
            //
            this.gridBand4.Caption = "gridBand4";
            this.gridBand4.Columns.Add(this.billingStartDateGridColumn);
            this.gridBand4.Columns.Add(this.billingEndDateGridColumn);
            this.gridBand4.MinWidth = 70;
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.OptionsBand.ShowCaption = false;
            //
            // billingStartDateGridColumn
            //
            this.billingStartDateGridColumn.Caption = "Billing Start Date";
            this.billingStartDateGridColumn.ColumnEdit = this.billingStartDateRepositoryDateEdit;
            this.billingStartDateGridColumn.FieldName = "BillingStartDate";
            this.billingStartDateGridColumn.Name = "billingStartDateGridColumn";
            this.billingStartDateGridColumn.OptionsColumn.AllowEdit = false;
            this.billingStartDateGridColumn.OptionsColumn.ReadOnly = true;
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
            this.billingEndDateGridColumn.OptionsColumn.AllowEdit = false;
            this.billingEndDateGridColumn.OptionsColumn.ReadOnly = true;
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
            // gridBand5
            //
            this.gridBand5.Caption = "gridBand5";
            this.gridBand5.Columns.Add(this.nextBilledDateGridColumn);
            this.gridBand5.Columns.Add(this.billingDayGridColumn);
            this.gridBand5.MinWidth = 70;
            this.gridBand5.Name = "gridBand5";
            this.gridBand5.OptionsBand.ShowCaption = false;
            //
            // nextBilledDateGridColumn
            //
            this.nextBilledDateGridColumn.Caption = "Next Billed Date";
            this.nextBilledDateGridColumn.ColumnEdit = this.nextBilledDateRepositoryDate;
            this.nextBilledDateGridColumn.FieldName = "NextBilledDate";
            this.nextBilledDateGridColumn.Name = "nextBilledDateGridColumn";
            this.nextBilledDateGridColumn.OptionsColumn.AllowEdit = false;
            this.nextBilledDateGridColumn.OptionsColumn.ReadOnly = true;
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
            this.billingDayGridColumn.OptionsColumn.AllowEdit = false;
            this.billingDayGridColumn.OptionsColumn.ReadOnly = true;
            this.billingDayGridColumn.RowIndex = 1;
            this.billingDayGridColumn.Visible = true;
            this.billingDayGridColumn.Width = 70;
            //
            // billingDayRepositoryBillingDayComboBox
            //
            this.billingDayRepositoryBillingDayComboBox.AutoHeight = false;
            this.billingDayRepositoryBillingDayComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.billingDayRepositoryBillingDayComboBox.Name = "billingDayRepositoryBillingDayComboBox";
            //
            // gridBand6
            //
            this.gridBand6.Caption = "gridBand6";
            this.gridBand6.Columns.Add(this.BillingCycleGridColumn);
            this.gridBand6.Columns.Add(this.lastBilledDateGridColumn);
            this.gridBand6.MinWidth = 110;
            this.gridBand6.Name = "gridBand6";
            this.gridBand6.OptionsBand.ShowCaption = false;
            this.gridBand6.Width = 110;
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
            this.billingStatusGridColumn.OptionsColumn.AllowEdit = false;
            this.billingStatusGridColumn.OptionsColumn.ReadOnly = true;
            this.billingStatusGridColumn.RowIndex = 2;
            this.billingStatusGridColumn.Width = 67;
            //
            // itemIsNonInventoryGridColumn
            //
            this.itemIsNonInventoryGridColumn.Caption = "Non-Inventory";
            this.itemIsNonInventoryGridColumn.FieldName = "ItemIsNonInventory";
            this.itemIsNonInventoryGridColumn.Name = "itemIsNonInventoryGridColumn";
            this.itemIsNonInventoryGridColumn.OptionsColumn.AllowEdit = false;
            this.itemIsNonInventoryGridColumn.OptionsColumn.ReadOnly = true;
            this.itemIsNonInventoryGridColumn.Width = 23;
            //
            // continuousBillingGridColumn
            //
            this.continuousBillingGridColumn.Caption = "Continuous Billing";
            this.continuousBillingGridColumn.FieldName = "ContinuousBilling";
            this.continuousBillingGridColumn.Name = "continuousBillingGridColumn";
            this.continuousBillingGridColumn.OptionsColumn.AllowEdit = false;
            this.continuousBillingGridColumn.OptionsColumn.ReadOnly = true;
            this.continuousBillingGridColumn.RowIndex = 1;
            this.continuousBillingGridColumn.Width = 59;
            //
            // numberOfPaymentsGridColumn
            //
            this.numberOfPaymentsGridColumn.Caption = "Number of Payments";
            this.numberOfPaymentsGridColumn.FieldName = "NumberOfPayments";
            this.numberOfPaymentsGridColumn.Name = "numberOfPaymentsGridColumn";
            this.numberOfPaymentsGridColumn.OptionsColumn.AllowEdit = false;
            this.numberOfPaymentsGridColumn.OptionsColumn.ReadOnly = true;
            this.numberOfPaymentsGridColumn.Width = 55;
            //
            // originatingUnitPriceGridColumn
            //
            this.originatingUnitPriceGridColumn.Caption = "Originating Unit Price";
            this.originatingUnitPriceGridColumn.FieldName = "OriginatingUnitPrice";
            this.originatingUnitPriceGridColumn.Name = "originatingUnitPriceGridColumn";
            this.originatingUnitPriceGridColumn.OptionsColumn.AllowEdit = false;
            this.originatingUnitPriceGridColumn.OptionsColumn.ReadOnly = true;
            this.originatingUnitPriceGridColumn.RowIndex = 1;
            this.originatingUnitPriceGridColumn.Width = 20;
            //
            // originatingUnitCostGridColumn
            //
            this.originatingUnitCostGridColumn.Caption = "Originating Unit Cost";
            this.originatingUnitCostGridColumn.FieldName = "OriginatingUnitCost";
            this.originatingUnitCostGridColumn.Name = "originatingUnitCostGridColumn";
            this.originatingUnitCostGridColumn.OptionsColumn.AllowEdit = false;
            this.originatingUnitCostGridColumn.OptionsColumn.ReadOnly = true;
            this.originatingUnitCostGridColumn.RowIndex = 1;
            this.originatingUnitCostGridColumn.Width = 20;
            //
            // currencyIdGridColumn
            //
            this.currencyIdGridColumn.Caption = "Currency ID";
            this.currencyIdGridColumn.FieldName = "CurrencyId";
            this.currencyIdGridColumn.Name = "currencyIdGridColumn";
            this.currencyIdGridColumn.OptionsColumn.AllowEdit = false;
            this.currencyIdGridColumn.OptionsColumn.ReadOnly = true;
            this.currencyIdGridColumn.RowIndex = 1;
            this.currencyIdGridColumn.Width = 20;
            //
            // originatingMarkdownAmountGridColumn
            //
            this.originatingMarkdownAmountGridColumn.Caption = "Originating Markdown Amount";
            this.originatingMarkdownAmountGridColumn.FieldName = "OriginatingMarkdownAmount";
            this.originatingMarkdownAmountGridColumn.Name = "originatingMarkdownAmountGridColumn";
            this.originatingMarkdownAmountGridColumn.OptionsColumn.AllowEdit = false;
            this.originatingMarkdownAmountGridColumn.OptionsColumn.ReadOnly = true;
            this.originatingMarkdownAmountGridColumn.Width = 20;
            //
            // markdownTypeGridColumn
            //
            this.markdownTypeGridColumn.Caption = "Markdown Type";
            this.markdownTypeGridColumn.FieldName = "MarkdownType";
            this.markdownTypeGridColumn.Name = "markdownTypeGridColumn";
            this.markdownTypeGridColumn.OptionsColumn.AllowEdit = false;
            this.markdownTypeGridColumn.OptionsColumn.ReadOnly = true;
            this.markdownTypeGridColumn.Width = 20;
            //
            // markdownPercentGridColumn
            //
            this.markdownPercentGridColumn.Caption = "Markdown Percent";
            this.markdownPercentGridColumn.FieldName = "MarkdownPercent";
            this.markdownPercentGridColumn.Name = "markdownPercentGridColumn";
            this.markdownPercentGridColumn.OptionsColumn.AllowEdit = false;
            this.markdownPercentGridColumn.OptionsColumn.ReadOnly = true;
            this.markdownPercentGridColumn.Width = 20;
            //
            // originatingExtendedCostGridColumn
            //
            this.originatingExtendedCostGridColumn.Caption = "Originating Extended Cost";
            this.originatingExtendedCostGridColumn.FieldName = "OriginatingExtendedCost";
            this.originatingExtendedCostGridColumn.Name = "originatingExtendedCostGridColumn";
            this.originatingExtendedCostGridColumn.OptionsColumn.AllowEdit = false;
            this.originatingExtendedCostGridColumn.OptionsColumn.ReadOnly = true;
            this.originatingExtendedCostGridColumn.Width = 31;
            //
            // originatingExtendedPriceGridColumn
            //
            this.originatingExtendedPriceGridColumn.Caption = "Originating Extended Price";
            this.originatingExtendedPriceGridColumn.FieldName = "OriginatingExtendedPrice";
            this.originatingExtendedPriceGridColumn.Name = "originatingExtendedPriceGridColumn";
            this.originatingExtendedPriceGridColumn.OptionsColumn.AllowEdit = false;
            this.originatingExtendedPriceGridColumn.OptionsColumn.ReadOnly = true;
            this.originatingExtendedPriceGridColumn.Width = 31;
            //
            // locationCodeGridColumn
            //
            this.locationCodeGridColumn.Caption = "Location Code";
            this.locationCodeGridColumn.FieldName = "SiteId";
            this.locationCodeGridColumn.Name = "locationCodeGridColumn";
            this.locationCodeGridColumn.OptionsColumn.AllowEdit = false;
            this.locationCodeGridColumn.OptionsColumn.ReadOnly = true;
            this.locationCodeGridColumn.Width = 31;
            //
            // salesAccountIndexGridColumn
            //
            this.salesAccountIndexGridColumn.Caption = "Sales Account Index";
            this.salesAccountIndexGridColumn.FieldName = "SalesAccountIndex";
            this.salesAccountIndexGridColumn.Name = "salesAccountIndexGridColumn";
            this.salesAccountIndexGridColumn.OptionsColumn.AllowEdit = false;
            this.salesAccountIndexGridColumn.OptionsColumn.ReadOnly = true;
            this.salesAccountIndexGridColumn.Width = 31;
            //
            // accountsReceivableAccountIndexGridColumn
            //
            this.accountsReceivableAccountIndexGridColumn.Caption = "Accounts Receivable Account Index";
            this.accountsReceivableAccountIndexGridColumn.FieldName = "AccountsReceivableAccountIndex";
            this.accountsReceivableAccountIndexGridColumn.Name = "accountsReceivableAccountIndexGridColumn";
            this.accountsReceivableAccountIndexGridColumn.OptionsColumn.AllowEdit = false;
            this.accountsReceivableAccountIndexGridColumn.OptionsColumn.ReadOnly = true;
            this.accountsReceivableAccountIndexGridColumn.Width = 31;
            //
            // deferredRevenueAccountIndexGridColumn
            //
            this.deferredRevenueAccountIndexGridColumn.Caption = "Deferred Revenue Account Index";
            this.deferredRevenueAccountIndexGridColumn.FieldName = "DeferredRevenueAccountIndex";
            this.deferredRevenueAccountIndexGridColumn.Name = "deferredRevenueAccountIndexGridColumn";
            this.deferredRevenueAccountIndexGridColumn.OptionsColumn.AllowEdit = false;
            this.deferredRevenueAccountIndexGridColumn.OptionsColumn.ReadOnly = true;
            this.deferredRevenueAccountIndexGridColumn.RowIndex = 1;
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
            this.statusBarSpacer,
            this.toolBarSpacer,
            this.NewBarButtonItem,
            this.ActivityStatusBarEditItem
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
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.contractSortByBarEditItem, "", false, true, true, 184),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBarSpacer, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.ActivityStatusBarEditItem,"",true,true,true,127),
            new DevExpress.XtraBars.LinkPersistInfo(this.noteButton, true),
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
        }
    }
}
