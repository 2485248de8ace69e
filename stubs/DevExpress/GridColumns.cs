// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraGrid, .Columns, .Views.BandedGrid):
// the grid's columns, bands and level tree as the RCB forms' designer code sets them up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn() { AllowEdit = true; AllowFocus = true; }
        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        /// <summary>
        /// AllowMove starts false here because the constructor leaves it unset, whereas DevExpress
        /// columns start with it true and let the user drag their headers.
        /// </summary>
        public bool AllowMove { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        public OptionsColumnFilter() { AllowFilter = true; }
        public bool AllowFilter { get; set; }
    }

    public class GridColumn : Component
    {
        private readonly OptionsColumn _optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter _optionsFilter = new OptionsColumnFilter();
        private readonly AppearanceObject _appearanceHeader = new AppearanceObject();
        private readonly AppearanceObject _appearanceCell = new AppearanceObject();
        private bool _visible;
        private int _visibleIndex = -1;

        public GridColumn() { Width = 75; }

        private string _caption;
        private string _toolTip;
        private int _width;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get { return _caption; } set { _caption = value; if (View != null) View.ColumnChanged(this); } }
        public string ToolTip { get { return _toolTip; } set { _toolTip = value; if (View != null) View.ColumnChanged(this); } }
        public int Width { get { return _width; } set { _width = value; if (View != null) View.ColumnChanged(this); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public OptionsColumn OptionsColumn { get { return _optionsColumn; } }
        public OptionsColumnFilter OptionsFilter { get { return _optionsFilter; } }
        public AppearanceObject AppearanceHeader { get { return _appearanceHeader; } }
        public AppearanceObject AppearanceCell { get { return _appearanceCell; } }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; if (View != null) View.ColumnsChanged(); }
        }

        public int VisibleIndex
        {
            get { return _visible ? _visibleIndex : -1; }
            set { _visibleIndex = value; _visible = value >= 0; if (View != null) View.ColumnsChanged(); }
        }

        /// <summary>The view that shows this column.</summary>
        internal ColumnView View { get; set; }

        internal bool IsEditable
        {
            get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly && (ColumnEdit == null || !ColumnEdit.ReadOnly); }
        }
    }

    public class GridColumnCollection : IEnumerable
    {
        private readonly List<GridColumn> _items = new List<GridColumn>();
        private readonly ColumnView _view;

        internal GridColumnCollection(ColumnView view) { _view = view; }

        public int Count { get { return _items.Count; } }
        public GridColumn this[int index] { get { return _items[index]; } }

        /// <summary>The column bound to the given field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return _items.Find(c => c.FieldName == fieldName); }
        }

        public void Add(GridColumn column)
        {
            column.View = _view;
            _items.Add(column);
            _view.ColumnsChanged();
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns) Add(column);
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }

        internal List<GridColumn> Items { get { return _items; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Columns;

    public class BandedGridColumn : GridColumn
    {
        /// <summary>
        /// RowIndex is only stored. The banded view here puts each band's visible columns side by
        /// side on one row, while in DevExpress a RowIndex above zero moves the column down to a
        /// lower row of its band.
        /// </summary>
        public int RowIndex { get; set; }
    }

    public class OptionsBand
    {
        public OptionsBand() { ShowCaption = true; }
        public bool ShowCaption { get; set; }
    }

    public class GridBand : Component
    {
        private readonly List<BandedGridColumn> _columns = new List<BandedGridColumn>();
        private readonly OptionsBand _optionsBand = new OptionsBand();

        public string Name { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public OptionsBand OptionsBand { get { return _optionsBand; } }
        public BandColumnCollection Columns { get { return new BandColumnCollection(this); } }

        internal List<BandedGridColumn> ColumnList { get { return _columns; } }
        internal BandedGridView View { get; set; }
    }

    public class BandColumnCollection : IEnumerable
    {
        private readonly GridBand _band;

        internal BandColumnCollection(GridBand band) { _band = band; }

        public int Count { get { return _band.ColumnList.Count; } }
        public BandedGridColumn this[int index] { get { return _band.ColumnList[index]; } }

        public void Add(BandedGridColumn column)
        {
            _band.ColumnList.Add(column);
            if (_band.View != null) _band.View.ColumnsChanged();
        }

        public IEnumerator GetEnumerator() { return _band.ColumnList.GetEnumerator(); }
    }

    public class GridBandCollection : IEnumerable
    {
        private readonly List<GridBand> _items = new List<GridBand>();
        private readonly BandedGridView _view;

        internal GridBandCollection(BandedGridView view) { _view = view; }

        public int Count { get { return _items.Count; } }
        public GridBand this[int index] { get { return _items[index]; } }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands)
            {
                band.View = _view;
                _items.Add(band);
            }
            _view.ColumnsChanged();
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
    }

    public class GridLevelNodeCollection : IEnumerable
    {
        private readonly List<GridLevelNode> _items = new List<GridLevelNode>();

        public int Count { get { return _items.Count; } }
        public GridLevelNode this[int index] { get { return _items[index]; } }

        /// <summary>The node of the given relation, or null.</summary>
        public GridLevelNode this[string relationName]
        {
            get { return _items.Find(n => n.RelationName == relationName); }
        }

        public void AddRange(GridLevelNode[] nodes) { _items.AddRange(nodes); }
        public void Remove(GridLevelNode node) { _items.Remove(node); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class GridLevelTree
    {
        private readonly GridLevelNodeCollection _nodes = new GridLevelNodeCollection();
        public GridLevelNodeCollection Nodes { get { return _nodes; } }
    }
}
