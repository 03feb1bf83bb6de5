/*
 * Lets the user pick a month, year, voucher origin and voucher type, plus a tax-breakdown flag. It
 * runs a stored-procedure query on a background thread and streams the resulting table into an
 * .xlsx file with the Open XML SDK. Load fills the four lookups and enables the
 * initial-verification button only when a required database object is missing. The export click
 * validates the inputs and starts BeginProcess through the callback object. Each step then raises
 * a StepCustom-tagged event that Callback_GralCallBack dispatches: "ASKFORNAME" asks for a file
 * name, then "DATATABLE2EXCEL_OPENXML" writes the workbook. The inherited bEnableEvents flag
 * blocks re-entry while a process runs, and the error, failure and completion paths set it back to
 * true.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using LORVAVEX.PROCNASA.BusinessLayer;
using System.Collections.Generic;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.Globalization;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.ContaNetCore.BusinessLayer.Interfaces.LORVAVEX_INNSIST;
namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms
{
    public partial class xPort2ExcelFromSP : eBookGeneralRibbonForm
    {
        #region Variables
        private CLS_PolizasSAT_BAL PolizasBAL;
        /// <summary>
        /// Created anew in LoadInfo2Dt on each query and kept here afterwards.
        /// </summary>
        private CLS_UUIDsSinAsignar_BAL UUIDsSinAsignarBAL;
        /// <summary>
        /// The four tables are the data sources of the year, month, origin and voucher-type
        /// lookups, filled once in Load.
        /// </summary>
        private DataTable dtAnios = null;
        private DataTable dtMeses = null;
        private DataTable dtOrigen = null;
        private DataTable dtTipoComp = null;
        /// <summary>
        /// Holds the checkbox state read on the UI thread at export time; the thread started by the
        /// click passes it to BeginProcess.
        /// </summary>
        private bool DesgImpu = false;
        /// <summary>
        /// Objeto utilizado para desplegar mensajes de carga durante 
        /// el proceso de ejecución.
        /// </summary>
        private CTRL_LoadingSplash LoadingSplash;
        /// <summary>
        /// Objeto que despliega una ventana de espera que puede ser actualizada el
        /// porcentaje de avance durante el proceso.
        /// </summary>
        private CTRL_LoadingSplash ProgressSplash;
        /// <summary>
        /// The back ground server
        /// </summary>
        private CLS_BackgroundCallBack callback;
        /// <summary>
        /// Path chosen in the save dialog during "ASKFORNAME", passed on as StrValue of the next
        /// step.
        /// </summary>
        string FILENAME = string.Empty;
        #endregion

        #region Constructors
        public xPort2ExcelFromSP()
        {
            // Only builds the designer controls; lookup data, splashes and the callback are
            // created later in the Load event.
            InitializeComponent();
        }
        #endregion
        #region Form Events
        private void xPort2ExcelFromSP_Load(object sender, EventArgs e)
        {
            try
            {
                // Shows the form's Name in the inherited status-bar item.
                FormNameBarStaticItem.Caption = this.Name;
                // Two splashes are kept: a caption-only one for the query phase and one with a
                // progress bar used while rows are written to the sheet.
                LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.None,DevExpress.Utils.HorzAlignment.Center);
                ProgressSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.ProgressBar, DevExpress.Utils.HorzAlignment.Center);
                ////Cargar años y meses
                CLS_AniosBAL aniosBAL = new CLS_AniosBAL();
                // Year lookup uses NumeroAnio as both display and value, so EditValue is the year
                // number that LoadInfo2Dt converts with Convert.ToInt32.
                dtAnios = aniosBAL.GetSimpleHelpTable();
                AñolookUpEdit.Properties.DataSource = dtAnios;
                AñolookUpEdit.Properties.DisplayMember = "NumeroAnio";
                AñolookUpEdit.Properties.ValueMember = "NumeroAnio";
                CLS_MesesBAL mesesBAL = new CLS_MesesBAL();
                dtMeses = mesesBAL.GetSimpleHelpTable();
                // Month lookup displays NombreMes but stores NumeroMes; LoadInfo2Dt turns that
                // number back into a Spanish name through GetMonthName.
                MeslookUpEdit.Properties.DataSource = dtMeses;
                MeslookUpEdit.Properties.DisplayMember = "NombreMes";
                MeslookUpEdit.Properties.ValueMember = "NumeroMes";
                CLS_TabEstInfo TabInfo = new CLS_TabEstInfo();
                CLS_HELP Ayudas = new CLS_HELP();
                // The origin list comes from the header table of the "gOrigen" book, read through
                // the help-table helper with NOMBRE and DESCRIPCION as its two fields.
                CLS_BookInfo _BookInfo = new CLS_Book().GetBook("gOrigen");
                TabInfo.TableName = _BookInfo.HeaderTableName;
                TabInfo.Field1 = "NOMBRE";
                TabInfo.Field2 = "DESCRIPCION";
                dtOrigen = Ayudas.GetHelpTable(TabInfo, "");
                // NUM_DOC is dropped when present, so the lookup dropdown only offers the
                // remaining columns.
                if (dtOrigen.Columns.Contains("NUM_DOC"))
                    dtOrigen.Columns.Remove("NUM_DOC");
                // NOMBRE is the value member, so the selected origin name string is what reaches
                // the stored procedure.
                this.OrigenComplookUpEdit.Properties.DataSource = dtOrigen;
                this.OrigenComplookUpEdit.Properties.DisplayMember = "NOMBRE";
                this.OrigenComplookUpEdit.Properties.ValueMember = "NOMBRE";
                ////Tipo Comprobante
                _BookInfo = new CLS_Book().GetBook("gTipoComprobante");
                // The same TabInfo object is reused; only the table name changes for the
                // voucher-type book, while the field names stay NOMBRE and DESCRIPCION.
                TabInfo.TableName = _BookInfo.HeaderTableName;
                TabInfo.Field1 = "NOMBRE";
                TabInfo.Field2 = "DESCRIPCION";
                dtTipoComp = Ayudas.GetHelpTable(TabInfo, "");
                if (dtTipoComp.Columns.Contains("NUM_DOC"))
                    dtTipoComp.Columns.Remove("NUM_DOC");
                this.TipoComplookUpEdit.Properties.DataSource = dtTipoComp;
                this.TipoComplookUpEdit.Properties.DisplayMember = "NOMBRE";
                this.TipoComplookUpEdit.Properties.ValueMember = "NOMBRE";
                // The button is enabled only when verifyInitialConfig reports a missing object;
                // once all five exist it stays disabled.
                VeriInicialbarButtonItem.Enabled = !verifyInitialConfig();

                ////Callback Server
                callback = new CLS_BackgroundCallBack();
                // The handler is attached here, before any export can start, so every event fired
                // by the background work reaches Callback_GralCallBack.
                callback.GralCallBack += new EventHandler<CLS_BackgroundResponse>(Callback_GralCallBack);
            }
            catch (Exception ex)
            {
                // Any failure while filling the lookups is reported with the method name as
                // prefix, and the form stays open.
                MessageBox.Show("xPort2ExcelFromSP_Load: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Handles the "Exportar a Excel" button; the designer wires it to this method despite its
        /// name.
        /// </summary>
        private void ValidatebarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)// starting process
            {
                // The guard is lowered here; on success it is raised again by the callback handler
                // at the end of the export, not by this method.
                bEnableEvents = false;
                Cursor = Cursors.WaitCursor;//Cambiando icono en running porcess
                try
                {
                    // FormIsValid throws on the first empty lookup instead of returning false, so
                    // its message ends up in the catch below.
                    if (FormIsValid())
                    {
                        // The database objects are checked again at click time, because the
                        // verification button may not have been used since Load.
                        if (!verifyInitialConfig())
                        {
                            throw new Exception("AVISO: El proceso de verificación inicial no se realizado.");
                        }
                        else
                        {
                            // A new export thread is only started when no earlier one is still
                            // alive.
                            if (callback.ThreadToRun == null || !callback.ThreadToRun.IsAlive)
                            {
                                SetProgramMessage("Intentando exportar información a Excel...");
                                LoadingSplash.Show("Iniciando proceso","Espere por favor...");
                                // DoEvents lets the splash and status text paint before the thread
                                // is started.
                                Application.DoEvents();
                                DesgImpu = DesglImpuestoscheckEdit.Checked;
                                // The thread is handed to the callback object, which runs it; from
                                // here the work continues in BeginProcess and the callback events.
                                callback.RunMethod(new System.Threading.Thread(() => BeginProcess(DesgImpu)));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Validation and verification failures land here; the UI state is restored and
                    // the guard is reopened so the user can correct the inputs.
                    MessageBox.Show(
                            ex.Message + Environment.NewLine + "No se generó ninguna información.",
                            "Información",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    LoadingSplash.Hide();
                    SetProgramMessage("");
                    bEnableEvents = true;
                    Cursor = Cursors.Default;//Cambiando icono en running porcess
                    return;
                }
            }
        }
        /// <summary>
        /// Creates the report's stored procedures and SQL functions on user confirmation, then
        /// re-checks them to decide whether the button stays enabled.
        /// </summary>
        private void VeriInicialbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)// starting process
            {
                bEnableEvents = false;
                Cursor = Cursors.WaitCursor;//Cambiando icono en running porcess
                try
                {
                    if (MessageBox.Show(
                            "¿Desea iniciar el proceso de verificación?",
                            "Seleccione una opción",
                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {//Start Process
                        // Procedures are created before functions; both go through the reports
                        // business object.
                        LoadingSplash.Show("Proceso Iniciado","Espere por favor...");
                        //Verificar si los procedimientos almacenados no existen
                        LoadingSplash.SetCaption("Verificando Procedimientos almacenados");
                        verifyDefault_StoredProcedures();
                        LoadingSplash.SetCaption("Verificando Funciones SQL");
                        verifyDefaultFunctions();
                        // After creation the check is repeated, so a successful run disables the
                        // button.
                        VeriInicialbarButtonItem.Enabled = !verifyInitialConfig();
                        MessageBox.Show(
                            "Verificación finalizada correctamente.",
                            "Información",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                            ex.Message + Environment.NewLine + "No se generó ninguna información.",
                            "Información",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                }
                finally
                {
                    // Runs whether the user answered No, the steps succeeded or they failed, so
                    // the splash, status text, guard and cursor are always reset here.
                    LoadingSplash.Hide();
                    SetProgramMessage("");
                    bEnableEvents = true;
                    Cursor = Cursors.Default;//Cambiando icono en running porcess
                }
            }
        }
        /// <summary>
        /// Runs on the thread started by the export click. It reports progress, queries the data
        /// and hands the table on through callback events.
        /// </summary>
        private void BeginProcess(bool DesgImpuestos)
        {
            try
            {
                // "PROGRESS" only changes the caption of the loading splash.
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "PROGRESS",
                    StrValue = "Consultando Información."
                });
                // The procedure expects the tax-breakdown flag as an int: 1 when checked, 0
                // otherwise.
                int valor = DesgImpuestos ? 1 : 0;
                DataTable dt = LoadInfo2Dt(valor);
                // A null table and an empty table are both reported as "ERROR"; only a table with
                // rows moves on to "ASKFORNAME", carried in Obj.
                if (dt != null && dt.Rows.Count > 0)
                {
                    callback.FireEvent(new CLS_BackgroundResponseInfo
                    {
                        StepCustom = "ASKFORNAME",
                        Obj = dt
                    });
                }
                else
                {
                    callback.FireEvent(new CLS_BackgroundResponseInfo
                    {
                        StepCustom = "ERROR",
                        MssgError = "AVISO: Información en el periodo seleccionado, no tiene registros."
                    });
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions become an "ERROR" event, so the handler resets the UI and shows the
                // message with the method name as prefix.
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "ERROR",
                    MssgError = string.Format("BeginProcess: {0}", ex.Message)
                });
            }
        }

        private string GetMonthName(int MonthNum)
        {
            // Maps 1 to 12 to Spanish month names; for example, a stored month value of 7 yields
            // "Julio". Any other number returns null. The leading zeros are plain integer
            // literals.
            switch (MonthNum)
            {
                case 01:
                    return "Enero";
                case 02:
                    return "Febrero";
                case 03:
                    return "Marzo";
                case 04:
                    return "Abril";
                case 05:
                    return "Mayo";
                case 06:
                    return "Junio";
                case 07:
                    return "Julio";
                case 08:
                    return "Agosto";
                case 09:
                    return "Septiembre";
                case 10:
                    return "Octubre";
                case 11:
                    return "Noviembre";
                case 12:
                    return "Diciembre";
                default:
                    return null;
            }
        }
        /// <summary>
        /// Aks for excel file name to save2.
        /// </summary>
        /// <returns>A string.</returns>
        public string AskForExcelFileNameToSave2()
        {
            // The dialog result is not checked; the caller's IsNullOrWhiteSpace test on the
            // returned name is what stops the export when no usable name comes back.
            SaveFileDialog saveAs = new SaveFileDialog();
            // Only .xlsx is offered, matching the workbook type created in the Open XML step.
            saveAs.DefaultExt = "xlsx";
            saveAs.Filter = "Documentos de Excel(*.xlsx)|*.xlsx";
            saveAs.RestoreDirectory = true;
            saveAs.Title = "Indique el nombre del archivo a guardar.";
            saveAs.ShowDialog();
            return saveAs.FileName;
        }
        private bool FormIsValid()
        {
            // Checks run in the order month, year, origin and type, and the first empty one throws
            // with its own message. The method never returns false.
            if (MeslookUpEdit.EditValue == null || string.IsNullOrEmpty(MeslookUpEdit.EditValue.ToString()))
            {
                throw new Exception("Debe establecer un mes.");
            }
            if (AñolookUpEdit.EditValue == null || string.IsNullOrEmpty(AñolookUpEdit.EditValue.ToString()))
            {
                throw new Exception("Debe establecer un año");
            }
            if (OrigenComplookUpEdit.EditValue == null || string.IsNullOrEmpty(OrigenComplookUpEdit.EditValue.ToString()))
            {
                throw new Exception("Debe establecer un Origen de comprobantes");
            }
            if (TipoComplookUpEdit.EditValue == null || string.IsNullOrEmpty(TipoComplookUpEdit.EditValue.ToString()))
            {
                throw new Exception("Debe establecer un Tipo de comprobante");
            }
            return true;
        }
        /// <summary>
        /// Carga información to dt.
        /// </summary>
        /// <param name="desgImp">The desg imp.</param>
        /// <returns>Un System.Data.DataTable.</returns>
        private System.Data.DataTable LoadInfo2Dt(int desgImp)
        {
            // Arguments go in this order: year as int, month as Spanish name, origin name, voucher
            // type name and the 0/1 flag. A month value of 3 is passed as "Marzo".
            UUIDsSinAsignarBAL = new CLS_UUIDsSinAsignar_BAL();
            return UUIDsSinAsignarBAL.GetExecStoredProcedure(Convert.ToInt32(AñolookUpEdit.EditValue),
                GetMonthName(Convert.ToInt32(MeslookUpEdit.EditValue)),
                OrigenComplookUpEdit.EditValue.ToString(), TipoComplookUpEdit.EditValue.ToString(), desgImp);
        }
        /// <summary>
        /// Verifica si initial configuracion.
        /// </summary>
        /// <returns>Un bool.</returns>
        private bool verifyInitialConfig()
        {
            // Checks five database objects by name, one procedure and four functions, stopping at
            // the first missing one; true means all five exist.
            CLS_Reports_BAL reportsBAL = new CLS_Reports_BAL();
            if (!reportsBAL.verifyIfStoredExists("SP_RPT_REPORTECOMPROBANTES_GMAESTRASAT_2EXCEL"))
            {
                return false;
            }
            else if (!reportsBAL.verifyIfStoredExists("fnt_ObtenImpuestoRetenido_PorClaveImpuesto"))
            {
                return false;
            }
            else if (!reportsBAL.verifyIfStoredExists("fnt_ObtenImpuestosRetenidos"))
            {
                return false;
            }
            else if (!reportsBAL.verifyIfStoredExists("fnt_ObtenImpuestoTrasladado_PorClaveImpuesto"))
            {
                return false;
            }
            else if (!reportsBAL.verifyIfStoredExists("fnt_ObtenIvaTrasladado"))
            {
                return false;
            }
            return true;
        }
        private void verifyDefault_StoredProcedures()
        {
            CLS_Reports_BAL reportsBAL = new CLS_Reports_BAL();
            // Creates the report's default procedures through the reports business object; the
            // verify click calls this before verifyDefaultFunctions.
            reportsBAL.VerifyDefaultProceduresRepComprobantesgMaestra();
        }
        private void verifyDefaultFunctions()
        {
            CLS_Reports_BAL reportsBAL = new CLS_Reports_BAL();
            // Creates the tax-related SQL functions used by the report procedure.
            reportsBAL.VerifyDefaultFunctionsImpuestos();
        }
        /// <summary>
        /// Converts a 1-based column number to its spreadsheet letters in bijective base 26. For
        /// 28: (28-1)%26 = 1 gives "B", then (28-2)/26 = 1 gives "A", so the result is "AB". For 26
        /// the result is "Z", and zero or negative input returns an empty string.
        /// </summary>
        public static string columna2Letra(int column)
        {
            string letters = "";
            decimal remaining = column;
            while (remaining > 0)
            {
                decimal letterIndex = (remaining - 1) % 26;
                letters = ((char)(letterIndex + 'A')).ToString() + letters;
                // Subtracting letterIndex+1 leaves a multiple of 26, so the decimal division is
                // always exact.
                remaining = (remaining - (letterIndex + 1)) / 26;
            }
            return letters;
        }

        private void Callback_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                // Dispatches on the step tag set by whoever fired the event; unknown tags fall to
                // default and are ignored.
                switch (e.Response.StepCustom)
                {
                    case "ERROR":
                        // An error ends the run: status text, splash, guard and cursor are reset
                        // before the message is shown.
                        SetProgramMessage(string.Empty);//mensaje en barra de estatus
                        LoadingSplash.Hide();
                        bEnableEvents = true;
                        Cursor = Cursors.Default;
                        MessageBox.Show(
                            string.Format("El proceso terminó con error: {0}", e.Response.MssgError),
                            "Información",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        break;

                    //Se actualiza el mensaje de estado (Done)
                    case "MESSAGE":
                        // Status-bar text only; the splash caption is not touched.
                        SetProgramMessage(e.Response.StrValue);
                        break;
                    //Se actualiza la barra de progreso con código externo (Done)
                    case "PROGRESS":
                        // Changes the loading splash caption; ProgressSplash is driven separately
                        // in the Open XML step.
                        LoadingSplash.SetCaption(e.Response.StrValue);
                        break;

                    case "ASKFORNAME":
                        try
                        {
                            SetProgramMessage("Intentando exportar información");
                            // The table must arrive in Obj with at least one row; otherwise the
                            // run stops here.
                            if (!(e.Response.Obj is DataTable) || (e.Response.Obj as DataTable).Rows.Count <= 0)
                                throw new Exception("No se pudo cargar la información necesaria.");
                            SetProgramMessage("Solicitando nombre para archivo Excel.");
                            LoadingSplash.SetCaption("Guardando Excel.");
                            FILENAME = AskForExcelFileNameToSave2();
                            if (string.IsNullOrWhiteSpace(FILENAME))
                                throw new Exception("No se especifico el nombre del archivo");
                            SetProgramMessage("Exportando información a Excel.");
                            // The same table and the chosen path are handed to the Open XML step
                            // through another event.
                            callback.FireEvent(new CLS_BackgroundResponseInfo
                            {
                                StepCustom = "DATATABLE2EXCEL_OPENXML",
                                Obj = e.Response.Obj,
                                StrValue = FILENAME
                            });
                        }
                        catch (Exception ex)
                        {
                            // On failure the UI state is restored before the exception is rethrown
                            // to the outer catch, which shows the message.
                            Cursor = Cursors.Default;
                            SetProgramMessage(string.Empty);//mensaje en barra de estatus
                            LoadingSplash.Hide();
                            bEnableEvents = true;
                            throw ex;
                        }
                        break;
                    // Streams the table into a new .xlsx with OpenXmlWriter, one row at a time,
                    // then builds the workbook part that points to the sheet.
                    case "DATATABLE2EXCEL_OPENXML":
                        try
                        {
                            string filename = e.Response.StrValue;
                            DataTable dt = e.Response.Obj as DataTable;
                            // The caption-only splash is swapped for the progress-bar splash,
                            // starting at 0.
                            LoadingSplash.Hide();
                            ProgressSplash.Show("Exportanto información", "Espere por favor...");
                            ProgressSplash.SetProgressValue(0);
                            callback.FireEvent(new CLS_BackgroundResponseInfo
                            {
                                StepCustom = "MESSAGE",
                                StrValue = "Exportando información a Excel."
                            });
                            Application.DoEvents();
                            // SpreadsheetDocument.Create creates the file at the chosen path, or
                            // replaces one already there.
                            using (SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Create(filename, SpreadsheetDocumentType.Workbook))
                            {
                                spreadsheetDocument.AddWorkbookPart();
                                // The worksheet part is written first; the workbook part is
                                // written afterwards, because its Sheet entry needs this part's
                                // relationship id.
                                WorksheetPart worksheetPart = spreadsheetDocument.WorkbookPart.AddNewPart<WorksheetPart>();
                                OpenXmlWriter writer = OpenXmlWriter.Create(worksheetPart);
                                writer.WriteStartElement(new Worksheet());
                                writer.WriteStartElement(new SheetData());
                                //Estilo por defecto
                                WorkbookStylesPart stylesPart = spreadsheetDocument.WorkbookPart.AddNewPart<WorkbookStylesPart>();
                                // Cell styles are used by index: 0 default, 1 date (built-in
                                // format 14), 2 two decimals (built-in 2, "0.00"), 3 whole number
                                // (built-in 1, "0"), 4 border only. Border 1 is a thin
                                // automatic-colour line on every side.
                                stylesPart.Stylesheet = new DocumentFormat.OpenXml.Spreadsheet.Stylesheet()
                                {
                                    Fonts = new Fonts(new Font()),
                                    Fills = new Fills(new Fill()),
                                    Borders = new Borders(new OpenXmlElement[]
                                    {
                                new Border(),
                                new Border(new OpenXmlElement[]
                                {
                                    new LeftBorder(new Color
                                    {
                                        Auto = true
                                    }){ Style = BorderStyleValues.Thin},
                                    new RightBorder(new Color
                                    {
                                        Auto = true
                                    }){ Style = BorderStyleValues.Thin},
                                    new TopBorder(new Color
                                    {
                                        Auto = true
                                    }){ Style = BorderStyleValues.Thin},
                                    new BottomBorder(new Color
                                    {
                                        Auto = true
                                    }){ Style = BorderStyleValues.Thin},
                                    new DiagonalBorder()
                                })
                                    }),
                                    CellStyleFormats = new CellStyleFormats(new CellFormat()),
                                    CellFormats = new CellFormats(new OpenXmlElement[]
                                    {
                                        new CellFormat(),
                                        new CellFormat{ BorderId = 1, NumberFormatId = 14, ApplyNumberFormat = true},  //formato date
                                        new CellFormat{ BorderId = 1, NumberFormatId = 2, ApplyNumberFormat = true},  //double
                                        new CellFormat{ BorderId = 1, NumberFormatId = 1, ApplyNumberFormat = true },  //digitos
                                        new CellFormat{ BorderId = 1 },
                                    })
                                };
                                // The row number is the 1-based "r" attribute of each row: 1 for
                                // the header and 2 onward for data, so data row n is written as
                                // row n + 1.
                                int rowNumber = 1;
                                // Column names in table order. They are used for the header and
                                // for reading each row, so every row keeps the header's column
                                // order.
                                List<string> cabecera = new List<string>();
                                foreach (DataColumn dtColumnCabecera in dt.Columns)
                                    cabecera.Add(dtColumnCabecera.ColumnName);
                                List<OpenXmlAttribute> oxa = new List<OpenXmlAttribute>();
                                oxa.Add(new OpenXmlAttribute("r", null, rowNumber.ToString()));
                                writer.WriteStartElement(new Row(), oxa);
                                foreach (string colCabecera in cabecera)
                                {
                                    // Header cells are text with style 4, a border and no number
                                    // format.
                                    Cell cell = new Cell() { DataType = CellValues.String, StyleIndex = 4 };
                                    writer.WriteStartElement(cell);
                                    writer.WriteElement(new DocumentFormat.OpenXml.Spreadsheet.CellValue(colCabecera));
                                    writer.WriteEndElement();
                                }
                                // Closes the header row before the data rows begin.
                                writer.WriteEndElement();
                                rowNumber++;

                                foreach (DataRow RowData in dt.Rows)
                                {
                                    // The counter already includes the header, so one is taken off.
                                    // With 200 data rows the first one reports 1 * 100 / 200 = 0
                                    // and the last one reports 200 * 100 / 200 = 100, using integer
                                    // division. The loop body only runs when there are rows, so the
                                    // divisor is never zero.
                                    ProgressSplash.SetProgressValue((((rowNumber - 1) * 100 / dt.Rows.Count)));
                                    oxa = new List<OpenXmlAttribute>();
                                    oxa.Add(new OpenXmlAttribute("r", null, rowNumber.ToString()));
                                    // Each data row carries its own "r" attribute taken from the
                                    // running counter.
                                    writer.WriteStartElement(new Row(), oxa);
                                    foreach (string colCabecera in cabecera)
                                    {
                                        oxa = new List<OpenXmlAttribute>();
                                        oxa.Add(new OpenXmlAttribute("t", null, "str"));
                                        Cell cell = new Cell();
                                        // The type code comes from the runtime type of the value,
                                        // so a database null gives TypeCode.DBNull whatever the
                                        // column's declared type.
                                        TypeCode dataType = Type.GetTypeCode(RowData[colCabecera].GetType());
                                        string value = RowData[colCabecera].ToString();
                                        // Text and null values become text cells; whitespace-only
                                        // text is written as empty.
                                        if (dataType == TypeCode.String || dataType == TypeCode.DBNull)
                                        {
                                            cell.DataType = CellValues.String;
                                            cell.StyleIndex = 4;
                                            value = string.IsNullOrWhiteSpace(value) ? string.Empty : value;
                                            writer.WriteStartElement(cell);
                                            writer.WriteElement(new DocumentFormat.OpenXml.Spreadsheet.CellValue(value));                                                                                        
                                        }
                                        else if (dataType == TypeCode.DateTime)
                                        {
                                            cell.DataType = new EnumValue<CellValues>(CellValues.Number);
                                            cell.StyleIndex = 1;
                                            value = string.IsNullOrWhiteSpace(value) ? string.Empty : Convert.ToDateTime(value).ToOADate().ToString(CultureInfo.InvariantCulture);
                                            writer.WriteStartElement(cell);
                                            writer.WriteElement(new DocumentFormat.OpenXml.Spreadsheet.CellValue(value));
                                        }
                                        else if (dataType == TypeCode.Double && !string.IsNullOrWhiteSpace(RowData[colCabecera].ToString()))
                                        {
                                            cell.DataType = new EnumValue<CellValues>(CellValues.Number);
                                            // Whole numbers get style 3 and the rest style 2. For
                                            // example, 12.0 displays as "12", while 12.345
                                            // displays as "12.35" and keeps its full value in the
                                            // cell.
                                            if (noDecimales(Convert.ToDouble(value)))
                                            {
                                                cell.StyleIndex = 3;
                                            }
                                            else
                                            {
                                                cell.StyleIndex = 2;
                                            }
                                            // The number is written with the invariant culture, so
                                            // the decimal separator is always a point.
                                            value = Convert.ToDouble(RowData[colCabecera]).ToString(CultureInfo.InvariantCulture);
                                            writer.WriteStartElement(cell);
                                            writer.WriteElement(new DocumentFormat.OpenXml.Spreadsheet.CellValue(value));
                                        }
                                        else
                                        {
                                            // Every other type code falls here and is written as
                                            // its ToString text, with the border-only style.
                                            cell.DataType = CellValues.String;
                                            cell.StyleIndex = 4;
                                            writer.WriteStartElement(cell);
                                            writer.WriteElement(new DocumentFormat.OpenXml.Spreadsheet.CellValue(value));
                                        }
                                        // Closes the cell whose start element was written in
                                        // whichever branch ran.
                                        writer.WriteEndElement();
                                    }
                                    writer.WriteEndElement();
                                    rowNumber++;
                                    // DoEvents after each row lets the progress splash repaint
                                    // during a long export.
                                    Application.DoEvents();
                                }
                                // Closes SheetData.
                                writer.WriteEndElement();
                                //FILTROS
                                writer.WriteElement(new AutoFilter() { Reference = string.Format("{0}1:{1}1", columna2Letra(1), columna2Letra(cabecera.Count)) });
                                writer.WriteEndElement();
                                // Closing the writer completes the worksheet part before a second
                                // writer is opened on the workbook part.
                                writer.Close();

                                writer = OpenXmlWriter.Create(spreadsheetDocument.WorkbookPart);
                                writer.WriteStartElement(new DocumentFormat.OpenXml.Spreadsheet.Workbook());
                                writer.WriteStartElement(new DocumentFormat.OpenXml.Spreadsheet.Sheets());

                                // The single sheet is named "Hoja1" and is linked to the worksheet
                                // part by its relationship id.
                                writer.WriteElement(new Sheet() { Name = "Hoja1", SheetId = 1, Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart) });

                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.Close();
                                spreadsheetDocument.Close();
                            }
                            // Status-bar update through the same event path.
                            callback.FireEvent(new CLS_BackgroundResponseInfo
                            {
                                StepCustom = "MESSAGE",
                                StrValue = "Abriendo Excel..."
                            });

                            // A failure while opening the file is swallowed, so the export still
                            // counts as finished.
                            if (MessageBox.Show(
                                    "Información exportada, ¿desea abrir el archivo Excel?\n",
                                    "Seleccione una opción",
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                try
                                {
                                    CLS_Excel.OpenExcelFile(filename);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // Progress is set to 100 on success just before the splash closes.
                            ProgressSplash.SetProgressValue(100);
                            ProgressSplash.Hide();
                        }
                        catch (Exception ex)
                        {
                            // The progress splash is hidden and the exception rethrown to the
                            // outer catch, which shows the message.
                            ProgressSplash.Hide();
                            throw ex;
                        }
                        finally
                        {
                            // Runs after success or failure, restoring the cursor, status text and
                            // guard and hiding both splashes.
                            Cursor = Cursors.Default;
                            SetProgramMessage(string.Empty);//mensaje en barra de estatus
                            bEnableEvents = true;
                            ProgressSplash.Hide();
                            LoadingSplash.Hide();
                        }
                        break;
                    // A second export path that writes the whole table in one call through
                    // ClosedXML instead of streaming it row by row.
                    case "DATATABLE2EXCEL_CLOSEDXML":
                        try
                        {
                            string filename = e.Response.StrValue;
                            DataTable dt = e.Response.Obj as DataTable;
                            callback.FireEvent(new CLS_BackgroundResponseInfo
                            {
                                StepCustom = "MESSAGE",
                                StrValue = "Exportando información a Excel."
                            });
                            LoadingSplash.Show("Exportando información a Excel.", "Espere por favor");
                            Application.DoEvents();
                            var wb = new XLWorkbook();
                            // Sets the passed table's TableName, which ClosedXML uses as the sheet
                            // name when the table is added.
                            dt.TableName = "Hoja1";
                            wb.Worksheets.Add(dt);
                            wb.SaveAs(filename);
                            LoadingSplash.Hide();
                            if (MessageBox.Show(
                                    "Información exportada, ¿desea abrir el archivo Excel?\n",
                                    "Seleccione una opción",
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                try
                                {
                                    CLS_Excel.OpenExcelFile(filename);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every exception raised or rethrown inside the switch ends here, so the UI is
                // reset and the guard reopened even after a failed step.
                MessageBox.Show(
                    string.Format("Callback_GralCallBack: {0}", ex.Message),
                    "Información",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                LoadingSplash.Hide();
                SetProgramMessage("");
                bEnableEvents = true;
                Cursor = Cursors.Default;//Cambiando icono en running porcess
            }
        }

        private bool noDecimales(double NumD)
        {
            // x % 1 is zero only for whole numbers. Both 3.0 and -3.0 return true, 2.5 gives 0.5
            // and returns false, and NaN or infinity give NaN and return false.
            if ((NumD % 1) == 0)
                return true;
            else
                return false;
        }
    }
}
