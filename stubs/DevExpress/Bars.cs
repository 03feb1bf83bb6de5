// Stand-in for DevExpress (not served): DevExpress.XtraBars and its ribbon. The ribbon is a tab
// strip of pages, each page a row of groups holding the items as buttons that raise ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public enum BarItemLinkAlignment { Default, Left, Right, Far }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    public class BarItem : Component
    {
        string caption;
        bool enabled = true;
        internal event EventHandler Changed;

        public string Caption { get { return caption; } set { caption = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public int LargeImageIndex { get { return ImageOptions.LargeImageIndex; } set { ImageOptions.LargeImageIndex = value; } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public SuperToolTip SuperTip { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick as a click on the item's button does.</summary>
        public void PerformClick()
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem { }
    public class BarStaticItem : BarItem { }

    public class BarEditItem : BarItem
    {
        public int EditWidth { get; set; }
    }

    /// <summary>
    /// Empty here, unlike DevExpress, whose PopupMenu holds item links and shows them as a context
    /// menu.
    /// </summary>
    public class PopupMenu : Component { }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class ItemLinkCollection : List<BarItem> { }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Items or groups added after the page reaches Pages are not shown in this stub until
        /// Rebuild or EndInit runs again; DevExpress updates the ribbon at once.
        /// </summary>
        public ItemLinkCollection ItemLinks { get; } = new ItemLinkCollection();
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        internal Action Changed;
        public new void AddRange(IEnumerable<RibbonPage> pages) { base.AddRange(pages); Changed?.Invoke(); }
        public new void Add(RibbonPage page) { base.Add(page); Changed?.Invoke(); }
    }

    public class RibbonToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonApplicationButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class RibbonControl : UserControl, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        int initCount;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 120;
            Visible = false;
            Pages.Changed = Rebuild;
            Controls.Add(tabs);
        }

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public BarEditItem SearchEditItem { get; } = new BarEditItem();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public RibbonToolbar Toolbar { get; } = new RibbonToolbar();
        public RibbonApplicationButtonImageOptions ApplicationButtonImageOptions { get; } = new RibbonApplicationButtonImageOptions();

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; Rebuild(); } }

        /// <summary>Lays out every page as a tab, its groups as boxes and its items as buttons.</summary>
        public void Rebuild()
        {
            if (initCount > 0) return;
            Visible = Pages.Count > 0;
            tabs.TabPages.Clear();
            foreach (RibbonPage page in Pages)
            {
                TabPage tab = new TabPage(page.Text ?? page.Name);
                FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    GroupBox box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimumSize = new Size(80, 0) };
                    FlowLayoutPanel buttons = new FlowLayoutPanel { Location = new Point(4, 16), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
                    foreach (BarItem item in group.ItemLinks)
                        buttons.Controls.Add(CreateButton(item));
                    box.Controls.Add(buttons);
                    groups.Controls.Add(box);
                }
                tab.Controls.Add(groups);
                tabs.TabPages.Add(tab);
            }
        }

        Button CreateButton(BarItem item)
        {
            Button button = new Button { Text = item.Caption, Name = item.Name, AutoSize = true, Height = 60, Enabled = item.Enabled, TextImageRelation = TextImageRelation.ImageAboveText };
            // LargeImageIndex and LargeImages are ignored here, unlike DevExpress, which takes the
            // large glyph from the ribbon's LargeImages by that index.
            Image image = item.ImageOptions.LargeImage ?? item.ImageOptions.Image;
            if (image != null && image.Width > 1) button.Image = image;
            button.Click += (s, e) => item.PerformClick();
            item.Changed += (s, e) => { button.Text = item.Caption; button.Enabled = item.Enabled; };
            return button;
        }
    }

    public class RibbonForm : DevExpress.XtraEditors.XtraForm { }

    /// <summary>The status bar of a ribbon form: shows the captions of its items.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { Dock = DockStyle.Bottom; }

        /// <summary>
        /// Only Add makes a label in this stub; items put straight into ItemLinks are not shown,
        /// unlike DevExpress.
        /// </summary>
        public ItemLinkCollection ItemLinks { get; } = new ItemLinkCollection();

        public void Add(BarItem item)
        {
            ItemLinks.Add(item);
            ToolStripStatusLabel label = new ToolStripStatusLabel(item.Caption) { Name = item.Name, Spring = ItemLinks.Count > 1, TextAlign = ContentAlignment.MiddleLeft };
            item.Changed += (s, e) => label.Text = item.Caption;
            Items.Add(label);
        }
    }
}
