/*
 * Puts a bordered 320 by 90 panel on a form, with a bold caption, a description line and, for the
 * ProgressBar type only, a bar held to 0–100. The constructor builds the panel and hands it to the
 * Parent setter, which moves it off any earlier form and onto the new one. Show centres and raises
 * the panel, and it and the setters repaint it at once, so text changed during work on the UI
 * thread shows without waiting for the message loop.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LORVAVEX.PROCNASA.Controls
{
    /// <summary>
    /// Aviso de carga sobre su formulario: título, descripción y, para el tipo ProgressBar, el
    /// porcentaje de avance.
    /// </summary>
    public class CTRL_LoadingSplash
    {
        public enum eLoadingType { None, Spinner, Dots, Circular, ProgressBar }

        readonly Panel panel = new Panel() { Size = new Size(320, 90), BorderStyle = BorderStyle.FixedSingle, BackColor = Color.WhiteSmoke, Visible = false };
        readonly Label caption = new Label() { Dock = DockStyle.Top, Height = 28, Font = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
        readonly Label description = new Label() { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleCenter };
        readonly ProgressBar progress = new ProgressBar() { Dock = DockStyle.Bottom, Height = 18, Minimum = 0, Maximum = 100 };
        Form parent;

        public CTRL_LoadingSplash(Form parent, eLoadingType type, DevExpress.Utils.HorzAlignment alignment)
        {
            progress.Visible = type == eLoadingType.ProgressBar;
            // Description goes in before caption because Windows Forms docks the later added of
            // the two first, so caption takes the top edge and description sits under it.
            panel.Controls.Add(description);
            panel.Controls.Add(caption);
            panel.Controls.Add(progress);
            Parent = parent;
        }

        public bool Visible { get { return panel.Visible; } }

        public Form Parent
        {
            get { return parent; }
            set
            {
                parent?.Controls.Remove(panel);
                parent = value;
                parent?.Controls.Add(panel);
            }
        }

        public void Show()
        {
            // Centred once, when shown: in an 800 by 600 client area the panel lands at (240,
            // 255), and resizing the form later leaves it there.
            if (parent != null)
                panel.Location = new Point((parent.ClientSize.Width - panel.Width) / 2, (parent.ClientSize.Height - panel.Height) / 2);
            panel.Visible = true;
            panel.BringToFront();
            panel.Refresh();
        }

        public void Show(string caption, string description)
        {
            SetCaption(caption);
            SetDescription(description);
            Show();
        }

        public void Hide() { panel.Visible = false; }
        public void BringToFront() { panel.BringToFront(); }
        public void SetCaption(string text) { caption.Text = text; panel.Refresh(); }
        public void SetDescription(string text) { description.Text = text; panel.Refresh(); }
        /// <summary>
        /// Clamped because ProgressBar.Value throws outside Minimum..Maximum: 150 shows as 100 and
        /// -5 as 0.
        /// </summary>
        public void SetProgressValue(int value) { progress.Value = System.Math.Max(0, System.Math.Min(100, value)); panel.Refresh(); }
    }
}
