/*
 * Makes the preview text control a UserControl whose constructor builds the panel and label that
 * the styling properties change.
 */
using System;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.UseControl
{
    /// <summary>
    /// Usado para previsualizar el texto y su estilo
    /// </summary>
    public partial class PreviewUserControl : UserControl
    {      
        public PreviewUserControl()
        {
            // Must run first, because the text, font and color properties use TextLabel and
            // BackgroundPanel, which stay null until this call creates them.
            InitializeComponent();
        }

        public void GetStyle()
        {
            try
            {

            }
            catch (Exception exc)
            {
                throw new Exception("SetStyle: " + exc.Message);
            }
        }
    }
}
