/*
 * A form for importing bank statement PDFs. The user adds PDF paths one at a time or a folder at
 * once, and the grid shows one row per file, with company and bank taken from the file name.
 * Import runs ImportPDF on a worker thread, which reads each file, converts its text to JSON and
 * saves it with RFC, year and month. Rows in dt and paths in ListPath share positions, so the nth
 * row always belongs to the nth path. The worker reports each stage through Callback.FireEvent
 * with a step string, and EventCallBackGral turns those steps into splash, button and grid
 * updates. The Load handler must run first, because it creates Callback and LoadingSplash.
 */
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.EstadosDeCuenta;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.EstadosDeCuenta;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms
{
    public class xCNP100010 : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Created by whichever add button is clicked first, and null until then. Because a path is
        /// only ever added after dt exists, the ListPath.Count check in the Import handler
        /// guarantees dt is set before ImportPDF runs.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Full paths in the order their rows were added. Duplicates are rejected by exact,
        /// case-sensitive string comparison, so the same file reached by a differently cased path
        /// is accepted twice.
        /// </summary>
        ArrayList ListPath = new ArrayList();
        /// <summary>
        /// Filled through ref by getBusinessName and shared by LoadDocumentInfo and ImportPDF.
        /// After several files are added it holds the value for the last one, which is why
        /// ImportPDF calls getBusinessName again for each row before saving.
        /// </summary>
        string RFC = "";
        /// <summary>
        /// Created in the Load handler. It is used both to start the import and to carry its
        /// progress steps.
        /// </summary>
        private CLS_BackgroundCallBack Callback;
        private CTRL_LoadingSplash LoadingSplash;

        /// <summary>
        /// Disposed in Dispose when the form is disposed with disposing set to true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraBars.BarButtonItem ArchivoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DirectorioBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView EstadosDeCuentagridView;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn BancoGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EmpresagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MensajegridColumn;
        private DevExpress.XtraBars.BarButtonItem ImportarbarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn VisualizargridColumn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit VisualizarrepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar EstatusrepositoryItemProgressBar;

        public xCNP100010()
        {
            InitializeComponent();
        }

        private void xCNP100010_Load(object sender, EventArgs e)
        {
            // bStart and bEnableEvents come from the base form. Clearing both here makes this
            // setup run only once per form instance.
            if (bStart == true)
            {
                bStart = false;
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    try
                    {
                        FormNameBarStaticItem.Caption = this.Name;

                        this.Text = "Importación de estados de cuenta";

                        // A spinner splash over this form, shown by SHOWSPLASH and hidden by
                        // FINISHED or ERROR.
                        LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.Spinner, DevExpress.Utils.HorzAlignment.Default);
                        Callback = new CLS_BackgroundCallBack();
                        // Every step fired by ImportPDF arrives at EventCallBackGral through this
                        // subscription.
                        Callback.GralCallBack += new EventHandler<CLS_BackgroundResponse>(EventCallBackGral);
                    }
                    catch (Exception ex)
                    {
                        // Rethrows with the method name as a prefix, so the message shows where it
                        // came from.
                        throw new Exception(String.Format("xCNP100010: {0}", ex.Message));
                    }
                }
            }
        }

        private void ArchivoBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                openFileDialog1.Filter = "pdf files (*.pdf)|*.pdf";
                // Uses the same five column names as the folder handler. LoadDocumentInfo,
                // ImportPDF and the grid FieldNames all depend on these exact names.
                if (dt == null)
                {
                    dt = new DataTable();
                    dt.Columns.Add("Documento");
                    dt.Columns.Add("Empresa");
                    dt.Columns.Add("Banco");
                    dt.Columns.Add("Estatus");
                    dt.Columns.Add("Mensaje");
                }
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string file_path = openFileDialog1.FileName;
                    string file_name = openFileDialog1.SafeFileName;
                    // Duplicates are checked by full path, so two files with the same name in
                    // different folders both get rows.
                    if (!ListPath.Contains(file_path))
                    {
                        ListPath.Add(file_path);
                        // The row is appended at position ListPath.Count - 1, which keeps rows and
                        // paths aligned.
                        LoadDocumentInfo(file_name, dt);
                        gridControl1.DataSource = dt;
                        gridControl1.RefreshDataSource();
                        EstadosDeCuentagridView.BestFitColumns();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("El archivo {0} ya está incluido en la tabla", file_path));
                    }
                }
                openFileDialog1.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("ArchivoBArButtonItem: {0}", ex.Message));
            }

        }

        private void DirectorioBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Lists only the files directly in the chosen folder, not those in subfolders.
                    string[] files = System.IO.Directory.GetFiles(folderBrowserDialog.SelectedPath);
                    if (dt == null)
                    {
                        dt = new DataTable();
                        dt.Columns.Add("Documento");
                        dt.Columns.Add("Empresa");
                        dt.Columns.Add("Banco");
                        dt.Columns.Add("Estatus");
                        dt.Columns.Add("Mensaje");
                    }
                    foreach (string filePath in files)
                    {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
                        string extension = fileInfo.Extension;
                        string name = fileInfo.Name;
                        // The extension is lowercased, so ".PDF" is accepted. A file with no
                        // extension has an empty Extension and is skipped.
                        if (!ListPath.Contains(filePath) && extension.ToLower() == ".pdf")
                        {
                            ListPath.Add(filePath);
                            LoadDocumentInfo(name, dt);
                        }
                    }
                    // The grid is rebound and refreshed once, after all of the folder's files have
                    // been added.
                    gridControl1.DataSource = dt;
                    gridControl1.RefreshDataSource();
                    EstadosDeCuentagridView.BestFitColumns();
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format("DirectorioBarButtonItem: {0}", ex.Message));
                }
            }
            folderBrowserDialog.Dispose();
        }

        private void ImportarbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The message is wrapped again by the catch below and leaves this event handler as
                // an exception.
                if (ListPath.Count == 0)
                    throw new Exception("No se encontraron archivos en la tabla");
                // A single reader instance is shared by every file in this run.
                CLS_LeerEstadosCuenta leerEstadosCuenta = new CLS_LeerEstadosCuenta();
                // The Import button itself is not disabled here or by STARTED; only Archivo and
                // Directorio are.
                Callback.RunMethod(new Thread(() => ImportPDF(leerEstadosCuenta)));
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("ImportarBarButtonItem: {0}", ex.Message));
            }
        }

        private void VisualizarrepositoryItemButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the file name is stored in the grid, so the full path is found again in
                // ListPath, whose paths were added in the same order as the rows.
                string file_name = EstadosDeCuentagridView.GetFocusedRowCellValue("Documento").ToString();
                // IndexOf returns the first match, which is correct here because ListPath holds no
                // duplicates. For example, a focused row handle of 2 opens the third path.
                foreach (string path in ListPath)
                {
                    if (ListPath.IndexOf(path) == EstadosDeCuentagridView.FocusedRowHandle)
                    {
                        System.Diagnostics.Process.Start(path);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("VisualizarRepositoryItemButtonEdit: {0}", ex.Message));
            }
        }

        /// <summary>
        /// The bank is derived from a code inside the file name, and a name with none of the codes
        /// leaves Banco empty.
        /// </summary>
        DataTable LoadDocumentInfo(string fileName, DataTable dt)
        {
            try
            {
                CLS_LeerEstadosCuenta leerEstadosCuenta = new CLS_LeerEstadosCuenta();
                string banco = "";
                // Codes are tested in this order and the first match wins, so a name containing
                // both "BNT" and "SAN" is labelled by the BNT branch. Contains is case-sensitive,
                // so "bcr" matches no code.
                if (fileName.Contains("BCR"))
                    banco = "BBVA";
                else if (fileName.Contains("BNT"))
                    banco = "Banorte";
                else if (fileName.Contains("COM"))
                    banco = "COMERICA";
                else if (fileName.Contains("SAN"))
                    banco = "Santander";
                else if (fileName.Contains("BNX"))
                    banco = "Banamex";
                // Besides returning the company name, this call overwrites the shared RFC field.
                string empresa = leerEstadosCuenta.getBusinessName(fileName, ref RFC);
                DataRow row = dt.NewRow();
                row["Documento"] = fileName;
                row["Empresa"] = empresa;
                row["Banco"] = banco;
                // Estatus and Mensaje stay empty until the import writes them through UPDATEROW.
                row["Estatus"] = "";
                row["Mensaje"] = "";
                dt.Rows.Add(row);
                // Returns the same table it was given; callers ignore the result and rely on the
                // rows added to it.
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("LoadDocumentInfo: {0}", ex.Message));
            }
        }

        private void ImportPDF(CLS_LeerEstadosCuenta leerEstadosCuenta)
        {
            try
            {
                // STARTED is fired before the first row, so the add buttons are disabled for the
                // whole run.
                Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "STARTED" });
                foreach (DataRow row in dt.Rows)
                {
                    Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", StrValue = String.Format("Analizando el documento  {0}...", row["Documento"].ToString()) });

                    // Reset for each row. Every UPDATEROW carries the last stage reached, so a
                    // failed row shows how far it got: a failed save stays at 70, a missing
                    // template at 10.
                    decimal porcentaje = 0;
                    // The row's position serves both to find its path and to address the row in
                    // FOCUSROW and UPDATEROW.
                    int index = dt.Rows.IndexOf(row);
                    try
                    {
                        Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FOCUSROW", IntValue = index });
                        foreach (string path in ListPath)
                        {
                            // Each row is matched to the path added with it, at the same position
                            // in ListPath, so two files of the same name in different folders
                            // keep their own rows.
                            if (ListPath.IndexOf(path) == index)
                            {
                                try
                                {
                                    Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom  = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral="Leyendo" });
                                    string name = row["Documento"].ToString();
                                    porcentaje = 10;
                                    Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = "Extrayendo" });
                                    // An empty or whitespace result is read as no template for the
                                    // document, and the row stops at 10.
                                    string textFinal = leerEstadosCuenta.Load(path);
                                    if (String.IsNullOrWhiteSpace(textFinal))
                                    {
                                        Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = "No se definió una plantilla para el documento" });
                                        // Each break leaves the loop over paths and moves on to
                                        // the next row.
                                        break;
                                    }
                                    porcentaje = 30;
                                    try
                                    {
                                        Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = "Convirtiendo" });
                                        string estadosJson = leerEstadosCuenta.TextToJSON(textFinal).ToString();
                                        // A JSON object with no members serializes as "{}" and is
                                        // treated the same as no output.
                                        if (String.IsNullOrWhiteSpace(estadosJson) || estadosJson == "{}")
                                        {
                                            Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = "El proceso de conversión no retornó datos" });
                                            break;
                                        }

                                        porcentaje = 70;
                                        Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = "Importando" });

                                        try
                                        {
                                            // Called again only to load RFC for this file; the
                                            // returned company name is not used.
                                            leerEstadosCuenta.getBusinessName(name, ref RFC);
                                            CLS_EstadosDeCuentaInfo estadosDeCuenta = new CLS_EstadosDeCuentaInfo();
                                            estadosDeCuenta.RFC = RFC;
                                            // Expects the name to start with two month digits and
                                            // then four year digits. For example, "042021BCR.pdf"
                                            // gives Mes 4 and Anio 2021. A shorter name or
                                            // non-digits throw, which the catch below reports at
                                            // 70.
                                            estadosDeCuenta.Anio = Convert.ToInt32(name.Substring(2, 4));
                                            estadosDeCuenta.Mes = Convert.ToInt32(name.Substring(0, 2));
                                            estadosDeCuenta.EstadoCuentaJSON = estadosJson;
                                            new CLS_EstadosDeCuentaBAL().Save(estadosDeCuenta);
                                        }
                                        catch (Exception ex)
                                        {
                                            Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = ex.Message });
                                            break;
                                        }

                                        porcentaje = 100;
                                        Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = "OK" });
                                        // Stops scanning ListPath once the matching path has been
                                        // processed.
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = ex.Message });
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Reached only by exceptions from the reading stage, before
                                    // conversion starts.
                                    Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = ex.Message });
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches anything from this row that the inner handlers did not, so the
                        // next row is still processed.
                        Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATEROW", IntValue = index, DecimalValue = porcentaje, MssgGral = ex.Message });
                    }
                }
                // Fired after every row has been tried, whether or not some rows failed.
                Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
                // Shown even when rows failed; per-row failures appear only in the Mensaje column.
                System.Windows.Forms.MessageBox.Show("Proceso de importacion teminado correctamente", "Informacion");
            }
            catch (Exception ex)
            {
                // Reached only by exceptions outside the per-row handling. ERROR also hides the
                // splash and re-enables the add buttons.
                Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = String.Format("ImportFiles:{0}", ex.Message) });
            }
        }

        private void EventCallBackGral(object sender, CLS_BackgroundResponse e)
        {
            // Responses without a payload are ignored.
            if (e.Response is null)
                return;
            switch (e.Response.StepCustom)
            {
                case "ERROR":
                    // Restores the same state as FINISHED and also shows the message, if it has
                    // text, as a warning.
                    bEnableEvents = true;
                    if (LoadingSplash.Visible)
                        LoadingSplash.Hide();
                    if (!ArchivoBarButtonItem.Enabled)
                        ArchivoBarButtonItem.Enabled = true;
                    if (!DirectorioBarButtonItem.Enabled)
                        DirectorioBarButtonItem.Enabled = true;                    
                    if (!string.IsNullOrWhiteSpace(e.Response.MssgError))
                        System.Windows.Forms.MessageBox.Show(e.Response.MssgError, "Información", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    break;
                case "STARTED":
                    // The add buttons are disabled so that no rows or paths change position while
                    // indexes are in use.
                    bEnableEvents = false;
                    ArchivoBarButtonItem.Enabled = false;
                    DirectorioBarButtonItem.Enabled = false;
                    break;
                case "SHOWSPLASH":
                    LoadingSplash.Show("Espere un momento", e.Response.StrValue);
                    break;
                case "FOCUSROW":
                    // Moves grid focus to the row being processed.
                    EstadosDeCuentagridView.FocusedRowHandle = e.Response.IntValue;
                    break;
                case "UPDATEROW":
                    // The Estatus column was created without a type, so it holds strings and the
                    // decimal is stored as its text, for example "70". The progress bar column
                    // shows this value.
                    dt.Rows[e.Response.IntValue]["Mensaje"] = e.Response.MssgGral;
                    dt.Rows[e.Response.IntValue]["Estatus"] = e.Response.DecimalValue;
                    gridControl1.DataSource = dt;
                    gridControl1.RefreshDataSource();
                    EstadosDeCuentagridView.BestFitColumns();
                    break;
                case "FINISHED":
                    // Hides the splash only if it is visible, then re-enables the add buttons.
                    if (LoadingSplash.Visible)
                        LoadingSplash.Hide();
                    bEnableEvents = true;
                    ArchivoBarButtonItem.Enabled = true;
                    DirectorioBarButtonItem.Enabled = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon, layout and grid. Each grid FieldName matches a column created in the
        /// add handlers, except "Visualizar", which has no table column and shows only the PDF
        /// button, because its editor hides the text box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xCNP100010));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.VisualizarrepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.EstadosDeCuentagridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DocumentogridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BancoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EmpresagridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EstatusgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EstatusrepositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.MensajegridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VisualizargridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ArchivoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DirectorioBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ImportarbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VisualizarrepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EstadosDeCuentagridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EstatusrepositoryItemProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();

            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ArchivoBarButtonItem,
            this.DirectorioBarButtonItem,
            this.ImportarbarButtonItem});
            this.RibbonControl.MaxItemId = 53;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Far;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(800, 141);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;

            this.ClientPanel.Location = new System.Drawing.Point(0, 141);
            this.ClientPanel.Size = new System.Drawing.Size(800, 285);

            this.GeneralSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");

            this.VisualizarrepositoryItemButtonEdit.AccessibleDescription = "Abre el archivo pdf";
            this.VisualizarrepositoryItemButtonEdit.AutoHeight = false;
            editorButtonImageOptions1.Image = global::LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Properties.Resources.PDF_iconx16;
            this.VisualizarrepositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Visualizar", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.VisualizarrepositoryItemButtonEdit.Name = "VisualizarrepositoryItemButtonEdit";
            this.VisualizarrepositoryItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.VisualizarrepositoryItemButtonEdit.Click += new System.EventHandler(this.VisualizarrepositoryItemButtonEdit_Click);

            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 141);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(496, 323, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(800, 285);
            this.layoutControl1.TabIndex = 7;
            this.layoutControl1.Text = "layoutControl1";

            this.gridControl1.Location = new System.Drawing.Point(12, 12);
            this.gridControl1.MainView = this.EstadosDeCuentagridView;
            this.gridControl1.MenuManager = this.RibbonControl;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.EstatusrepositoryItemProgressBar});
            this.gridControl1.Size = new System.Drawing.Size(776, 261);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.EstadosDeCuentagridView});

            this.EstadosDeCuentagridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.DocumentogridColumn,
            this.BancoGridColumn,
            this.EmpresagridColumn,
            this.EstatusgridColumn,
            this.MensajegridColumn,
            this.VisualizargridColumn});
            this.EstadosDeCuentagridView.GridControl = this.gridControl1;
            this.EstadosDeCuentagridView.Name = "EstadosDeCuentagridView";
            this.EstadosDeCuentagridView.OptionsView.ColumnAutoWidth = false;
            this.EstadosDeCuentagridView.OptionsView.ShowViewCaption = true;
            this.EstadosDeCuentagridView.ViewCaption = "Estados de cuenta";

            this.DocumentogridColumn.Caption = "Nombre del documento";
            this.DocumentogridColumn.FieldName = "Documento";
            this.DocumentogridColumn.Name = "DocumentogridColumn";
            this.DocumentogridColumn.OptionsColumn.AllowEdit = false;
            this.DocumentogridColumn.Visible = true;
            this.DocumentogridColumn.VisibleIndex = 0;

            this.BancoGridColumn.Caption = "Banco";
            this.BancoGridColumn.FieldName = "Banco";
            this.BancoGridColumn.Name = "BancoGridColumn";
            this.BancoGridColumn.OptionsColumn.AllowEdit = false;
            this.BancoGridColumn.Visible = true;
            this.BancoGridColumn.VisibleIndex = 2;

            this.EmpresagridColumn.Caption = "Empresa";
            this.EmpresagridColumn.FieldName = "Empresa";
            this.EmpresagridColumn.Name = "EmpresagridColumn";
            this.EmpresagridColumn.OptionsColumn.AllowEdit = false;
            this.EmpresagridColumn.Visible = true;
            this.EmpresagridColumn.VisibleIndex = 1;

            this.EstatusgridColumn.Caption = "Estatus";
            this.EstatusgridColumn.ColumnEdit = this.EstatusrepositoryItemProgressBar;
            this.EstatusgridColumn.FieldName = "Estatus";
            this.EstatusgridColumn.Name = "EstatusgridColumn";
            this.EstatusgridColumn.OptionsColumn.AllowEdit = false;
            this.EstatusgridColumn.OptionsColumn.FixedWidth = true;
            this.EstatusgridColumn.Visible = true;
            this.EstatusgridColumn.VisibleIndex = 3;
            this.EstatusgridColumn.Width = 130;

            this.EstatusrepositoryItemProgressBar.FlowAnimationEnabled = true;
            this.EstatusrepositoryItemProgressBar.Name = "EstatusrepositoryItemProgressBar";
            this.EstatusrepositoryItemProgressBar.ShowTitle = true;

            this.MensajegridColumn.Caption = "Mensaje";
            this.MensajegridColumn.FieldName = "Mensaje";
            this.MensajegridColumn.Name = "MensajegridColumn";
            this.MensajegridColumn.OptionsColumn.AllowEdit = false;
            this.MensajegridColumn.Visible = true;
            this.MensajegridColumn.VisibleIndex = 4;

            this.VisualizargridColumn.Caption = "Visualizar";
            this.VisualizargridColumn.ColumnEdit = this.VisualizarrepositoryItemButtonEdit;
            this.VisualizargridColumn.FieldName = "Visualizar";
            this.VisualizargridColumn.Name = "VisualizargridColumn";
            this.VisualizargridColumn.Visible = true;
            this.VisualizargridColumn.VisibleIndex = 5;

            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(800, 285);
            this.Root.TextVisible = false;

            this.layoutControlItem1.Control = this.gridControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(780, 265);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;

            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "General";

            this.ribbonPageGroup1.ItemLinks.Add(this.ArchivoBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.DirectorioBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.ImportarbarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Opciones";

            this.ArchivoBarButtonItem.Caption = "Archivo";
            this.ArchivoBarButtonItem.Id = 50;
            this.ArchivoBarButtonItem.ImageOptions.LargeImage = global::LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Properties.Resources.Document_2_Add;
            this.ArchivoBarButtonItem.Name = "ArchivoBarButtonItem";
            this.ArchivoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ArchivoBarButtonItem_ItemClick);

            this.DirectorioBarButtonItem.Caption = "Directorio";
            this.DirectorioBarButtonItem.Id = 51;
            this.DirectorioBarButtonItem.ImageOptions.LargeImage = global::LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Properties.Resources.Folder_Add;
            this.DirectorioBarButtonItem.Name = "DirectorioBarButtonItem";
            this.DirectorioBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DirectorioBarButtonItem_ItemClick);

            this.ImportarbarButtonItem.Caption = "Importar";
            this.ImportarbarButtonItem.Id = 52;
            this.ImportarbarButtonItem.ImageOptions.LargeImage = global::LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Properties.Resources.Start;
            this.ImportarbarButtonItem.Name = "ImportarbarButtonItem";
            this.ImportarbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportarbarButtonItem_ItemClick);

            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("xCNP100010.Appearance.Image")));
            this.Appearance.Options.UseImage = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.layoutControl1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DescripcionFormulario = "Permite obtener los datos de los documentos de estados de cuenta";
            this.FechaCreacionFormulario = new System.DateTime(2021, 4, 21, 0, 0, 0, 0);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xCNP100010.IconOptions.Icon")));
            this.Name = "xCNP100010";
            this.ProgramadorAutor = "Autor Ejemplo";
            this.Text = "xCNP100010";
            this.Load += new System.EventHandler(this.xCNP100010_Load);
            this.Controls.SetChildIndex(this.RibbonControl, 0);
            this.Controls.SetChildIndex(this.ClientPanel, 0);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VisualizarrepositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EstadosDeCuentagridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EstatusrepositoryItemProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
