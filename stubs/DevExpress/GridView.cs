// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraGrid.Views.Grid, .BandedGrid, .Menu
// and their ViewInfo namespaces): the grid and banded views, their options and appearances (plain
// stored settings), master-detail through the grid's level tree, the find panel and hit tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The grid's own context menu; the stand-in grid has none of its own.</summary>
    public class GridViewMenu
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public bool InColumnPanel { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView
    {
        public GridOptionsView() { ShowGroupPanel = true; EnableAppearanceEvenRow = false; ShowBands = true; }
        public bool ShowGroupPanel { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowBands { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsBehavior
    {
        public GridOptionsBehavior() { Editable = true; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }
        /// <summary>
        /// Stored but never read here. In DevExpress, true collapses the other master rows when one
        /// of them expands.
        /// </summary>
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
    }

    public class GridOptionsSelection
    {
        public GridOptionsSelection() { EnableAppearanceFocusedCell = true; EnableAppearanceFocusedRow = true; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowRowSizing { get; set; }
        public bool ShowBandsInCustomizationForm { get; set; }
    }

    public class GridOptionsFind
    {
        /// <summary>
        /// Stored only. The find box here filters on every text change whatever the mode, while
        /// DevExpress can also wait for a click on its Find button.
        /// </summary>
        public FindMode FindMode { get; set; }
    }

    public class GridViewAppearances
    {
        private readonly Dictionary<string, AppearanceObject> _items = new Dictionary<string, AppearanceObject>();

        protected AppearanceObject Get(string name)
        {
            AppearanceObject appearance;
            if (!_items.TryGetValue(name, out appearance)) _items[name] = appearance = new AppearanceObject();
            return appearance;
        }

        public AppearanceObject ColumnFilterButton { get { return Get("ColumnFilterButton"); } }
        public AppearanceObject ColumnFilterButtonActive { get { return Get("ColumnFilterButtonActive"); } }
        public AppearanceObject Empty { get { return Get("Empty"); } }
        public AppearanceObject EvenRow { get { return Get("EvenRow"); } }
        public AppearanceObject FilterCloseButton { get { return Get("FilterCloseButton"); } }
        public AppearanceObject FilterPanel { get { return Get("FilterPanel"); } }
        public AppearanceObject FixedLine { get { return Get("FixedLine"); } }
        public AppearanceObject FocusedRow { get { return Get("FocusedRow"); } }
        public AppearanceObject FooterPanel { get { return Get("FooterPanel"); } }
        public AppearanceObject GroupButton { get { return Get("GroupButton"); } }
        public AppearanceObject GroupFooter { get { return Get("GroupFooter"); } }
        public AppearanceObject GroupPanel { get { return Get("GroupPanel"); } }
        public AppearanceObject GroupRow { get { return Get("GroupRow"); } }
        public AppearanceObject HeaderPanel { get { return Get("HeaderPanel"); } }
        public AppearanceObject HideSelectionRow { get { return Get("HideSelectionRow"); } }
        public AppearanceObject HorzLine { get { return Get("HorzLine"); } }
        public AppearanceObject OddRow { get { return Get("OddRow"); } }
        public AppearanceObject Preview { get { return Get("Preview"); } }
        public AppearanceObject Row { get { return Get("Row"); } }
        public AppearanceObject RowSeparator { get { return Get("RowSeparator"); } }
        public AppearanceObject SelectedRow { get { return Get("SelectedRow"); } }
        public AppearanceObject VertLine { get { return Get("VertLine"); } }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point) { Point = point; }
        public GridViewMenu Menu { get; set; }
        public Point Point { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class MasterRowGetRelationCountEventArgs : EventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public int RelationCount { get; set; }
    }

    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);

    public class MasterRowGetRelationNameEventArgs : EventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
        public string RelationName { get; set; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

    public class MasterRowGetChildListEventArgs : EventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
        public IList ChildList { get; set; }
    }

    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridView : ColumnView
    {
        private readonly GridOptionsView _optionsView = new GridOptionsView();
        private readonly GridOptionsBehavior _optionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsDetail _optionsDetail = new GridOptionsDetail();
        private readonly GridOptionsNavigation _optionsNavigation = new GridOptionsNavigation();
        private readonly GridOptionsSelection _optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsCustomization _optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsFind _optionsFind = new GridOptionsFind();
        private GridViewAppearances _appearance;
        private TextBox _findBox;

        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public GridViewAppearances Appearance { get { return _appearance ?? (_appearance = CreateAppearances()); } }

        internal virtual GridViewAppearances CreateAppearances() { return new GridViewAppearances(); }
        public GridOptionsView OptionsView { get { return _optionsView; } }
        public GridOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }
        public GridOptionsDetail OptionsDetail { get { return _optionsDetail; } }
        public GridOptionsNavigation OptionsNavigation { get { return _optionsNavigation; } }
        public GridOptionsSelection OptionsSelection { get { return _optionsSelection; } }
        public GridOptionsCustomization OptionsCustomization { get { return _optionsCustomization; } }
        public GridOptionsFind OptionsFind { get { return _optionsFind; } }
        public int HorzScrollStep { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }

        /// <summary>Always false: the stand-in grid neither drags nor sizes columns by itself.</summary>
        public bool IsDraggingState { get { return false; } }
        public bool IsSizingState { get { return false; } }

        /// <summary>The column whose header the mouse is pressing, else null.</summary>
        public GridColumn PressedColumn { get; private set; }

        public bool IsFindPanelVisible { get { return _findBox != null && _findBox.Visible; } }
        public string FindFilterText { get { return _findBox == null ? "" : _findBox.Text; } }

        public void ShowFindPanel()
        {
            if (_findBox == null)
            {
                _findBox = new TextBox();
                _findBox.Dock = DockStyle.Top;
                _findBox.TextChanged += delegate { ApplyFindFilter(_findBox.Text); };
            }
            if (Grid.Parent != null && _findBox.Parent != Grid.Parent)
            {
                Grid.Parent.Controls.Add(_findBox);
                _findBox.SendToBack();
            }
            _findBox.Visible = true;
        }

        public void HideFindPanel()
        {
            if (_findBox == null) return;
            _findBox.Text = "";
            _findBox.Visible = false;
        }

        /// <summary>Shows only the rows that hold the given text in one of their shown cells.</summary>
        public void ApplyFindFilter(string text)
        {
            if (_findBox != null && _findBox.Text != text) { _findBox.Text = text; return; }
            DataGridView grid = Grid;
            CurrencyManager manager = grid.BindingContext == null || DataSource == null ? null : (CurrencyManager)grid.BindingContext[DataSource];
            List<DataGridViewRow> found = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                bool match = string.IsNullOrEmpty(text);
                foreach (DataGridViewCell cell in row.Cells)
                    if (!match && cell.FormattedValue != null && cell.FormattedValue.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) match = true;
                if (match && !row.IsNewRow) found.Add(row);
            }
            // Mono's grid cannot hide the row at its list's position: the first row found takes the focus.
            if (manager != null && found.Count > 0 && !found.Contains(grid.Rows[manager.Position])) FocusedRowHandle = found[0].Index;
            foreach (DataGridViewRow row in grid.Rows)
                if (!row.IsNewRow && (manager == null || found.Count > 0 || row.Index != manager.Position)) row.Visible = found.Contains(row);
        }

        public GridHitInfo CalcHitInfo(Point point) { return FillHitInfo(new GridHitInfo(), point); }

        protected GridHitInfo FillHitInfo(GridHitInfo info, Point point)
        {
            DataGridView.HitTestInfo hit = Grid.HitTest(point.X, point.Y);
            info.Column = hit.ColumnIndex >= 0 ? Grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            info.InColumnPanel = hit.Type == DataGridViewHitTestType.ColumnHeader;
            return info;
        }

        /// <summary>Opens the detail of the given relation below the grid, filled with the child list
        /// the MasterRowGetChildList handler gives for the row.</summary>
        public bool ExpandMasterRow(int rowHandle) { return ExpandMasterRow(rowHandle, 0); }

        public bool ExpandMasterRow(int rowHandle, int relationIndex)
        {
            // Unlike DevExpress, no MasterRowExpanding event is raised first, so a handler cannot
            // cancel the expansion.
            if (GridControl == null || !IsValidRowHandle(rowHandle)) return false;
            MasterRowGetRelationNameEventArgs name = new MasterRowGetRelationNameEventArgs(rowHandle, relationIndex);
            if (MasterRowGetRelationName != null) MasterRowGetRelationName(this, name);
            GridLevelNode node = name.RelationName == null ? null : GridControl.LevelTree.Nodes[name.RelationName];
            ColumnView detail = node == null ? null : node.LevelTemplate as ColumnView;
            if (detail == null) return false;
            MasterRowGetChildListEventArgs childList = new MasterRowGetChildListEventArgs(rowHandle, relationIndex);
            if (MasterRowGetChildList != null) MasterRowGetChildList(this, childList);
            if (childList.ChildList == null || (childList.ChildList.Count == 0 && !OptionsDetail.AllowExpandEmptyDetails)) return false;
            // The relation's LevelTemplate itself becomes the detail and receives the new child
            // list, whereas DevExpress shows a copy of the template for each expanded master row.
            // Settings changed on this detail view therefore stay on the template and carry over
            // to the next row opened.
            detail.GridControl = GridControl;
            detail.DataSource = childList.ChildList;
            GridControl.ShowDetail(detail, name.RelationName);
            if (MasterRowExpanded != null) MasterRowExpanded(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
            return true;
        }

        public void CollapseAllDetails()
        {
            if (GridControl != null) GridControl.ShowDetail(null, null);
        }

        internal override void ApplyOptions(DataGridView grid)
        {
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.AllowUserToAddRows = OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.AllowAddRows != DefaultBoolean.False;
            grid.AllowUserToDeleteRows = OptionsBehavior.AllowDeleteRows != DefaultBoolean.False;
            if (OptionsView.EnableAppearanceEvenRow && !Appearance.EvenRow.BackColor.IsEmpty)
                grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
        }

        internal override void OnGridCreated(DataGridView grid)
        {
            grid.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                GridHitInfo hit = CalcHitInfo(e.Location);
                PressedColumn = hit.InColumnPanel ? hit.Column : null;
                // A click on a row's indicator focuses the row (Mono's grid only selects it).
                DataGridView.HitTestInfo indicator = grid.HitTest(e.X, e.Y);
                if (indicator.Type == DataGridViewHitTestType.RowHeader && IsValidRowHandle(indicator.RowIndex)) FocusedRowHandle = indicator.RowIndex;
            };
            grid.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                PressedColumn = null;
                if (e.Button != MouseButtons.Right || PopupMenuShowing == null) return;
                // Mono shows the grid control's context menu before MouseUp, Windows after it: the menu
                // shown is the one the handler leaves on the grid control, at the mouse.
                ContextMenuStrip shown = GridControl == null ? null : GridControl.ContextMenuStrip;
                if (shown != null) shown.Close();
                PopupMenuShowing(this, new PopupMenuShowingEventArgs(e.Location));
                ContextMenuStrip menu = GridControl == null ? null : GridControl.ContextMenuStrip;
                if (menu != null) menu.Show(Cursor.Position);
            };
            grid.MouseDoubleClick += delegate(object sender, MouseEventArgs e)
            {
                // A double click on a row's header opens its details, one tab each, on the first one
                // (Mono raises no row header events).
                DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
                if (hit.Type != DataGridViewHitTestType.RowHeader || hit.RowIndex < 0) return;
                int count = RelationCount(hit.RowIndex);
                if (count == 0) return;
                CollapseAllDetails();
                for (int i = 0; i < count; i++) ExpandMasterRow(hit.RowIndex, i);
                ExpandMasterRow(hit.RowIndex, 0);
            };
        }

        internal override void OnCellFormatting(DataGridViewCellFormattingEventArgs e, int rowHandle, GridColumn column)
        {
            base.OnCellFormatting(e, rowHandle, column);
            if (CustomDrawCell == null || column == null) return;
            // Only the back and fore colours the handler leaves on Appearance reach the cell here,
            // through the DataGridView's formatting. DevExpress lets the handler draw the cell
            // itself.
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(rowHandle, column, Convert.ToString(e.Value));
            CustomDrawCell(this, args);
            if (!args.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = args.Appearance.BackColor;
            if (!args.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = args.Appearance.ForeColor;
        }

        internal override RepositoryItem ResolveEditor(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null) return column.ColumnEdit;
            CustomRowCellEditEventArgs args = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit(this, args);
            return args.RepositoryItem;
        }

        internal override bool CanEditCell(int rowHandle, GridColumn column)
        {
            if (column == null) return true;
            RepositoryItem edit = ResolveEditor(rowHandle, column);
            return column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && (edit == null || !edit.ReadOnly);
        }

        private int RelationCount(int rowHandle)
        {
            MasterRowGetRelationCountEventArgs count = new MasterRowGetRelationCountEventArgs(rowHandle);
            count.RelationCount = GridControl == null ? 0 : GridControl.LevelTree.Nodes.Count;
            if (MasterRowGetRelationCount != null) MasterRowGetRelationCount(this, count);
            return count.RelationCount;
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class BandedGridHitInfo : GridHitInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;

    public class BandedViewAppearances : GridViewAppearances
    {
        public AppearanceObject BandPanel { get { return Get("BandPanel"); } }
        public AppearanceObject BandPanelBackground { get { return Get("BandPanelBackground"); } }
        public AppearanceObject HeaderPanelBackground { get { return Get("HeaderPanelBackground"); } }
    }

    public class BandedGridView : GridView
    {
        private readonly GridBandCollection _bands;
        public BandedGridView() { _bands = new GridBandCollection(this); }

        public GridBandCollection Bands { get { return _bands; } }
        public new BandedViewAppearances Appearance { get { return (BandedViewAppearances)base.Appearance; } }

        internal override GridViewAppearances CreateAppearances() { return new BandedViewAppearances(); }

        public new BandedGridHitInfo CalcHitInfo(Point point) { return (BandedGridHitInfo)FillHitInfo(new BandedGridHitInfo(), point); }

        /// <summary>Band by band, the band's visible columns in their order.</summary>
        internal override List<GridColumn> VisibleColumns()
        {
            List<GridColumn> visible = new List<GridColumn>();
            foreach (GridBand band in _bands)
                foreach (BandedGridColumn column in band.ColumnList)
                    if (column.Visible) visible.Add(column);
            return visible;
        }
    }

    /// <summary>
    /// Behaves exactly as BandedGridView here. The DevExpress advanced banded view can also stack
    /// columns on several rows within a band, which this stub does not do.
    /// </summary>
    public class AdvBandedGridView : BandedGridView
    {
    }
}
