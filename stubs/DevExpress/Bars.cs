// Plain stand-in for the DevExpress WinForms controls (DevExpress.XtraBars): a bar manager that puts
// its bars on the form as tool strips in the bar dock controls. Button items are clickable and raise
// ItemClick; edit items show and take their EditValue; a drop-down button shows its popup menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarLinkUserDefines { None, Caption, PaintStyle, Width, EditWidth }

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public enum BarButtonStyle { Default, Check, DropDown }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    /// <summary>One place where an item shows on a bar or menu.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, string caption) { Item = item; _caption = caption; }
        private readonly string _caption;
        public BarItem Item { get; private set; }
        public string Caption { get { return string.IsNullOrEmpty(_caption) ? Item.Caption : _caption; } }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Visible = true; }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(userDefines, item, "", false, true, true, 0, null, paintStyle) { }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
            : this(userDefines, item, caption, beginGroup, visible, mostRecentlyUsed, width, null, BarItemPaintStyle.Standard) { }

        /// <summary>
        /// This stub drops mostRecentlyUsed and keyTip; DevExpress keeps both on the link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, string keyTip, BarItemPaintStyle paintStyle)
        {
            Item = item;
            UserDefines = userDefines;
            Caption = caption;
            BeginGroup = beginGroup;
            Visible = visible;
            Width = width;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; private set; }
        internal BarLinkUserDefines UserDefines { get; private set; }
        internal string Caption { get; private set; }
        internal bool BeginGroup { get; private set; }
        internal bool Visible { get; private set; }
        internal int Width { get; private set; }
        internal BarItemPaintStyle PaintStyle { get; private set; }
    }

    public class LinksInfo : IEnumerable
    {
        private readonly List<LinkPersistInfo> _items = new List<LinkPersistInfo>();
        public int Count { get { return _items.Count; } }
        public void AddRange(LinkPersistInfo[] links) { _items.AddRange(links); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        internal List<LinkPersistInfo> Items { get { return _items; } }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        internal BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public abstract class BarItem : Component
    {
        private readonly List<ToolStripItem> _shown = new List<ToolStripItem>();
        private string _caption = "";
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private Image _glyph;
        private string _hint;

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarManager Manager { get; internal set; }

        public string Caption { get { return _caption; } set { _caption = value; Update(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; Update(); } }
        public Image Glyph { get { return _glyph; } set { _glyph = value; Update(); } }
        public string Hint { get { return _hint; } set { _hint = value; Update(); } }

        /// <summary>Clicks the item, as the user does.</summary>
        public void PerformClick() { OnClick(new BarItemLink(this, null)); }

        internal virtual void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            if (Manager != null)
            {
                Manager.CommitFocusedEdit();
                Manager.PressedLink = link;
            }
            try
            {
                if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
            }
            finally
            {
                if (Manager != null) Manager.PressedLink = null;
            }
        }

        /// <summary>Makes the tool strip item that shows the given link.</summary>
        internal virtual ToolStripItem CreateToolStripItem(LinkPersistInfo info)
        {
            ToolStripButton button = new ToolStripButton();
            BarItemLink link = new BarItemLink(this, info.Caption);
            button.Click += delegate { OnClick(link); };
            return Track(button, info);
        }

        internal ToolStripItem Track(ToolStripItem item, LinkPersistInfo info)
        {
            _shown.RemoveAll(shown => shown.Owner == null);
            item.Tag = info;
            _shown.Add(item);
            Show(item);
            return item;
        }

        internal void Untrack()
        {
            foreach (ToolStripItem item in _shown)
                if (item.Owner != null) item.Owner.Items.Remove(item);
            _shown.Clear();
        }

        private void Update()
        {
            foreach (ToolStripItem item in _shown) Show(item);
        }

        protected virtual void Show(ToolStripItem item)
        {
            LinkPersistInfo info = item.Tag as LinkPersistInfo;
            BarItemPaintStyle style = info != null && info.UserDefines == BarLinkUserDefines.PaintStyle ? info.PaintStyle : PaintStyle;
            item.Text = info != null && !string.IsNullOrEmpty(info.Caption) ? info.Caption : Caption;
            item.Image = Glyph;
            item.DisplayStyle = Glyph == null || style == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text
                : style == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText
                : ToolStripItemDisplayStyle.Image;
            item.ToolTipText = string.IsNullOrEmpty(Hint) ? Caption : Hint;
            item.Enabled = Enabled;
            // Only Never hides the item in this stub, so an item set to OnlyInCustomizing still
            // shows at runtime. DevExpress shows such items only while the bars are being
            // customized.
            item.Visible = Visibility != BarItemVisibility.Never && (info == null || info.Visible);
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }

        internal override ToolStripItem CreateToolStripItem(LinkPersistInfo info)
        {
            // A Check button falls through to a plain tool strip button here and has no down state
            // to toggle. In DevExpress, each click on a Check style button toggles its Down state.
            if (ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null) return base.CreateToolStripItem(info);
            ToolStripSplitButton button = new ToolStripSplitButton();
            BarItemLink link = new BarItemLink(this, info.Caption);
            button.ButtonClick += delegate { OnClick(link); };
            button.DropDownOpening += delegate
            {
                button.DropDownItems.Clear();
                DropDownControl.Fill(button.DropDownItems);
            };
            button.DropDownItems.Add(new ToolStripMenuItem());
            return Track(button, info);
        }
    }

    public class BarEditItem : BarItem
    {
        private object _editValue;
        private ToolStripItem _host;
        private int _width;
        private bool _showing;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public bool AutoFillWidth { get; set; }
        public bool AutoHideEdit { get; set; }
        public bool CanOpenEdit { get; set; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                ShowValue();
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateToolStripItem(LinkPersistInfo info)
        {
            RepositoryItemComboBox combo = Edit as RepositoryItemComboBox;
            bool linkWidth = info.UserDefines == BarLinkUserDefines.Width || info.UserDefines == BarLinkUserDefines.EditWidth;
            _width = linkWidth && info.Width > 0 ? info.Width : (Width > 0 ? Width : 100);
            if (combo != null)
            {
                // The form lists the items after the bars are built, so the box takes them when it
                // shows a value or drops down.
                ToolStripComboBox box = new ToolStripComboBox();
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.Width = _width;
                box.DropDown += delegate { FillItems(box, combo); };
                box.SelectedIndexChanged += delegate
                {
                    if (_showing || Equals(box.SelectedItem, _editValue)) return;
                    EditValue = box.SelectedItem;
                };
                _host = box;
            }
            else if (!CanOpenEdit || Edit == null || Edit.ReadOnly)
            {
                // A status text: a label as wide as the link at least, wider when its text needs
                // it; the bar's filling spacer gives way.
                ToolStripStatusLabel label = new ToolStripStatusLabel();
                label.AutoSize = false;
                label.Spring = AutoFillWidth;
                label.Width = AutoFillWidth ? 0 : _width;
                label.TextAlign = ContentAlignment.MiddleLeft;
                _host = label;
            }
            else
            {
                ToolStripTextBox box = new ToolStripTextBox();
                box.Width = _width;
                box.TextChanged += delegate { if (box.Focused) EditValue = box.Text; };
                _host = box;
            }
            Track(_host, info);
            ShowValue();
            return _host;
        }

        /// <summary>
        /// The caption and glyph of an edit item are never shown in this stub; only the editor
        /// appears. DevExpress can draw the item's caption beside the editor, depending on its
        /// paint style.
        /// </summary>
        protected override void Show(ToolStripItem item)
        {
            item.Enabled = Enabled;
            item.Visible = Visibility != BarItemVisibility.Never;
            item.ToolTipText = Hint;
        }

        private static void FillItems(ToolStripComboBox box, RepositoryItemComboBox combo)
        {
            bool same = box.Items.Count == combo.Items.Count;
            for (int i = 0; same && i < combo.Items.Count; i++) same = Equals(box.Items[i], combo.Items[i]);
            if (same) return;
            box.Items.Clear();
            int width = box.Width;
            foreach (object item in combo.Items)
            {
                box.Items.Add(item);
                width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(item), box.Font).Width + SystemInformation.VerticalScrollBarWidth);
            }
            box.DropDownWidth = width;
            if (combo.DropDownRows > 0) box.MaxDropDownItems = combo.DropDownRows;
        }

        private void ShowValue()
        {
            ToolStripComboBox combo = _host as ToolStripComboBox;
            if (combo != null)
            {
                _showing = true;
                try
                {
                    FillItems(combo, (RepositoryItemComboBox)Edit);
                    if (!Equals(combo.SelectedItem, _editValue)) combo.SelectedItem = _editValue;
                }
                finally
                {
                    _showing = false;
                }
            }
            else if (_host is ToolStripStatusLabel)
            {
                string text = _editValue == null ? "" : Convert.ToString(_editValue);
                _host.Text = text;
                if (!((ToolStripStatusLabel)_host).Spring)
                    _host.Width = Math.Max(_width, TextRenderer.MeasureText(text, _host.Font).Width + _host.Padding.Horizontal + 8);
                if (_host.Owner != null)
                {
                    _host.Owner.PerformLayout();
                    _host.Owner.Invalidate();
                }
            }
            else if (_host != null && !(_host is ToolStripTextBox && ((ToolStripTextBox)_host).Focused))
            {
                _host.Text = _editValue == null ? "" : Convert.ToString(_editValue);
            }
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        private readonly LinksInfo _linksPersistInfo = new LinksInfo();
        private readonly BarOptions _optionsBar = new BarOptions();
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get { return _linksPersistInfo; } }
        public BarOptions OptionsBar { get { return _optionsBar; } }
        public AppearanceObject Appearance { get { return _appearance; } }

        internal ToolStrip Strip { get; set; }
    }

    public class BarDockControl : Panel
    {
        public BarDockControl()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly LinksInfo _linksPersistInfo = new LinksInfo();

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get { return _linksPersistInfo; } }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Puts the menu's links as menu items into the given list.</summary>
        internal void Fill(ToolStripItemCollection items)
        {
            foreach (LinkPersistInfo info in _linksPersistInfo)
            {
                if (info.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                BarItemLink link = new BarItemLink(info.Item, info.Caption);
                menuItem.Click += delegate { info.Item.OnClick(link); };
                if (info.Item.Manager == null) info.Item.Manager = Manager;
                items.Add(info.Item.Track(menuItem, info));
            }
        }
    }

    public class BarManagerItems : IEnumerable
    {
        private readonly BarManager _manager;
        private readonly List<BarItem> _items = new List<BarItem>();

        internal BarManagerItems(BarManager manager) { _manager = manager; }

        public int Count { get { return _items.Count; } }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                item.Manager = _manager;
                _items.Add(item);
            }
        }

        /// <summary>Takes the item and all its links off the bars.</summary>
        public void Remove(BarItem item)
        {
            _items.Remove(item);
            item.Untrack();
            foreach (Bar bar in _manager.Bars) bar.LinksPersistInfo.Items.RemoveAll(l => l.Item == item);
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Bars : IEnumerable
    {
        private readonly List<Bar> _items = new List<Bar>();
        public int Count { get { return _items.Count; } }
        public Bar this[int index] { get { return _items[index]; } }
        public void AddRange(Bar[] bars) { _items.AddRange(bars); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class BarDockControls : IEnumerable
    {
        private readonly List<BarDockControl> _items = new List<BarDockControl>();
        public void Add(BarDockControl control) { _items.Add(control); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        internal BarDockControl Find(DockStyle dock) { return _items.Find(c => c.Dock == dock); }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private readonly Bars _bars = new Bars();
        private readonly BarManagerItems _items;
        private readonly BarDockControls _dockControls = new BarDockControls();
        private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
        private Form _form;
        private bool _initializing;

        public BarManager() { _items = new BarManagerItems(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }

        public Bars Bars { get { return _bars; } }
        public BarManagerItems Items { get { return _items; } }
        public BarDockControls DockControls { get { return _dockControls; } }
        public RepositoryItemCollection RepositoryItems { get { return _repositoryItems; } }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool CloseButtonAffectAllTabs { get; set; }
        public bool ShowFullMenus { get; set; }

        /// <summary>The link being clicked while ItemClick runs, else null.</summary>
        public BarItemLink PressedLink { get; internal set; }

        public Form Form
        {
            get { return _form; }
            set
            {
                _form = value;
                _form.KeyPreview = true;
                _form.KeyDown += Form_KeyDown;
                if (!_initializing) BuildBars();
            }
        }

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            BuildBars();
        }

        /// <summary>Puts each bar as a tool strip into the dock control on its side of the form.</summary>
        private void BuildBars()
        {
            if (_form == null) return;
            foreach (Bar bar in _bars)
            {
                if (bar.Strip != null) continue;
                ToolStrip strip = bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Dock = DockStyle.Fill;
                // The grip is always hidden, and OptionsBar settings such as DrawDragBorder,
                // DrawSizeGrip and UseWholeRow change nothing in this stub. DevExpress draws the
                // bar from these options.
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Text = bar.Text;
                if (!bar.Appearance.BackColor.IsEmpty) strip.BackColor = bar.Appearance.BackColor;
                foreach (LinkPersistInfo info in bar.LinksPersistInfo)
                {
                    if (info.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    if (info.Item.Manager == null) info.Item.Manager = this;
                    strip.Items.Add(info.Item.CreateToolStripItem(info));
                }
                // Any dock style other than Bottom puts the bar at the top in this stub, so Left,
                // Right, None and Standalone bars all land in the top dock control. DevExpress
                // docks Left and Right bars on those sides of the form.
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                BarDockControl dock = _dockControls.Find(side);
                strip.Dock = dock == null ? side : DockStyle.Top;
                if (dock != null) dock.Controls.Add(strip);
                else _form.Controls.Add(strip);
                bar.Strip = strip;
            }
        }

        /// <summary>Commits a value typed into the form's focused editor, as leaving it does: a click on a
        /// bar item takes no focus, and the form's Validate() does nothing under Mono.</summary>
        internal void CommitFocusedEdit()
        {
            Control control = _form;
            while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null) control = ((ContainerControl)control).ActiveControl;
            while (control != null && !(control is DevExpress.XtraEditors.BaseEdit)) control = control.Parent;
            IDataGridViewEditingControl cellEdit = control as IDataGridViewEditingControl;
            // A grid cell's editor: the grid ends the edit and takes the value into the row.
            if (cellEdit != null && cellEdit.EditingControlDataGridView != null) cellEdit.EditingControlDataGridView.EndEdit();
            else if (control != null && ((DevExpress.XtraEditors.BaseEdit)control).IsModified) ((DevExpress.XtraEditors.BaseEdit)control).Commit();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            foreach (BarItem item in _items)
            {
                if (item.ItemShortcut != null && item.ItemShortcut.Key == e.KeyData && item.Enabled && item.Visibility != BarItemVisibility.Never)
                {
                    e.Handled = true;
                    item.PerformClick();
                    return;
                }
            }
        }
    }
}
