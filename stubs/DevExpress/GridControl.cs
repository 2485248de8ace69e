// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraGrid.GridControl and the
// navigator in DevExpress.XtraEditors): the grid shows its main view over its DataSource, an opened
// detail below it, and a navigator bar whose buttons move, add and remove rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit, Custom }

    public class NavigatorButton
    {
        private string _hint;
        private bool _visible = true;
        private int _imageIndex = -1;

        internal NavigatorButton(ControlNavigator navigator, NavigatorButtonType buttonType)
        {
            Navigator = navigator;
            ButtonType = buttonType;
            Enabled = true;
        }

        internal NavigatorButtonType ButtonType { get; private set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }
        public string Hint { get { return _hint; } set { _hint = value; Navigator.OnChanged(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Navigator.OnChanged(); } }
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; Navigator.OnChanged(); } }

        internal ControlNavigator Navigator { get; private set; }
    }

    public class NavigatorCustomButton : NavigatorButton
    {
        internal NavigatorCustomButton(ControlNavigator navigator) : base(navigator, NavigatorButtonType.Custom) { }

        /// <summary>The images the button's ImageIndex points into.</summary>
        public object ImageList { get { return Navigator.Images; } }
    }

    public class NavigatorCustomButtons : IEnumerable
    {
        private readonly List<NavigatorCustomButton> _items = new List<NavigatorCustomButton>();
        private readonly ControlNavigator _navigator;

        internal NavigatorCustomButtons(ControlNavigator navigator) { _navigator = navigator; }

        public NavigatorCustomButton Add()
        {
            NavigatorCustomButton button = new NavigatorCustomButton(_navigator);
            _items.Add(button);
            _navigator.OnChanged();
            return button;
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class NavigatorButtons
    {
        private readonly NavigatorButton[] _buttons;
        private readonly NavigatorCustomButtons _customButtons;

        internal NavigatorButtons(ControlNavigator navigator)
        {
            _customButtons = new NavigatorCustomButtons(navigator);
            _buttons = new NavigatorButton[(int)NavigatorButtonType.Custom];
            for (int i = 0; i < _buttons.Length; i++) _buttons[i] = new NavigatorButton(navigator, (NavigatorButtonType)i);
        }

        public NavigatorButton First { get { return _buttons[(int)NavigatorButtonType.First]; } }
        public NavigatorButton PrevPage { get { return _buttons[(int)NavigatorButtonType.PrevPage]; } }
        public NavigatorButton Prev { get { return _buttons[(int)NavigatorButtonType.Prev]; } }
        public NavigatorButton Next { get { return _buttons[(int)NavigatorButtonType.Next]; } }
        public NavigatorButton NextPage { get { return _buttons[(int)NavigatorButtonType.NextPage]; } }
        public NavigatorButton Last { get { return _buttons[(int)NavigatorButtonType.Last]; } }
        public NavigatorButton Append { get { return _buttons[(int)NavigatorButtonType.Append]; } }
        public NavigatorButton Remove { get { return _buttons[(int)NavigatorButtonType.Remove]; } }
        public NavigatorButton Edit { get { return _buttons[(int)NavigatorButtonType.Edit]; } }
        public NavigatorButton EndEdit { get { return _buttons[(int)NavigatorButtonType.EndEdit]; } }
        public NavigatorButton CancelEdit { get { return _buttons[(int)NavigatorButtonType.CancelEdit]; } }
        public NavigatorCustomButtons CustomButtons { get { return _customButtons; } }

        internal IEnumerable<NavigatorButton> All()
        {
            foreach (NavigatorButton button in _buttons) yield return button;
            foreach (NavigatorCustomButton button in _customButtons) yield return button;
        }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>The navigator bar under a grid.</summary>
    public class ControlNavigator
    {
        private readonly NavigatorButtons _buttons;
        private readonly ImageList _images = new ImageList();

        public ControlNavigator() { _buttons = new NavigatorButtons(this); }

        public event NavigatorButtonClickEventHandler ButtonClick;

        /// <summary>Raised when a button's look changed.</summary>
        internal event EventHandler Changed;

        internal ImageList Images { get { return _images; } }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        public NavigatorButtons Buttons { get { return _buttons; } }
        public string TextStringFormat { get; set; }

        /// <summary>Raises ButtonClick; true when a handler took the click.</summary>
        internal bool RaiseButtonClick(NavigatorButton button)
        {
            NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(button);
            if (ButtonClick != null) ButtonClick(this, e);
            return e.Handled;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : IEnumerable
    {
        private readonly List<RepositoryItem> _items = new List<RepositoryItem>();
        public int Count { get { return _items.Count; } }
        public void AddRange(RepositoryItem[] items) { _items.AddRange(items); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid
{
    public class ViewCollection : IEnumerable
    {
        private readonly List<BaseView> _items = new List<BaseView>();
        public int Count { get { return _items.Count; } }
        public BaseView this[int index] { get { return _items[index]; } }
        public void AddRange(BaseView[] views) { _items.AddRange(views); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        private readonly GridLevelTree _levelTree = new GridLevelTree();
        private readonly ViewCollection _viewCollection = new ViewCollection();
        private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
        private readonly ControlNavigator _embeddedNavigator = new ControlNavigator();
        private readonly Panel _mainPanel = new Panel();
        private readonly TabControl _detailTabs = new TabControl();
        private readonly FlowLayoutPanel _navigatorBar = new FlowLayoutPanel();
        private readonly Label _navigatorText = new Label();
        private BaseView _mainView;
        private object _dataSource;
        private bool _useEmbeddedNavigator;

        public GridControl()
        {
            _mainPanel.Dock = DockStyle.Fill;
            _detailTabs.Dock = DockStyle.Bottom;
            _detailTabs.Height = 120;
            _detailTabs.Visible = false;
            _navigatorBar.Dock = DockStyle.Bottom;
            _navigatorBar.Height = 24;
            _navigatorBar.Visible = false;
            _navigatorText.AutoSize = true;
            _navigatorText.Margin = new Padding(6, 5, 3, 0);
            Controls.Add(_mainPanel);
            Controls.Add(_detailTabs);
            Controls.Add(_navigatorBar);
            Size = new Size(400, 200);
            _embeddedNavigator.Changed += delegate { BuildNavigator(); };
        }

        public GridLevelTree LevelTree { get { return _levelTree; } }
        public ViewCollection ViewCollection { get { return _viewCollection; } }
        public RepositoryItemCollection RepositoryItems { get { return _repositoryItems; } }
        public ControlNavigator EmbeddedNavigator { get { return _embeddedNavigator; } }
        public object MenuManager { get; set; }
        /// <summary>
        /// Stored only and never read here. The stub's ExpandMasterRow already opens only relations
        /// that have a level tree node, which is how DevExpress behaves when this is true.
        /// </summary>
        public bool ShowOnlyPredefinedDetails { get; set; }

        public bool UseEmbeddedNavigator
        {
            get { return _useEmbeddedNavigator; }
            set { _useEmbeddedNavigator = value; BuildNavigator(); }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                _mainView.GridControl = this;
                ShowMainView();
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                ColumnView view = _mainView as ColumnView;
                if (view != null) view.DataSource = value;
                ShowDetail(null, null);
                UpdateNavigatorText();
            }
        }

        /// <summary>
        /// Does nothing here, unlike DevExpress, where it holds back the grid's updates until
        /// EndInit. In the stub, setting MainView or UseEmbeddedNavigator between the two calls
        /// rebuilds the grid at once.
        /// </summary>
        public void BeginInit() { }

        public void EndInit()
        {
            ShowMainView();
            BuildNavigator();
        }

        /// <summary>Shows the given detail view below the main view; null closes the detail.</summary>
        /// <summary>Shows a detail view on its relation's tab (added when missing) and selects the tab; a
        /// null detail closes all detail tabs.</summary>
        internal void ShowDetail(ColumnView detail, string relationName)
        {
            // DevExpress shows a detail inside the grid, right under its master row. Here every
            // opened detail shares one tab strip docked under the main view. A relation's tab is
            // reused, so opening the same relation for another row replaces the detail already on
            // that tab.
            _detailTabs.Visible = detail != null;
            if (detail == null)
            {
                _detailTabs.TabPages.Clear();
                return;
            }
            TabPage page = _detailTabs.TabPages[relationName];
            if (page == null)
            {
                page = new TabPage(relationName) { Name = relationName };
                _detailTabs.TabPages.Add(page);
            }
            page.Controls.Clear();
            page.Controls.Add(detail.Grid);
            _detailTabs.SelectedTab = page;
        }

        private void ShowMainView()
        {
            ColumnView view = _mainView as ColumnView;
            if (view == null) return;
            if (view.Grid.Parent != _mainPanel)
            {
                _mainPanel.Controls.Clear();
                _mainPanel.Controls.Add(view.Grid);
                view.FocusedRowChanged += delegate { UpdateNavigatorText(); };
            }
            view.ColumnsChanged();
        }

        private void BuildNavigator()
        {
            _navigatorBar.Controls.Clear();
            _navigatorBar.Visible = _useEmbeddedNavigator;
            if (!_useEmbeddedNavigator) return;
            ToolTip toolTip = new ToolTip();
            foreach (NavigatorButton navigatorButton in _embeddedNavigator.Buttons.All())
            {
                if (!navigatorButton.Visible) continue;
                Button button = new Button();
                button.Size = new Size(24, 20);
                button.Margin = new Padding(1, 1, 0, 0);
                button.Padding = Padding.Empty;
                button.Font = new Font(button.Font.FontFamily, 6.5f);
                button.TabStop = false;
                ImageList images = _embeddedNavigator.Images;
                if (navigatorButton.ImageIndex >= 0 && navigatorButton.ImageIndex < images.Images.Count) button.Image = images.Images[navigatorButton.ImageIndex];
                else button.Text = NavigatorText(navigatorButton.ButtonType);
                if (!string.IsNullOrEmpty(navigatorButton.Hint)) toolTip.SetToolTip(button, navigatorButton.Hint);
                NavigatorButton clicked = navigatorButton;
                button.Click += delegate { NavigatorClick(clicked); };
                _navigatorBar.Controls.Add(button);
            }
            _navigatorBar.Controls.Add(_navigatorText);
            UpdateNavigatorText();
        }

        private void NavigatorClick(NavigatorButton button)
        {
            if (_embeddedNavigator.RaiseButtonClick(button)) return;
            ColumnView view = _mainView as ColumnView;
            if (view == null) return;
            int focused = view.FocusedRowHandle;
            // Edit, EndEdit, CancelEdit and custom buttons take no action here. In DevExpress, the
            // first three open, post or cancel the cell editor.
            switch (button.ButtonType)
            {
                case NavigatorButtonType.First: view.FocusedRowHandle = 0; break;
                case NavigatorButtonType.Prev: if (focused > 0) view.FocusedRowHandle = focused - 1; break;
                // A page is a fixed 10 rows here, whereas DevExpress moves by the number of rows
                // the view shows. For example, PrevPage goes from row 14 to row 4 and from row 6
                // to row 0.
                case NavigatorButtonType.PrevPage: view.FocusedRowHandle = Math.Max(0, focused - 10); break;
                case NavigatorButtonType.Next: if (focused < view.RowCount - 1) view.FocusedRowHandle = focused + 1; break;
                case NavigatorButtonType.NextPage: view.FocusedRowHandle = Math.Min(view.RowCount - 1, focused + 10); break;
                case NavigatorButtonType.Last: view.FocusedRowHandle = view.RowCount - 1; break;
                case NavigatorButtonType.Remove: view.DeleteSelectedRows(); break;
                case NavigatorButtonType.Append:
                    IBindingList list = view.List as IBindingList;
                    if (list != null && list.AllowNew)
                    {
                        list.AddNew();
                        view.FocusedRowHandle = view.RowCount - 1;
                    }
                    break;
            }
            UpdateNavigatorText();
        }

        private void UpdateNavigatorText()
        {
            ColumnView view = _mainView as ColumnView;
            if (view == null || !_useEmbeddedNavigator) return;
            string format = string.IsNullOrEmpty(_embeddedNavigator.TextStringFormat) ? "Record {0} of {1}" : _embeddedNavigator.TextStringFormat;
            int focused = view.FocusedRowHandle;
            _navigatorText.Text = string.Format(format, focused >= 0 ? focused + 1 : 0, view.RowCount);
        }

        private static string NavigatorText(NavigatorButtonType type)
        {
            switch (type)
            {
                case NavigatorButtonType.First: return "|<";
                case NavigatorButtonType.PrevPage: return "<<";
                case NavigatorButtonType.Prev: return "<";
                case NavigatorButtonType.Next: return ">";
                case NavigatorButtonType.NextPage: return ">>";
                case NavigatorButtonType.Last: return ">|";
                case NavigatorButtonType.Append: return "+";
                case NavigatorButtonType.Remove: return "-";
                case NavigatorButtonType.Edit: return "e";
                case NavigatorButtonType.EndEdit: return "v";
                case NavigatorButtonType.CancelEdit: return "x";
                default: return "*";
            }
        }
    }
}
