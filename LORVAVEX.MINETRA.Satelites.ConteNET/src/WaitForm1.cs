/*
 * Shows a small tool window for long processes with a bold caption over a description, starting at
 * placeholder texts until the two overrides replace them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms
{
    /// <summary>Ventana de espera de los procesos largos: título y descripción del paso.</summary>
    public class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        readonly Label CaptionLabel = new Label() { Dock = DockStyle.Top, Height = 30, Font = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold), Text = "Espere por favor" };
        readonly Label DescriptionLabel = new Label() { Dock = DockStyle.Top, Height = 30, Text = "Cargando..." };

        public WaitForm1()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(300, 70);
            Text = "ContaNET";
            // Description is added first so that the later caption docks to the top edge above it.
            Controls.Add(DescriptionLabel);
            Controls.Add(CaptionLabel);
        }

        public override void SetCaption(string caption) { CaptionLabel.Text = caption; }
        public override void SetDescription(string description) { DescriptionLabel.Text = description; }
    }
}
