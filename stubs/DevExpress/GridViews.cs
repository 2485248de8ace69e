// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraGrid.Views.*): a view shows the
// rows of its data source in a Windows Forms DataGridView through its visible columns, answers for
// its rows by row handle (the row's index in the list), and raises the events the RCB forms hook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Keeps a lazily created DataGridView in step with the view's columns, data source and focused
    /// row. The grid is built the first time Grid is read. ColumnsChanged rebuilds the grid's
    /// columns from the visible GridColumns, and it does nothing between BeginInit and EndInit or
    /// while a rebuild is already running. Grid events become the view's FocusedRowChanged,
    /// ValidateRow, ValidatingEditor, InvalidValueException and ShowingEditor events, and
    /// FocusedRowChanged fires only when the handle differs from the one last kept in
    /// _focusedRowHandle. EditorCell opens the editor that matches its column's repository item and
    /// takes the edited value from that editor.
    /// </summary>
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public enum ScrollVisibility { Auto, Always, Never }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; Valid = true; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string displayText)
        {
            RowHandle = rowHandle; Column = column; Value = value; DisplayText = displayText;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, string displayText)
        {
            RowHandle = rowHandle; Column = column; DisplayText = displayText;
            Appearance = new AppearanceObject();
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        public string Name { get; set; }
        public string ViewCaption { get; set; }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set { _gridControl = value; }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class ColumnView : BaseView
    {
        private readonly GridColumnCollection _columns;
        private DataGridView _grid;
        private object _dataSource;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private bool _rebuilding;
        private bool _initializing;

        public ColumnView()
        {
            _columns = new GridColumnCollection(this);
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        public event EventHandler Layout;

        public GridColumnCollection Columns { get { return _columns; } }

        /// <summary>The data grid that shows this view's rows.</summary>
        internal DataGridView Grid
        {
            get
            {
                if (_grid == null) CreateGrid();
                return _grid;
            }
        }

        internal IList List
        {
            get { return _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as IList; }
        }

        internal object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                if (_grid != null) _grid.DataSource = value;
                ReportFocusedRow(RowCount > 0 ? 0 : GridControl.InvalidRowHandle);
            }
        }

        public int RowCount { get { IList list = List; return list == null ? 0 : list.Count; } }
        public int DataRowCount { get { return RowCount; } }

        public int FocusedRowHandle
        {
            get
            {
                if (_grid != null && _grid.CurrentCell != null)
                    return RowHandleAt(_grid.CurrentCell.RowIndex);
                return _focusedRowHandle;
            }
            set
            {
                if (_grid != null && value >= 0 && value < _grid.Rows.Count)
                {
                    int column = _grid.CurrentCell != null ? _grid.CurrentCell.ColumnIndex : FirstVisibleColumn();
                    if (column >= 0) _grid.CurrentCell = _grid.Rows[value].Cells[column];
                }
                ReportFocusedRow(value);
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (_grid == null || _grid.CurrentCell == null) return null;
                return _grid.Columns[_grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            }
            set
            {
                if (_grid == null || _grid.CurrentCell == null) return;
                foreach (DataGridViewColumn column in _grid.Columns)
                    if (column.Tag == value) _grid.CurrentCell = _grid.Rows[_grid.CurrentCell.RowIndex].Cells[column.Index];
            }
        }

        internal bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }

        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? List[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView rowView = GetRow(rowHandle) as DataRowView;
            return rowView == null ? null : rowView.Row;
        }

        /// <summary>
        /// Returns the list index unchanged whenever it is in range, because row handle and list
        /// index are the same here; XtraGrid maps list indexes to row handles through its sorting
        /// and grouping, which this stub never applies (its grid columns are NotSortable).
        /// </summary>
        public int GetRowHandle(int listSourceRowIndex) { return IsValidRowHandle(listSourceRowIndex) ? listSourceRowIndex : GridControl.InvalidRowHandle; }

        public int GetVisibleRowHandle(int rowVisibleIndex) { return GetRowHandle(rowVisibleIndex); }

        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }

        /// <summary>
        /// Returns at most the focused row; XtraGrid with multi-select on returns every selected
        /// row.
        /// </summary>
        public int[] GetSelectedRows()
        {
            int focused = FocusedRowHandle;
            return IsValidRowHandle(focused) ? new int[] { focused } : new int[0];
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column.FieldName); }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor property = FindProperty(fieldName);
            return row == null || property == null ? null : property.GetValue(row);
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public void RefreshRow(int rowHandle)
        {
            if (_grid == null || rowHandle < 0 || rowHandle >= _grid.Rows.Count) return;
            // An editor open on the row shows the row's new value (and does not write its old one back).
            DevExpress.XtraEditors.TextEdit edit = _grid.EditingControl as DevExpress.XtraEditors.TextEdit;
            if (edit != null && _grid.CurrentCell != null && _grid.CurrentCell.RowIndex == rowHandle)
            {
                GridColumn column = ColumnAt(_grid.CurrentCell.ColumnIndex);
                if (column != null) edit.EditValue = GetRowCellValue(rowHandle, column);
                edit.IsModified = false;
            }
            _grid.InvalidateRow(rowHandle);
        }

        public void RefreshData()
        {
            BindingSource bindingSource = _dataSource as BindingSource;
            if (bindingSource != null) bindingSource.ResetBindings(false);
            else if (_grid != null)
            {
                _grid.DataSource = null;
                _grid.DataSource = _dataSource;
            }
        }

        /// <summary>
        /// Removes only the focused row; XtraGrid's DeleteSelectedRows removes every selected row
        /// when several are selected.
        /// </summary>
        public void DeleteSelectedRows()
        {
            IList list = List;
            int focused = FocusedRowHandle;
            if (list == null || !IsValidRowHandle(focused) || list.IsReadOnly || list.IsFixedSize) return;
            if (focused == list.Count - 1 && focused > 0) FocusedRowHandle = focused - 1;
            list.RemoveAt(focused);
            if (!(list is IBindingList)) RefreshData();
        }

        public void ShowEditor()
        {
            if (_grid != null && _grid.CurrentCell != null) _grid.BeginEdit(true);
        }

        public void Focus()
        {
            if (_grid != null) _grid.Focus();
        }

        public override void BeginInit() { _initializing = true; }

        public override void EndInit()
        {
            _initializing = false;
            ColumnsChanged();
        }

        /// <summary>Shows a column's new caption, width or tool tip.</summary>
        internal void ColumnChanged(GridColumn column)
        {
            if (_grid == null || _rebuilding || _initializing) return;
            foreach (DataGridViewColumn gridColumn in _grid.Columns)
            {
                if (gridColumn.Tag != column) continue;
                gridColumn.HeaderText = column.Caption ?? column.FieldName;
                gridColumn.Width = Math.Max(column.Width, 20);
                gridColumn.ToolTipText = column.ToolTip;
            }
        }

        /// <summary>Rebuilds the grid's columns after the view's columns changed.</summary>
        internal virtual void ColumnsChanged()
        {
            if (_grid == null || _rebuilding || _initializing) return;
            _rebuilding = true;
            try
            {
                _grid.Columns.Clear();
                foreach (GridColumn column in VisibleColumns())
                {
                    DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn()
                        : column.ColumnEdit is RepositoryItemTextEdit ? new DataGridViewColumn(new EditorCell())
                        : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    gridColumn.DataPropertyName = column.FieldName;
                    gridColumn.HeaderText = column.Caption ?? column.FieldName;
                    gridColumn.Width = Math.Max(column.Width, 20);
                    // CanEditCell follows the editors' read-only state as the form changes it; a check box
                    // cell would toggle before its edit is refused.
                    gridColumn.ReadOnly = gridColumn is DataGridViewCheckBoxColumn && !column.IsEditable;
                    gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    gridColumn.ToolTipText = column.ToolTip;
                    gridColumn.Tag = column;
                    _grid.Columns.Add(gridColumn);
                }
                ApplyOptions(_grid);
            }
            finally
            {
                _rebuilding = false;
            }
            if (Layout != null) Layout(this, EventArgs.Empty);
        }

        /// <summary>The columns the grid shows, in the order it shows them.</summary>
        internal virtual List<GridColumn> VisibleColumns()
        {
            List<GridColumn> visible = _columns.Items.FindAll(c => c.Visible);
            List<GridColumn> ordered = new List<GridColumn>(visible);
            ordered.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : visible.IndexOf(a).CompareTo(visible.IndexOf(b)));
            return ordered;
        }

        internal virtual void ApplyOptions(DataGridView grid) { }

        internal virtual void OnGridCreated(DataGridView grid) { }

        /// <summary>Raises FocusedRowChanged when the focused row is another than the one last reported.</summary>
        private void ReportFocusedRow(int current)
        {
            int previous = _focusedRowHandle;
            if (previous == current) return;
            _focusedRowHandle = current;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, current));
        }

        private PropertyDescriptor FindProperty(string fieldName)
        {
            if (_dataSource == null || fieldName == null) return null;
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(_dataSource);
            return properties.Find(fieldName, false);
        }

        private int FirstVisibleColumn()
        {
            foreach (DataGridViewColumn column in _grid.Columns) if (column.Visible) return column.Index;
            return -1;
        }

        private GridColumn ColumnAt(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < _grid.Columns.Count ? _grid.Columns[columnIndex].Tag as GridColumn : null;
        }

        private int RowHandleAt(int rowIndex)
        {
            // The new-item row is a row of the list once the grid added it (an edit begun on the row).
            return rowIndex >= 0 && rowIndex < _grid.Rows.Count && _grid.Rows[rowIndex].IsNewRow && rowIndex >= RowCount ? GridControl.NewItemRowHandle : rowIndex;
        }

        private void CreateGrid()
        {
            _grid = new NewItemRowGrid();
            _grid.AutoGenerateColumns = false;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.MultiSelect = false;
            _grid.RowHeadersWidth = 24;
            _grid.BackgroundColor = SystemColors.Window;
            _grid.Dock = DockStyle.Fill;
            ColumnsChanged();
            _grid.DataSource = _dataSource;

            _grid.CurrentCellChanged += delegate
            {
                if (_grid.CurrentCell != null) ReportFocusedRow(FocusedRowHandle);
            };
            _grid.CellContentClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // A click on a check box cell gives the row its new value at once and raises the check
                // editor's CheckedChanged (the sender is a check editor holding the new value), as the
                // in-place check editor does.
                GridColumn column = e.RowIndex < 0 ? null : ColumnAt(e.ColumnIndex);
                int handle = RowHandleAt(e.RowIndex);
                RepositoryItemCheckEdit item = column == null ? null : ResolveEditor(handle, column) as RepositoryItemCheckEdit;
                if (item == null || !CanEditCell(handle, column) || GetRow(handle) == null) return;
                bool value = Convert.ToBoolean(_grid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue);
                PropertyDescriptor property = FindProperty(column.FieldName);
                if (property != null && !property.IsReadOnly) property.SetValue(GetRow(handle), value);
                _grid.CancelEdit();
                DevExpress.XtraEditors.CheckEdit editor = new DevExpress.XtraEditors.CheckEdit();
                editor.EditValue = value;
                item.RaiseCheckedChanged(editor);
            };
            _grid.CellValidating += delegate(object sender, DataGridViewCellValidatingEventArgs e)
            {
                if (ValidatingEditor == null || !_grid.IsCurrentCellDirty) return;
                BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
                ValidatingEditor(this, args);
                _grid.Rows[e.RowIndex].ErrorText = args.Valid ? "" : args.ErrorText;
                e.Cancel = !args.Valid;
            };
            _grid.RowValidating += delegate(object sender, DataGridViewCellCancelEventArgs e)
            {
                if (ValidateRow == null || !_grid.IsCurrentRowDirty) return;
                int handle = RowHandleAt(e.RowIndex);
                ValidateRowEventArgs args = new ValidateRowEventArgs(handle, GetRow(handle));
                ValidateRow(this, args);
                _grid.Rows[e.RowIndex].ErrorText = args.Valid ? "" : args.ErrorText;
                e.Cancel = !args.Valid;
            };
            _grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e)
            {
                e.ThrowException = false;
                Exception source = e.Exception is System.Reflection.TargetInvocationException && e.Exception.InnerException != null ? e.Exception.InnerException : e.Exception;
                InvalidValueExceptionEventArgs args = new InvalidValueExceptionEventArgs(new EditorValueException(source, source.Message), null);
                if (InvalidValueException != null) InvalidValueException(this, args);
                if (args.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(_grid, args.ErrorText);
                e.Cancel = args.ExceptionMode != ExceptionMode.Ignore;
            };
            _grid.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e)
            {
                if (e.RowIndex < 0) return;
                // Mono's grid shows default values in the new-item row while it is edited; the row's line holds its values.
                int handle = RowHandleAt(e.RowIndex);
                if (e.RowIndex == _grid.NewRowIndex && IsValidRowHandle(handle) && ColumnAt(e.ColumnIndex) != null) e.Value = GetRowCellValue(handle, ColumnAt(e.ColumnIndex));
                OnCellFormatting(e, handle, ColumnAt(e.ColumnIndex));
            };
            _grid.CellBeginEdit += delegate(object sender, DataGridViewCellCancelEventArgs e)
            {
                CancelEventArgs args = new CancelEventArgs();
                if (ShowingEditor != null) ShowingEditor(this, args);
                if (!args.Cancel) args.Cancel = !CanEditCell(RowHandleAt(e.RowIndex), ColumnAt(e.ColumnIndex));
                e.Cancel = args.Cancel;
            };
            _grid.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                // A button's shortcut pressed on a cell opens the cell's editor and presses the button.
                GridColumn column = _grid.CurrentCell == null ? null : ColumnAt(_grid.CurrentCell.ColumnIndex);
                RepositoryItemButtonEdit item = column == null ? null : ResolveEditor(FocusedRowHandle, column) as RepositoryItemButtonEdit;
                if (item == null) return;
                foreach (EditorButton button in item.Buttons)
                {
                    if (button.Shortcut == null || button.Shortcut.Key == Keys.None || button.Shortcut.Key != e.KeyData) continue;
                    e.Handled = true;
                    if (!_grid.IsCurrentCellInEditMode) _grid.BeginEdit(true);
                    DevExpress.XtraEditors.ButtonEdit edit = _grid.EditingControl as DevExpress.XtraEditors.ButtonEdit;
                    if (edit != null) edit.PerformClick(button);
                    return;
                }
            };
            _grid.KeyPress += delegate(object sender, KeyPressEventArgs e)
            {
                // The key that started the edit goes on into the in-place editor.
                DevExpress.XtraEditors.TextEdit edit = _grid.EditingControl as DevExpress.XtraEditors.TextEdit;
                if (edit == null || char.IsControl(e.KeyChar)) return;
                edit.TypeChar(e.KeyChar);
                e.Handled = true;
            };
            _grid.Click += delegate { if (Click != null) Click(this, EventArgs.Empty); };
            _grid.MouseDown += delegate(object sender, MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); };
            OnGridCreated(_grid);
        }

        internal virtual void OnCellFormatting(DataGridViewCellFormattingEventArgs e, int rowHandle, GridColumn column)
        {
            if (column == null) return;
            RepositoryItem edit = column.ColumnEdit;
            if (edit != null && !(edit is RepositoryItemCheckEdit))
            {
                e.Value = edit.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
            if (CustomColumnDisplayText != null && !(e.Value is bool))
            {
                CustomColumnDisplayTextEventArgs args = new CustomColumnDisplayTextEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column), Convert.ToString(e.Value));
                CustomColumnDisplayText(this, args);
                e.Value = args.DisplayText;
                e.FormattingApplied = true;
            }
        }

        internal virtual bool CanEditCell(int rowHandle, GridColumn column) { return column == null || column.IsEditable; }

        /// <summary>The editor of the given cell.</summary>
        internal virtual RepositoryItem ResolveEditor(int rowHandle, GridColumn column) { return column.ColumnEdit; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The view's data grid. Entering its new-item row adds nothing to the list (Mono's grid
    /// adds a row then); the edit begun on the row adds one.</summary>
    internal class NewItemRowGrid : DataGridView
    {
        /// <summary>Mono's grid entered the new-item row: the current cell stays there (setting the
        /// list's position, which has no row there, took it back onto the last row).</summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (CurrentCell != null && CurrentCell.RowIndex != e.Row.Index) CurrentCell = e.Row.Cells[CurrentCell.ColumnIndex];
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            IList list = DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList;
            if (e.Cancel || list == null || e.RowIndex < list.Count || !Rows[e.RowIndex].IsNewRow) return;
            // The added row takes the place of the new-item row's cell: the edit begins on its cell (none
            // on a check box, which Mono's grid toggles right after).
            e.Cancel = true;
            if (CurrentCell is DataGridViewCheckBoxCell) return;
            base.OnUserAddedRow(new DataGridViewRowEventArgs(Rows[e.RowIndex]));
            BeginEdit(true);
        }

        /// <summary>When another window takes the focus (a lookup the new-item row's editor opened), the
        /// new-item row keeps its editor open and stays focused (Mono's grid ended the edit, committed
        /// the row and moved onto a fresh new-item row, so the lookup's choice found no line).</summary>
        protected override void OnLeave(EventArgs e)
        {
            Form form = FindForm();
            bool otherWindow = form != null && form.MdiParent != null && form.MdiParent.ActiveMdiChild != form;
            if (otherWindow && IsCurrentCellInEditMode && CurrentCell.RowIndex == NewRowIndex) return;
            base.OnLeave(e);
        }
    }

    /// <summary>A grid cell edited in place by the text edit, button edit, date edit, calc edit or combo
    /// box that matches its column's editor, so the editor's buttons, events and parsing work in the grid.</summary>
    internal class EditorCell : DataGridViewTextBoxCell
    {
        private RepositoryItemTextEdit Item
        {
            get
            {
                GridColumn column = OwningColumn == null ? null : OwningColumn.Tag as GridColumn;
                if (column == null) return null;
                return (column.View == null ? column.ColumnEdit : column.View.ResolveEditor(RowIndex, column)) as RepositoryItemTextEdit;
            }
        }

        public override Type EditType
        {
            get
            {
                RepositoryItemTextEdit item = Item;
                if (item is RepositoryItemDateEdit) return typeof(DevExpress.XtraEditors.DateEdit);
                if (item is RepositoryItemCalcEdit) return typeof(DevExpress.XtraEditors.CalcEdit);
                if (item is RepositoryItemComboBox) return typeof(DevExpress.XtraEditors.ComboBoxEdit);
                if (item is RepositoryItemButtonEdit) return typeof(DevExpress.XtraEditors.ButtonEdit);
                return typeof(DevExpress.XtraEditors.TextEdit);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            DevExpress.XtraEditors.TextEdit edit = DataGridView.EditingControl as DevExpress.XtraEditors.TextEdit;
            if (edit == null) return;
            RepositoryItemTextEdit item = Item;
            if (item != null) edit.AssignProperties(item);
            edit.EditValue = GetValue(rowIndex);
            edit.IsModified = false;
            edit.SelectAllText();
        }

        /// <summary>The editor's edit value (parsed by the editor and its ParseEditValue handlers) as
        /// a value of the cell's type, or the editor's text when it is none.</summary>
        internal static object ValueOf(DevExpress.XtraEditors.TextEdit edit, DataGridViewCell cell)
        {
            object value = edit.EditValue;
            Type valueType = cell == null || cell.ValueType == null ? typeof(object) : cell.ValueType;
            Type type = Nullable.GetUnderlyingType(valueType) ?? valueType;
            if (value == null || value == DBNull.Value)
            {
                if (!valueType.IsValueType || type != valueType) return null;
            }
            else if (type.IsInstanceOfType(value)) return value;
            else if (value is IConvertible && !type.IsEnum && typeof(IConvertible).IsAssignableFrom(type))
            {
                try { return Convert.ChangeType(value, type); }
                catch (FormatException) { }
            }
            return edit.Text;
        }

        /// <summary>An editor the user did not change writes nothing back when its edit ends (Mono's grid
        /// commits every edit it ends, also one whose text it cannot turn back into the cell's value).</summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            DevExpress.XtraEditors.TextEdit edit = DataGridView == null ? null : DataGridView.EditingControl as DevExpress.XtraEditors.TextEdit;
            if (edit != null && !edit.IsModified && DataGridView.CurrentCell == this) return true;
            return base.SetValue(rowIndex, value);
        }

        /// <summary>Takes the editor's value rather than parsing its text again.</summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            DevExpress.XtraEditors.TextEdit edit = DataGridView == null ? null : DataGridView.EditingControl as DevExpress.XtraEditors.TextEdit;
            if (edit != null && !(formattedValue is string)) return formattedValue;
            if (edit != null)
            {
                object value = ValueOf(edit, this);
                if (!(value is string)) return value;
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
