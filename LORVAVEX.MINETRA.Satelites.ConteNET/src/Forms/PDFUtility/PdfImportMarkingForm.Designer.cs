using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    public partial class PdfImportMarkingForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GeneralRibbonPage = new RibbonPage() { Name = "GeneralRibbonPage", Text = "General" };
            this.GeneralRibbonPageGroup = new RibbonPageGroup() { Name = "GeneralRibbonPageGroup", Text = "Archivos" };
            this.ribbonPageGroup1 = new RibbonPageGroup() { Name = "ribbonPageGroup1", Text = "Configuración" };
            this.ribbonPageGroup2 = new RibbonPageGroup() { Name = "ribbonPageGroup2", Text = "Proceso" };
            this.ribbonPageGroup3 = new RibbonPageGroup() { Name = "ribbonPageGroup3", Text = "Exportar" };
            this.LoadExcelbarButtonItem = new BarButtonItem() { Name = "LoadExcelbarButtonItem", Caption = "Cargar Excel", Id = 1 };
            this.LoadPDFbarButtonItem = new BarButtonItem() { Name = "LoadPDFbarButtonItem", Caption = "Cargar PDF", Id = 2 };
            this.ChangeColumnBarButtonItem = new BarButtonItem() { Name = "ChangeColumnBarButtonItem", Caption = "Cambiar columna", Id = 3 };
            this.ConfigFieldBarButtonItem = new BarButtonItem() { Name = "ConfigFieldBarButtonItem", Caption = "Campos", Id = 4 };
            this.ConfigbarButtonItem = new BarButtonItem() { Name = "ConfigbarButtonItem", Caption = "Configuración de marcas", Id = 5 };
            this.StartBarButtonItem = new BarButtonItem() { Name = "StartBarButtonItem", Caption = "Buscar movimientos", Id = 6 };
            this.ResolveBarButtonItem = new BarButtonItem() { Name = "ResolveBarButtonItem", Caption = "Resolver repetidos", Id = 7 };
            this.ApplyBarButtonItem = new BarButtonItem() { Name = "ApplyBarButtonItem", Caption = "Aplicar marcas", Id = 8 };
            this.ExcelBarButtonItem = new BarButtonItem() { Name = "ExcelBarButtonItem", Caption = "Exportar a Excel", Id = 9 };
            this.MainSplitContainerControl = new SplitContainerControl() { Name = "MainSplitContainerControl", Dock = DockStyle.Fill };
            this.MovementsGridControl = new DevExpress.XtraGrid.GridControl() { Name = "MovementsGridControl", Dock = DockStyle.Fill };
            this.MovementsGridView = new DevExpress.XtraGrid.Views.Grid.GridView() { Name = "MovementsGridView" };
            this.timeLabelControl = new LabelControl() { Name = "timeLabelControl", Text = "Tiempo:" };
            this.SaveChangesGridSimpleButton = new SimpleButton() { Name = "SaveChangesGridSimpleButton", Text = "Guardar cambios", Enabled = false, AutoSize = true };
            this.RestoreChangesSimpleButton = new SimpleButton() { Name = "RestoreChangesSimpleButton", Text = "Restablecer", Enabled = false, AutoSize = true };
            this.MarkSearchLookUpEdit = new SearchLookUpEdit() { Name = "MarkSearchLookUpEdit" };
            this.textMarkTextEdit = new TextEdit() { Name = "textMarkTextEdit" };
            this.PositionMarkcomboBoxEdit = new ComboBoxEdit() { Name = "PositionMarkcomboBoxEdit" };
            this.ColumnMarkComboBoxEdit = new ComboBoxEdit() { Name = "ColumnMarkComboBoxEdit" };
            this.PDFTypeMarkcomboBoxEdit = new ComboBoxEdit() { Name = "PDFTypeMarkcomboBoxEdit" };
            this.FieldMarkcomboBoxEdit = new ComboBoxEdit() { Name = "FieldMarkcomboBoxEdit", Enabled = false };
            this.TypeOrderComboBoxEdit = new ComboBoxEdit() { Name = "TypeOrderComboBoxEdit" };
            this.ImportComboBoxEdit = new ComboBoxEdit() { Name = "ImportComboBoxEdit" };
            this.DateComboBoxEdit = new ComboBoxEdit() { Name = "DateComboBoxEdit" };
            this.GroupComboBoxEdit = new ComboBoxEdit() { Name = "GroupComboBoxEdit" };
            this.OnlyPDFMarksCheckEdit = new CheckEdit() { Name = "OnlyPDFMarksCheckEdit" };
            this.SaveFirstPageCheckEdit = new CheckEdit() { Name = "SaveFirstPageCheckEdit" };
            this.ApplyConfigSimpleButton = new SimpleButton() { Name = "ApplyConfigSimpleButton", Text = "Aplicar configuración", AutoSize = true };
            SimpleButton DesingMarkSimpleButton = new SimpleButton() { Name = "DesingMarkSimpleButton", Text = "Diseñar marca", AutoSize = true };
            this.ReadPDFTimer = new Timer(this.components) { Interval = 100 };
            TableLayoutPanel ConfigTableLayoutPanel = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            FlowLayoutPanel GridButtonsPanel = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 34 };
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.Items.AddRange(new BarItem[] { this.LoadExcelbarButtonItem, this.LoadPDFbarButtonItem, this.ChangeColumnBarButtonItem, this.ConfigFieldBarButtonItem, this.ConfigbarButtonItem, this.StartBarButtonItem, this.ResolveBarButtonItem, this.ApplyBarButtonItem, this.ExcelBarButtonItem });
            this.RibbonControl.Pages.AddRange(new RibbonPage[] { this.GeneralRibbonPage });
            this.GeneralRibbonPage.Groups.AddRange(new RibbonPageGroup[] { this.GeneralRibbonPageGroup, this.ribbonPageGroup1, this.ribbonPageGroup2, this.ribbonPageGroup3 });
            this.GeneralRibbonPageGroup.ItemLinks.AddRange(new BarItem[] { this.LoadExcelbarButtonItem, this.LoadPDFbarButtonItem, this.ChangeColumnBarButtonItem });
            this.ribbonPageGroup1.ItemLinks.AddRange(new BarItem[] { this.ConfigFieldBarButtonItem, this.ConfigbarButtonItem });
            this.ribbonPageGroup2.ItemLinks.AddRange(new BarItem[] { this.StartBarButtonItem, this.ResolveBarButtonItem, this.ApplyBarButtonItem });
            this.ribbonPageGroup3.ItemLinks.AddRange(new BarItem[] { this.ExcelBarButtonItem });
            this.LoadExcelbarButtonItem.ItemClick += new ItemClickEventHandler(this.LoadExcelbarButtonItem_ItemClick);
            this.LoadPDFbarButtonItem.ItemClick += new ItemClickEventHandler(this.LoadPDFbarButtonItem_ItemClick);
            this.ChangeColumnBarButtonItem.ItemClick += new ItemClickEventHandler(this.ChangeColumnBarButtonItem_ItemClick);
            this.ConfigFieldBarButtonItem.ItemClick += new ItemClickEventHandler(this.ConfigFieldBarButtonItem_ItemClick);
            this.ConfigbarButtonItem.ItemClick += new ItemClickEventHandler(this.ConfigbarButtonItem_ItemClick);
            this.StartBarButtonItem.ItemClick += new ItemClickEventHandler(this.StartBarButtonItem_ItemClick);
            this.ResolveBarButtonItem.ItemClick += new ItemClickEventHandler(this.ResolveBarButtonItem_ItemClick);
            this.ApplyBarButtonItem.ItemClick += new ItemClickEventHandler(this.ApplyBarButtonItem_ItemClick);
            this.ExcelBarButtonItem.ItemClick += new ItemClickEventHandler(this.ExcelBarButtonItem_ItemClick);
            // 
            // MovementsGridControl
            // 
            this.MovementsGridControl.MainView = this.MovementsGridView;
            this.MovementsGridView.OptionsSelection.MultiSelect = true;
            this.MovementsGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.MovementsGridView.OptionsSelection.CheckBoxSelectorField = "Seleccion";
            this.MovementsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.MovementsGridView_FocusedRowChanged);
            this.MovementsGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.MovementsGridView_CellValueChanged);
            this.MovementsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.MovementsGridView_CellValueChanging);
            this.MovementsGridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.MovementsGridView_CustomRowCellEditForEditing);
            this.MovementsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.MovementsGridView_RowStyle);
            GridButtonsPanel.Controls.AddRange(new Control[] { this.timeLabelControl, this.SaveChangesGridSimpleButton, this.RestoreChangesSimpleButton });
            this.SaveChangesGridSimpleButton.Click += new System.EventHandler(this.SaveChangesGridSimpleButton_Click);
            this.RestoreChangesSimpleButton.Click += new System.EventHandler(this.RestoreChangesSimpleButton_Click);
            // 
            // Configuration panel
            // 
            this.TypeOrderComboBoxEdit.Properties.Items.AddRange(new object[] { "Consecutivo", "Por Cuenta" });
            this.TypeOrderComboBoxEdit.SelectedIndex = 0;
            this.OnlyPDFMarksCheckEdit.Properties.Caption = "Guardar solo las páginas con marcas";
            this.SaveFirstPageCheckEdit.Properties.Caption = "Incluir la primera página";
            AddConfigRow(ConfigTableLayoutPanel, "Marca", this.MarkSearchLookUpEdit);
            AddConfigRow(ConfigTableLayoutPanel, "", DesingMarkSimpleButton);
            AddConfigRow(ConfigTableLayoutPanel, "Texto", this.textMarkTextEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Posición", this.PositionMarkcomboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Columna a marcar", this.ColumnMarkComboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Tipo de marca", this.PDFTypeMarkcomboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Columna a ordenar", this.FieldMarkcomboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Orden", this.TypeOrderComboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Columna importe", this.ImportComboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Columna fecha", this.DateComboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "Columna agrupar", this.GroupComboBoxEdit);
            AddConfigRow(ConfigTableLayoutPanel, "", this.OnlyPDFMarksCheckEdit);
            AddConfigRow(ConfigTableLayoutPanel, "", this.SaveFirstPageCheckEdit);
            AddConfigRow(ConfigTableLayoutPanel, "", this.ApplyConfigSimpleButton);
            this.MarkSearchLookUpEdit.BeforePopup += new System.EventHandler(this.MarkSearchLookUpEdit_BeforePopup);
            this.MarkSearchLookUpEdit.EditValueChanged += new System.EventHandler(this.MarkSearchLookUpEdit_EditValueChanged);
            DesingMarkSimpleButton.Click += new System.EventHandler(this.DesingMarkSimpleButton_Click);
            this.PositionMarkcomboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.PositionMarkcomboBoxEdit_SelectedIndexChanged);
            this.PDFTypeMarkcomboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.PDFTypeMarkcomboBoxEdit_SelectedIndexChanged);
            this.ColumnMarkComboBoxEdit.DropDown += new System.EventHandler(this.ColumnMarkComboBoxEdit_BeforePopup);
            this.OnlyPDFMarksCheckEdit.CheckedChanged += new System.EventHandler(this.OnlyPDFMarksCheckEdit_CheckedChanged);
            this.ApplyConfigSimpleButton.Click += new System.EventHandler(this.ApplyConfigSimpleButton_Click);
            this.ReadPDFTimer.Tick += new System.EventHandler(this.ReadPDFTimer_Tick);
            // 
            // MainSplitContainerControl
            // 
            this.MainSplitContainerControl.Panel1.Controls.Add(this.MovementsGridControl);
            this.MainSplitContainerControl.Panel1.Controls.Add(GridButtonsPanel);
            this.MainSplitContainerControl.Panel2.Controls.Add(ConfigTableLayoutPanel);
            this.ClientPanel.Controls.Add(this.MainSplitContainerControl);
            // 
            // PdfImportMarkingForm
            // 
            this.ClientSize = new System.Drawing.Size(1100, 680);
            this.Name = "xCNP140010";
            this.Text = "Marcado de movimientos en estados de cuenta PDF";
            this.DescripcionFormulario = "Busca los movimientos de un papel de trabajo en los estados de cuenta PDF y los marca";
            this.Load += new System.EventHandler(this.xCNP140010_Load);
            this.Resize += new System.EventHandler(this.xCNP140010_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            this.ResumeLayout(false);
        }

        static void AddConfigRow(TableLayoutPanel panel, string caption, Control control)
        {
            if (panel.ColumnStyles.Count == 0)
            {
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            }
            panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            control.Anchor = control is Button ? AnchorStyles.Left : AnchorStyles.Left | AnchorStyles.Right;
            panel.Controls.Add(new Label() { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, panel.RowCount);
            panel.Controls.Add(control, 1, panel.RowCount);
            panel.RowCount++;
        }
    }
}
