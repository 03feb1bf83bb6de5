// Stand-in for DevExpress (not served): DevExpress.XtraLayout and DevExpress.XtraSplashScreen.
// The layout control places each item's control at the item's bounds, scaled to its own size, with
// the item's text as a label at its left; the splash manager shows a wait form over its parent.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        internal Label Label;
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }
    public class SimpleSeparator : BaseLayoutItem { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
    }

    public class LayoutOptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutOptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        const int RowHeight = 28;
        bool autoStack = true;
        LayoutControlGroup root = new LayoutControlGroup();

        public LayoutControlGroup Root { get { return root; } set { root = value; autoStack = false; PerformLayout(); } }
        public LayoutOptionsCustomizationForm OptionsCustomizationForm { get; } = new LayoutOptionsCustomizationForm();
        public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(true); }

        /// <summary>Adds a control below the others, its text as a label at its left.</summary>
        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem { Text = text, Control = control, TextVisible = !string.IsNullOrEmpty(text) };
            root.Items.Add(item);
            if (!Controls.Contains(control)) Controls.Add(control);
            PerformLayout();
            return item;
        }

        IEnumerable<LayoutControlItem> AllItems(LayoutControlGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                if (item is LayoutControlItem controlItem) yield return controlItem;
                else if (item is LayoutControlGroup inner) foreach (LayoutControlItem nested in AllItems(inner)) yield return nested;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (root == null) return;
            List<LayoutControlItem> items = AllItems(root).Where(i => i.Control != null).ToList();
            double sx = root.Size.Width > 0 ? (double)ClientSize.Width / root.Size.Width : 1;
            double sy = root.Size.Height > 0 ? (double)ClientSize.Height / root.Size.Height : 1;
            int row = 0;
            foreach (LayoutControlItem item in items)
            {
                Rectangle bounds = autoStack || item.Size.IsEmpty
                    ? new Rectangle(4, 4 + row++ * RowHeight, ClientSize.Width - 8, RowHeight - 4)
                    : new Rectangle((int)(item.Location.X * sx) + 4, (int)(item.Location.Y * sy) + 4, (int)(item.Size.Width * sx) - 8, (int)(item.Size.Height * sy) - 8);
                if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
                {
                    if (item.Label == null) { item.Label = new Label { Text = item.Text, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft }; Controls.Add(item.Label); }
                    int width = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width + 6;
                    item.Label.Bounds = new Rectangle(bounds.X, bounds.Y, width, Math.Min(bounds.Height, RowHeight - 4));
                    bounds = new Rectangle(bounds.X + width, bounds.Y, Math.Max(10, bounds.Width - width), bounds.Height);
                }
                if (item.Control.Parent != this) Controls.Add(item.Control);
                item.Control.Dock = DockStyle.None;
                item.Control.Bounds = bounds;
            }
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of the wait forms that a SplashScreenManager shows.</summary>
    public class WaitForm : DevExpress.XtraEditors.XtraForm
    {
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        readonly Form parent;
        readonly Type waitFormType;
        DevExpress.XtraWaitForm.WaitForm form;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored in this stub, unlike DevExpress, which fades the
        /// wait form in and out when they are true.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            parent = parentForm;
            this.waitFormType = waitFormType;
        }

        /// <summary>
        /// ClosingDelay is stored but not used; DevExpress waits that many milliseconds before
        /// closing the form.
        /// </summary>
        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible { get { return form != null && form.Visible; } }

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            // The wait form runs on the calling thread here, so while that thread is busy it
            // repaints only at the Refresh calls; DevExpress shows it on a thread of its own.
            form = (DevExpress.XtraWaitForm.WaitForm)Activator.CreateInstance(waitFormType);
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;
            if (parent != null && parent.IsHandleCreated) form.Show(parent); else form.Show();
            form.Refresh();
        }

        public void SetWaitFormCaption(string caption) { form?.SetCaption(caption); form?.Refresh(); }
        public void SetWaitFormDescription(string description) { form?.SetDescription(description); form?.Refresh(); }

        public void CloseWaitForm()
        {
            if (form == null) return;
            form.Close();
            form.Dispose();
            form = null;
        }
    }
}
