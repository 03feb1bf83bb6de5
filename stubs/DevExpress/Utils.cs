// Stand-in for DevExpress (not served): DevExpress.Utils, DevExpress.Data and the form and
// dialog bases, only the members this program uses, built on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum ToolTipAnchor { Default, Object, Cursor }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseImage { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Image Image { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    /// <summary>Serialized image list of the designer; the resources hold none.</summary>
    public class ImageCollectionStreamer { }

    public class ImageKeyList : List<Image>
    {
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        public void SetKeyName(int index, string name) { keys[index] = name; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public Size ImageSize { get; set; } = new Size(16, 16);
        /// <summary>
        /// Assigning ImageStream leaves Images empty in this stub, whereas the DevExpress
        /// ImageCollection loads the images that the stream holds.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageKeyList Images { get; } = new ImageKeyList();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        readonly Form owner;
        public FormIconOptions(Form owner) { this.owner = owner; }
        public Icon Icon
        {
            get { return owner.Icon; }
            set { if (value != null) owner.Icon = value; }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public new DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public FormIconOptions IconOptions { get; }
    }

    public class XtraUserControl : UserControl { }

    /// <summary>Shows a control in a modal dialog with the requested buttons.</summary>
    public static class XtraDialog
    {
        public static DialogResult Show(Control content, string caption, MessageBoxButtons buttons)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = caption;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                if (buttons == MessageBoxButtons.OKCancel || buttons == MessageBoxButtons.YesNoCancel || buttons == MessageBoxButtons.RetryCancel)
                    bar.Controls.Add(new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel });
                // With YesNo this stub shows only a Sí button that returns Yes, and YesNoCancel
                // gives Aceptar and Cancelar. DevExpress XtraDialog shows one button for each
                // result that the MessageBoxButtons value names, No included.
                Button ok = new Button { Text = buttons == MessageBoxButtons.YesNo ? "Sí" : "Aceptar", DialogResult = buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK };
                bar.Controls.Add(ok);
                dialog.AcceptButton = ok;
                content.Dock = DockStyle.Fill;
                dialog.ClientSize = new Size(Math.Max(content.Width, 300), content.Height + bar.Height);
                dialog.Controls.Add(content);
                dialog.Controls.Add(bar);
                DialogResult result = dialog.ShowDialog();
                dialog.Controls.Remove(content);
                return result;
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Error provider of the editors; the program only imports its namespace.</summary>
    public class DXErrorProvider : ErrorProvider { }
}

namespace DevExpress.XtraPdfViewer
{
    /// <summary>PDF viewer control; the program only declares a field of this type.</summary>
    public class PdfViewer : Control { }
}

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }
    public enum XlsxExportMode { SingleFile, SingleFilePageByPage, DifferentFiles }

    public class XlsxExportOptions
    {
        public XlsxExportOptions() { }
        public XlsxExportOptions(TextExportMode mode) { TextExportMode = mode; }
        public TextExportMode TextExportMode { get; set; }
        public XlsxExportMode ExportMode { get; set; }
    }
}
