/*
 * A ribbon form that loads an Excel work paper of movements and a set of account-statement PDFs,
 * then searches the selected movements in those PDFs under a chosen marking configuration. The
 * Load handler builds one shared CLS_BackgroundCallBack and one CLS_MarkingPDF, loads the template
 * config, and fills the editors. Every later handler reads or updates that object and a few
 * fields: dtReport, columnAccountNumberSelected and MarkingConfigurationInfo. Long work (loading
 * the Excel, saving marks, applying a cell edit, the search) runs on a new Thread handed to
 * Callback.RunMethod, with bEnableEvents used as a re-entry guard around it. Load must run first;
 * the Excel load comes before changing the account column, and a search comes before resolving
 * conflicts.
 */
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    public partial class PdfImportMarkingForm : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {

        #region Variables
        /// <summary>
        /// Created once in Load with GralCallBack routed to EventCallBackGral; each background run
        /// here goes through its RunMethod, and the same instance is given to MarkingPDFBAL and to
        /// the resolve dialog.
        /// </summary>
        CLS_BackgroundCallBack Callback;
        /// <summary>
        /// Created in Load with this form as parent; it is reparented to the resolve dialog before
        /// that dialog opens.
        /// </summary>
        CTRL_LoadingSplash LoadingSplash;
        public string PDFFileName { get; set; }
        public DataTable TableMovements { get; set; }
        /// <summary>
        /// Initialised to an empty list, so ColumnControl never receives null as its column
        /// choices.
        /// </summary>
        public List<string> ListExcelColumns = new List<string>();
        /// <summary>
        /// The same list reference is passed to FieldConfigurationForm and PdfFileLoadForm, so all
        /// of them point at one list object.
        /// </summary>
        List<CLS_PDFUtility.Field> Fields;
        /// <summary>
        /// Stays null until the design dialog hands one back; Start refuses to search while it is
        /// null.
        /// </summary>
        CLS_MarkingConfiguration_Info MarkingConfigurationInfo { get; set; }
        List<CLS_MarkingConfiguration_Info> ListMarkingConfigurationInfo { get; set; }
        /// <summary>
        /// Built in Load; holds dtFiles and PDFSearchResults, and takes the column names that Start
        /// pushes into it before each search.
        /// </summary>
        CLS_MarkingPDF MarkingPDFBAL;
        bool ProcessMarked = false;
        DataTable dtConflicts;
        /// <summary>
        /// Read from the template config file in Load and assigned into MarkingPDFBAL.
        /// </summary>
        CLS_PDFUtility.TemplatesPDFInfo TempListTemplates;
        /// <summary>
        /// Empty is read as "no Excel loaded" by ChangeColumnBarButtonItem_ItemClick; otherwise it
        /// is the account column given to the search and to GetEstadosCuentaExcel.
        /// </summary>
        string columnAccountNumberSelected = string.Empty;
        /// <summary>
        /// Copied into MarkingPDFBAL.IdentifierColumnName each time Start runs.
        /// </summary>
        string GroupColumnSelected = string.Empty;
        /// <summary>
        /// Set when Start is clicked; each ReadPDFTimer tick shows the time elapsed since this
        /// moment.
        /// </summary>
        DateTime startTime;
        DataTable dtFormats;
        /// <summary>
        /// The work paper; Start sends only its rows with Seleccion = true to the search, and it is
        /// also handed to the resolve dialog.
        /// </summary>
        DataTable dtReport;
        ResolveConflictsForm frmResolve;
        /// <summary>
        /// Both are set whenever a grid editor is created for a cell: the value before editing is
        /// kept, and the status flag is reset to false.
        /// </summary>
        bool updateStatusRow = false;
        object oldCellValue = null;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.SplitContainerControl MainSplitContainerControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl MovementsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView MovementsGridView;
        private DevExpress.XtraPdfViewer.PdfViewer EstadoDeCuentaPdfViewer;
        private DevExpress.XtraBars.BarButtonItem ApplyBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage GeneralRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup GeneralRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem StartBarButtonItem;
        private System.Windows.Forms.Timer ReadPDFTimer;
        private DevExpress.XtraBars.BarButtonItem ExcelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LabelControl timeLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraBars.BarButtonItem LoadExcelbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem LoadPDFbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ConfigFieldBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ShowPDFBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem ConfigbarButtonItem;
        private DevExpress.XtraEditors.SplitContainerControl ConfigurationSplitContainerControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem MainConfig1layoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem TaglayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraLayout.LayoutControl PDFlayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraLayout.LayoutControl layoutControl7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private System.Windows.Forms.FontDialog fontDialog1;
        private DevExpress.XtraEditors.SimpleButton ApplyConfigSimpleButton;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraBars.BarButtonItem ResolveBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem ChangeColumnBarButtonItem;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraLayout.LayoutControl layoutControl8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControl layoutControl6;
        private DevExpress.XtraEditors.ComboBoxEdit ImportComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.ComboBoxEdit DateComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.SearchLookUpEdit MarkSearchLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.ComboBoxEdit ColumnMarkComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit PositionMarkcomboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit FieldMarkcomboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit TypeOrderComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit PDFTypeMarkcomboBoxEdit;
        private DevExpress.XtraEditors.TextEdit textMarkTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.CheckEdit OnlyPDFMarksCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.CheckEdit SaveFirstPageCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.ComboBoxEdit GroupComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraEditors.SimpleButton SaveChangesGridSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.SimpleButton RestoreChangesSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the designer setup runs here; all data loading waits for the Load event.
        /// </summary>
        public PdfImportMarkingForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs the whole setup once under the guard: builds the callback, splash and business
        /// object, then fills the lookup and the editors.
        /// </summary>
        private void xCNP140010_Load(object sender, EventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    FormNameBarStaticItem.Caption = this.Name;
                    Callback = new CLS_BackgroundCallBack();
                    Callback.GralCallBack += EventCallBackGral;
                    LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.Dots, DevExpress.Utils.HorzAlignment.Default);
                    // With this set, WinForms throws InvalidOperationException when a control is
                    // touched from a non-UI thread, so the background work must marshal any UI
                    // update.
                    CheckForIllegalCrossThreadCalls = true;
                    SaveFirstPageCheckEdit.Enabled = false;
                    // The templates are loaded before MarkingPDFBAL is built because they go
                    // straight into its initializer.
                    TempListTemplates = CLS_PDFUtility.LoadConfig<CLS_PDFUtility.TemplatesPDFInfo>(CLS_PDFUtility.FileNameConfigTemplateExcel);
                    MarkingPDFBAL = new CLS_MarkingPDF()
                    {
                        TemplatesPDFInfo = this.TempListTemplates,
                        CallBack = Callback
                    };

                    // Called before any handler reads MarkingPDFBAL.dtFiles.
                    MarkingPDFBAL.CreateTableFilesExcel();
                    // Splits the window evenly, e.g. a width of 1200 puts the splitter at 600.
                    MainSplitContainerControl.SplitterPosition = MainSplitContainerControl.Width / 2;
                    // The lookup shows each configuration's Name and stores its Id; the popup
                    // handler hides the Id column.
                    MarkSearchLookUpEdit.Properties.DataSource = MarkingPDFBAL.LoadMarkingConfig();
                    MarkSearchLookUpEdit.Properties.DisplayMember = "Name";
                    MarkSearchLookUpEdit.Properties.ValueMember = "Id";
                    LoadPositions();
                    LoadFormatFields();
                    LoadConfigControls();
                    LoadFields();
                    bEnableEvents = true;
                }
            }
            catch (Exception ex)
            {
                // Restores the guard so the form still reacts after a failed load; anything built
                // before the exception stays in place.
                bEnableEvents = true;
                MessageBox.Show("xCNP140010_Load: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void PDFTypeMarkcomboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on the combo items being in enum order; with no selection the index
            // is -1, which is not GrupoCampo, so the field combo is disabled.
            CLS_PDFUtility.PDFTypeMarking typeMarking = (CLS_PDFUtility.PDFTypeMarking)PDFTypeMarkcomboBoxEdit.SelectedIndex;
            if (typeMarking == CLS_PDFUtility.PDFTypeMarking.GrupoCampo)
                FieldMarkcomboBoxEdit.Enabled = true;
            else
                FieldMarkcomboBoxEdit.Enabled = false;
        }
        private void PositionMarkcomboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same index-to-enum cast; choosing page selection disables the column combo, and any
            // other position, including -1, enables it.
            CLS_PDFUtility.Posicion position = (CLS_PDFUtility.Posicion)PositionMarkcomboBoxEdit.SelectedIndex;
            if (position == CLS_PDFUtility.Posicion.Seleccionar_Página)
                ColumnMarkComboBoxEdit.Enabled = false;
            else
                ColumnMarkComboBoxEdit.Enabled = true;
        }
        private void ReadPDFTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The difference is taken from the wall clock, so it keeps growing until the timer
                // is stopped.
                TimeSpan elapsedTime = DateTime.Now - startTime;
                // Parts are not zero-padded and days are dropped, e.g. 1 h 2 min 3 s 45 ms shows
                // as "Tiempo: 1:2:3:45".
                string elTime = $"Tiempo: {elapsedTime.Hours}:{elapsedTime.Minutes}:{elapsedTime.Seconds}:{elapsedTime.Milliseconds}";
                timeLabelControl.Text = elTime;
            }
            catch (Exception ex)
            {
                // A failure here only goes to the console, so the ticking timer never raises a
                // dialog.
                Console.WriteLine(ex.Message);
            }

        }
        private void xCNP140010_Resize(object sender, EventArgs e)
        {
            // Keeps the same half-and-half split as Load after each resize.
            MainSplitContainerControl.SplitterPosition = MainSplitContainerControl.Width / 2;
        }
        /// <summary>
        /// Opens the mark editor with the current configuration and keeps whatever the editor holds
        /// when it closes.
        /// </summary>
        private void DesingMarkSimpleButton_Click(object sender, EventArgs e)
        {
            MarkingConfigurationEditForm frm = new MarkingConfigurationEditForm();
            frm.MarkingConfigurationInfo = this.MarkingConfigurationInfo;
            // Page-selection marking is allowed only once at least one statement file has a path.
            if (PositionMarkcomboBoxEdit.SelectedIndex == (int)CLS_PDFUtility.Posicion.Seleccionar_Página)
            {

                int countFiles = 0;
                // A null or empty table leaves the count at zero; DBNull.ToString() gives an empty
                // string, so null paths are not counted, e.g. three rows with two empty paths give
                // a count of 1.
                if (MarkingPDFBAL.dtFiles != null && MarkingPDFBAL.dtFiles.Rows.Count > 0)
                {
                    foreach (DataRow row in MarkingPDFBAL.dtFiles.Rows)
                        if (!string.IsNullOrEmpty(row["FilePath"].ToString()))
                            countFiles += 1;
                }

                if (countFiles == 0)
                {
                    MessageBox.Show($"No se han cargado los PDF de Estado de Cuenta", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Leaving early leaves bEnableEvents as it was, since this handler never
                    // cleared it.
                    return;
                }

            }

            // The dialog result is not checked, so the value read back below is taken even when
            // the editor is closed without saving.
            frm.ShowDialog();


            MarkingConfigurationInfo = frm.MarkingConfigurationInfo;
        }
        /// <summary>
        /// After ValidForm passes, captures all editor values on the UI thread and saves the mark
        /// configuration in the background.
        /// </summary>
        private void ApplyConfigSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidForm())
                {

                    // Values are read here because the worker thread may not touch controls while
                    // cross-thread checks are on.
                    string MarkText = textMarkTextEdit.Text;
                    int position = PositionMarkcomboBoxEdit.SelectedIndex;
                    int pdfTypeMark = PDFTypeMarkcomboBoxEdit.SelectedIndex;
                    // Convert.ToString returns an empty string for a null SelectedItem, so an
                    // unselected combo passes "" rather than null.
                    string importColumn = Convert.ToString(ImportComboBoxEdit.SelectedItem);
                    string dateColumn = Convert.ToString(DateComboBoxEdit.SelectedItem);
                    string groupColumn = Convert.ToString(GroupComboBoxEdit.SelectedItem);
                    // True only for the exact text "Solo Fila"; any other text or an empty combo
                    // gives false.
                    bool OnlyRow = ColumnMarkComboBoxEdit.Text == "Solo Fila";

                    // The lambda captures only local copies, so later edits to the form do not
                    // change what gets saved.
                    Callback.RunMethod(new Thread(() => SaveConfigMarks(MarkText, position, pdfTypeMark, importColumn, dateColumn, groupColumn, OnlyRow)));

                }
            }
            catch (Exception ex)
            {
                // Only the UI-thread part is covered; an exception thrown inside SaveConfigMarks
                // on its own thread is not caught by this try.
                MessageBox.Show("ApplyConfigSimpleButton_Click: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        private void MovementsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            Console.WriteLine();
        }
        /// <summary>
        /// Pushes a user edit of a work-paper cell into background processing under the guard.
        /// </summary>
        private void MovementsGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    // The guard is cleared here and restored by the background work, or at once
                    // when no work is started.
                    bEnableEvents = false;
                    // Only a value actually changed in the editor starts work; a programmatic
                    // change lands in the else branch and just releases the guard.
                    if (MovementsGridView.EditingValueModified)
                    {
                        // This is a view row handle, which can differ from the data-source row
                        // index when the grid is sorted or grouped.
                        int idSelected = e.RowHandle;
                        string column = e.Column.FieldName;
                        string value = Convert.ToString(e.Value);
                        // The sort type and mark type are read as item text here, while the
                        // resolve dialog gets them as indices.
                        string typeOrder = Convert.ToString(TypeOrderComboBoxEdit.SelectedItem);
                        string typeMark = Convert.ToString(PDFTypeMarkcomboBoxEdit.SelectedItem);
                        Callback.RunMethod(new Thread(() => ChangeColumnsValue(idSelected, column, value, typeOrder, typeMark)));
                    }
                    else
                        bEnableEvents = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("MovementsGridView_CellValueChanged: " + ex.Message);
            }
        }
        private void MovementsGridView_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Stores the value the cell had when its editor was created, before any edit.
            oldCellValue = e.CellValue;
            updateStatusRow = false;
            Console.WriteLine();
        }
        private void MovementsGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            Console.WriteLine();
        }
        private void MarkSearchLookUpEdit_BeforePopup(object sender, EventArgs e)
        {
            try
            {
                // The Id column may not exist yet, so it is looked up by field name first; it is
                // hidden again before each popup.
                if (MarkSearchLookUpEdit.Properties.View.Columns.ColumnByFieldName("Id") != null)
                {
                    MarkSearchLookUpEdit.Properties.View.Columns["Id"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("MarkSearchLookUpEdit_BeforePopUp: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Lets the user pick an .xls or .xlsx file and loads it on a background thread.
        /// </summary>
        private void LoadExcelbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Archivo xls (*.xls)|*.xls|Archivo xlsx (*.xlsx)|*.xlsx";
                fileDialog.RestoreDirectory = true;
                fileDialog.Title = "Seleccione el Estato de Cuenta (PDF)";
                // The dialog result is ignored; a cancel leaves FileName empty, and the check
                // below then starts nothing.
                fileDialog.ShowDialog();

                if (!string.IsNullOrWhiteSpace(fileDialog.FileName))
                {
                    // The lambda reads fileDialog.FileName when the thread runs, so the dialog
                    // object is kept alive by the capture.
                    Callback.RunMethod(new Thread(() => LoadDataDocument(fileDialog.FileName)));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocurrio un error al Cargar el Excel: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Opens the statement-file loader on the shared dtFiles table, together with the templates
        /// and field list.
        /// </summary>
        private void LoadPDFbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                PdfFileLoadForm frm = new PdfFileLoadForm()
                {
                    DataTableFiles = MarkingPDFBAL.dtFiles,
                    SearchTemplates = LoadTemplates(),
                    Fields = Fields
                };
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocurrio un error al guardar el PDF: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// The lookup is rebound after the list dialog closes, so configurations added or removed
        /// there show up.
        /// </summary>
        private void ConfigbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MarkingConfigListForm frm = new MarkingConfigListForm();
            frm.ShowDialog();
            MarkSearchLookUpEdit.Properties.DataSource = MarkingPDFBAL.LoadMarkingConfig();
        }
        /// <summary>
        /// Edits happen through the shared Fields list; an error is written only to the console.
        /// </summary>
        private void ConfigFieldBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                FieldConfigurationForm frm = new FieldConfigurationForm();
                frm.Fields = this.Fields;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Lets the user change which Excel column holds account numbers, then reopens the
        /// statement-file loader.
        /// </summary>
        private void ChangeColumnBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            try
            {
                // A non-empty account column is taken as proof that the Excel has been loaded.
                if (!string.IsNullOrEmpty(columnAccountNumberSelected))
                {

                    // Keeps the previous column so the statement rebuild below runs only on a real
                    // change.
                    string estadoSeleccionado = columnAccountNumberSelected;
                    ColumnControl control = new ColumnControl(ListExcelColumns, columnAccountNumberSelected);
                    DialogResult result = DevExpress.XtraEditors.XtraDialog.Show(control, "Seleccionar columna", MessageBoxButtons.OK);

                    if (result == DialogResult.OK)
                    {
                        // An empty choice keeps the previous column, e.g. "Cuenta" stays "Cuenta"
                        // and no rebuild happens.
                        if (string.IsNullOrEmpty(control.columnaEstado))
                            MessageBox.Show("No se ha seleccionado una columna para los numeros de cuenta", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            columnAccountNumberSelected = control.columnaEstado;
                    }

                    // Also false when the dialog did not return OK, since the column is then
                    // unchanged.
                    if (columnAccountNumberSelected != estadoSeleccionado)
                        MarkingPDFBAL.GetEstadosCuentaExcel(dtReport, columnAccountNumberSelected);

                    // The file loader opens whether or not the column changed.
                    PdfFileLoadForm frm = new PdfFileLoadForm()
                    {
                        DataTableFiles = MarkingPDFBAL.dtFiles,
                        SearchTemplates = LoadTemplates(),
                        Fields = Fields
                    };
                    frm.ShowDialog();
                }
                else
                {
                    MessageBox.Show("No ha realizado la carga del documento excel", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ChangeColumnBarButtonItem_ItemClick: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }




        }
        /// <summary>
        /// Starts the elapsed-time display and searches the checked work-paper rows in the PDFs on
        /// a background thread.
        /// </summary>
        private void StartBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    // The clock starts before the mark check. When the check fails, or nothing is
                    // started, the timer is stopped again.
                    startTime = DateTime.Now;
                    ReadPDFTimer.Start();
                    if (MarkingConfigurationInfo == null)
                    {
                        MessageBox.Show("No se ha configurado la marca", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ReadPDFTimer.Stop();
                        bEnableEvents = true;
                        return;
                    }

                    // The column names are set on the shared business object before Find is
                    // started, because the search reads them from there.
                    MarkingPDFBAL.keyFieldName = ColumnMarkComboBoxEdit.Text;
                    MarkingPDFBAL.IdentifierColumnName = GroupColumnSelected;
                    MarkingPDFBAL.AccountNumberColumnName = columnAccountNumberSelected;
                    // The grid selection only decides whether to go on; the rows actually sent are
                    // those whose Seleccion column is true.
                    int[] arr = MovementsGridView.GetSelectedRows();

                    if (arr.Length > 0)
                    {
                        // CopyToDataTable builds a separate table, so the search does not share
                        // rows with the grid-bound dtReport; if no row has Seleccion true it
                        // throws, and the catch below handles that.
                        DataTable dtSelected = dtReport.Select("Seleccion = true").CopyToDataTable();
                        // The guard and the timer are left set here; this handler does not release
                        // them once the thread is handed over.
                        Callback.RunMethod(new Thread(() => MarkingPDFBAL.Find(dtSelected, columnAccountNumberSelected)));
                    }
                    else
                    {
                        MessageBox.Show("Seleccione por lo menos un registro para buscar en el PDF", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ReadPDFTimer.Stop();
                        bEnableEvents = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The guard is reset and the clock stopped on any failure so the Start button does
                // not stay dead after an exception.
                ReadPDFTimer.Stop();
                bEnableEvents = true;
                MessageBox.Show("StartBarButtonItem_ItemClick: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Opens the conflict resolver when the last search has produced at least one invalid
        /// result.
        /// </summary>
        private void ResolveBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // While a search or marking run holds the guard, the click does nothing and the guard
            // stays with that run.
            if (!bEnableEvents)
                return;
            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    if (MarkingPDFBAL != null && MarkingPDFBAL.PDFSearchResults != null && MarkingPDFBAL.PDFSearchResults.Count > 0)
                    {
                        // For example, 10 results with 2 not valid open the dialog; 10 valid ones
                        // show the "no repeated movements" message.
                        if (MarkingPDFBAL.PDFSearchResults.FindAll(x => !x.ItIsValid).Count > 0)
                        {
                            // The resolver gets the live search results, work paper and business
                            // object rather than copies, plus the sort and mark types taken from
                            // combo indices.
                            frmResolve = new ResolveConflictsForm()
                            {
                                ListSearchResultInfo = MarkingPDFBAL.PDFSearchResults,
                                ListMarkingConfigurationInfo = ListMarkingConfigurationInfo,
                                DataTableDuplicates = dtConflicts,
                                DataTableWorkPaper = dtReport,
                                CallBack = Callback,
                                TypeMarking = (CLS_PDFUtility.PDFTypeMarking)PDFTypeMarkcomboBoxEdit.SelectedIndex,
                                TypeSort = (CLS_PDFUtility.PDFSortType)TypeOrderComboBoxEdit.SelectedIndex,
                                FieldName = FieldMarkcomboBoxEdit.Text,
                                MarkingPDFBAL = MarkingPDFBAL
                            };

                            // The splash is moved onto the resolver so any loading display appears
                            // over that dialog.
                            LoadingSplash.Parent = frmResolve;
                            frmResolve.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show("No se ha identificado movimientos repetidos.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("No se ha realizado la búsqueda de Movimientos", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ResolveBarButtonItem_ItemClick: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // The guard this handler took is released in finally, so it is restored whether the
                // dialog opened, a message was shown, or an exception was raised.
                bEnableEvents = true;
            }

        }
        #endregion


    }
}
