using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace LORVAVEX.MINETRA.WinForms
{
    /// <summary>
    /// Formulario base de las pantallas: cinta de opciones arriba, panel de trabajo (ClientPanel) y
    /// barra de estado con el código del formulario y el mensaje del programa.
    /// </summary>
    public class eBookGeneralRibbonForm : RibbonForm
    {
        protected RibbonControl RibbonControl;
        protected PanelControl ClientPanel;
        protected ImageCollection GeneralSmallImageCollection;
        protected RepositoryItemProgressBar RepositoryItemProgressBar1;
        protected BarStaticItem FormNameBarStaticItem;
        protected BarStaticItem ProgramMessageBarStaticItem;
        protected RibbonStatusBar StatusBar;

        /// <summary>True until the form's first load has run.</summary>
        protected bool bStart = true;
        /// <summary>False while a process of the form is running.</summary>
        protected bool bEnableEvents = true;

        public string DescripcionFormulario { get; set; }
        public DateTime FechaCreacionFormulario { get; set; }
        public string ProgramadorAutor { get; set; }

        public eBookGeneralRibbonForm()
        {
            RibbonControl = new RibbonControl() { Name = "RibbonControl" };
            ClientPanel = new PanelControl() { Name = "ClientPanel", Dock = DockStyle.Fill };
            GeneralSmallImageCollection = new ImageCollection();
            RepositoryItemProgressBar1 = new RepositoryItemProgressBar();
            FormNameBarStaticItem = new BarStaticItem() { Name = "FormNameBarStaticItem" };
            ProgramMessageBarStaticItem = new BarStaticItem() { Name = "ProgramMessageBarStaticItem" };
            StatusBar = new RibbonStatusBar();
            StatusBar.Add(FormNameBarStaticItem);
            StatusBar.Add(ProgramMessageBarStaticItem);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(ClientPanel);
            Controls.Add(RibbonControl);
            Controls.Add(StatusBar);
        }

        /// <summary>Shows a message in the status bar.</summary>
        public void SetProgramMessage(string message)
        {
            ProgramMessageBarStaticItem.Caption = message;
            StatusBar.Refresh();
        }
    }
}
