/*
 * Imports one month of auxiliary book data from a chosen .xls workbook into one of two book
 * tables, picked by the file type combo: folios or accounts. Choosing a file reads the workbook
 * into ExcelData and records its path, and writing that path into buttonEdit1 fires
 * ValidateFileXls, which sends control to the matching Validate method. Each Validate method loads
 * the rows already stored for the selected month and year and asks before marking them deleted. It
 * then checks every sheet row against the first row's version, the configured RFC and the selected
 * period, copies it into a new row, and saves only when no check failed. Failures and exceptions
 * are shown in message boxes, and success is reported in memoEdit2.
 */
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.EVRERA.BusinessLayer;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms
{
    public class ImportXmlFilesForm : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Tables read from the last workbook picked in the file dialog. Only Tables[0] is ever
        /// imported, and a Validate method does nothing while this is null or has no tables.
        /// </summary>
        DataSet ExcelData = null;

        /// <summary>
        /// The path ExcelData was read from. A path typed by hand that differs imports nothing.
        /// </summary>
        string ExcelFileName = null;

        #region Miembros de datos
        DevExpress.XtraEditors.LabelControl labelControl1;
        DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// Cleared at the start of each import and used to show the success text. Because it is
        /// cleared first, it is always empty while SetMessage builds messages.
        /// </summary>
        DevExpress.XtraEditors.MemoEdit memoEdit2;
        DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Index 0 ("Auxiliar de folios") and index 1 ("Auxiliar de cuentas") choose the import in
        /// ValidateFileXls. Reordering the designer items swaps the imports.
        /// </summary>
        DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        DevExpress.XtraBars.BarButtonItem ClosebarButtonItem;        
        DevExpress.XtraEditors.LookUpEdit MeslookUpEdit;
        DevExpress.XtraEditors.LabelControl labelControl4;
        DevExpress.XtraEditors.LabelControl labelControl3;
        DevExpress.XtraEditors.LookUpEdit AniolookUpEdit;
        DevExpress.Utils.ImageCollection imageCollection1;
        /// <summary>
        /// Built in InitializeComponent around WaitForm1. Each Validate method shows it once the
        /// data check passes and closes it in its finally block.
        /// </summary>
        DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;

        /// <summary>
        /// Read once in the constructor. Its RFCcliente is the value every imported row's
        /// RFCcontribuyente column must equal, so a configuration change made while the form is
        /// open is not seen.
        /// </summary>
        CLS_GeneralConfigEntity ConfigGralContaNETinfo = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Handlers for load, file type, path change and the browse button are attached here. The
        /// designer attaches a second file type handler and the close button handler.
        /// </summary>
        public ImportXmlFilesForm()
        {
            InitializeComponent();

            // Name is set to the form code in InitializeComponent, so the status item shows that
            // code rather than the window title.
            FormNameBarStaticItem.Caption =
                this.Name;

            CLS_GeneralConfigBAL generalConfigBAL =
                new CLS_GeneralConfigBAL();

            this.ConfigGralContaNETinfo =
                generalConfigBAL.GetEntityObject();

            this.Load += new EventHandler(this.ImportXmlFilesForm_Load);
            this.comboBoxEdit1.SelectedIndexChanged += new EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            this.buttonEdit1.EditValueChanged += new EventHandler(this.buttonEdit1_EditValueChanged);
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
        }
        #endregion

        #region Load Form        
        private void ImportXmlFilesForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.FormNameBarStaticItem.Caption =
                    this.Name;                

                // When this changes the index, both SelectedIndexChanged handlers run: one clears
                // the path, whose change handler then finds nothing to import, and the other
                // focuses memoEdit2.
                comboBoxEdit1.SelectedIndex = 0;

                CLS_AniosBAL aniosBAL =
                    new CLS_AniosBAL();

                DataTable AniosTable =
                    aniosBAL.GetSimpleHelpTable();

                AniolookUpEdit.Properties.DataSource = AniosTable;
                AniolookUpEdit.Properties.DisplayMember = "NumeroAnio";
                AniolookUpEdit.Properties.ValueMember = "NumeroAnio";
                // The year lookup starts on the current year. Its value and display members are
                // the same NumeroAnio column.
                AniolookUpEdit.Text = Convert.ToString(DateTime.Now.Year);

                CLS_MesesBAL mesesBAL =
                    new CLS_MesesBAL();

                DataTable MesesTable =
                    mesesBAL.GetSimpleHelpTable();

                MeslookUpEdit.Properties.DataSource = MesesTable;
                MeslookUpEdit.Properties.DisplayMember = "NombreMes";
                MeslookUpEdit.Properties.ValueMember = "NumeroMes";

                // For example, in April the filter is "NumeroMes = 4 ". If no row matches, [0]
                // throws IndexOutOfRangeException, which the catch below shows, and the month
                // lookup stays unset.
                DataRow drMonth =
                    MesesTable.Select(string.Format("NumeroMes = {0} ", DateTime.Now.Month))[0];

                // Sets the lookup text from the second column of the matched row, not from the
                // NumeroMes value.
                MeslookUpEdit.Text = drMonth[1].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            memoEdit2.Focus();
        }

        private void buttonEdit1_EditValueChanged(object sender, EventArgs e)
        {
            this.ValidateFileXls();
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Open File Dialog";
                openFileDialog.InitialDirectory = Environment.CurrentDirectory;
                openFileDialog.Filter = "XLS files (*.xls)|*.xls|All files (*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The workbook is read and its path stored before the text is set, because
                    // setting buttonEdit1.Text fires EditValueChanged. ValidateFileXls then
                    // compares the text with ExcelFileName, so reversing these lines would import
                    // nothing. If GetExcelData throws, no field changes.
                    this.ExcelData = CLS_Excel.GetExcelData(openFileDialog.FileName);
                    this.ExcelFileName = openFileDialog.FileName;
                    buttonEdit1.Text = openFileDialog.FileName;
                }
            }
        }

        private void ClosebarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void comboBoxEdit1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Clearing the path here means a workbook picked under one file type is never imported
            // under another until it is chosen again.
            this.buttonEdit1.Text = String.Empty;            
        }

        private void ValidateFileXls()
        {
            // Runs on every path change, including the clear done when the file type changes. An
            // empty path, a path other than the loaded workbook's or an unloaded workbook means no
            // import.
            if (!String.IsNullOrEmpty(buttonEdit1.Text) && buttonEdit1.Text == this.ExcelFileName)
            {
                if ((this.ExcelData != null) && (this.ExcelData.Tables.Count > 0))
                {
                    switch (comboBoxEdit1.SelectedIndex)
                    {
                        case 0:
                            // Only indices 0 and 1 import. With no type selected, a matching path
                            // still does nothing.
                            this.ValidateAuxFolios();                            
                            break;
                        case 1:
                            this.ValidateAuxCuentas();                            
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the stored folio rows for the selected month and year with the sheet's rows,
        /// and saves only if every row passes. Missing named columns, an empty sheet, unparsable
        /// amounts or dates, and an unset month or year make the code throw, and the catch shows
        /// the exception text without saving.
        /// </summary>
        private void ValidateAuxFolios()
        {
            try
            {
                if ((this.ExcelData != null) && (this.ExcelData.Tables.Count > 0))
                {
                    this.splashScreenManager1.ShowWaitForm();
                    this.splashScreenManager1.SetWaitFormCaption("Preparando Información");
                    this.splashScreenManager1.SetWaitFormDescription("...");

                    this.memoEdit2.Text = String.Empty;

                    string strMessage = string.Empty;

                    // The filter is built from the two lookup edit values. For example, month 4
                    // and year 2024 give "MesPeriodo= 4 AND AnioPeriodo=2024 AND num_doc > 0", so
                    // only rows with a positive num_doc count as existing data.
                    CLS_BookDataset BookDataset =
                        new CLS_BookDataset(
                            sqlTableName: "ContaNET_AuxFolios",
                            sqlWhereQuery: String.Format(
                                "MesPeriodo= {0} AND AnioPeriodo={1} AND num_doc > 0",
                                this.MeslookUpEdit.EditValue,
                                this.AniolookUpEdit.EditValue
                                )
                            );

                    if (BookDataset.HeaderTable.Rows.Count > 0)
                    {
                        if (MessageBox.Show(
                            String.Format(
                                "Ya existe información previamente importada para el periodo seleccionado: MesPeriodo: {0} y AnioPeriodo: {1}. ¿Desea continuar?",
                                this.MeslookUpEdit.EditValue,
                                this.AniolookUpEdit.EditValue
                                ), 
                            "", 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Information) == 
                            DialogResult.Yes
                            )
                        {
                            // Delete only marks each loaded row. Nothing is written unless Update
                            // is reached below, so a failed validation leaves the stored rows in
                            // place.
                            foreach (DataRow oRow in BookDataset.HeaderTable.Rows)
                            {
                                oRow.Delete();
                            }
                        }
                        else
                        {
                            // Declining stops the import. The finally block still closes the wait
                            // form.
                            return;
                        }
                    }

                    // A wrong column count only records a message, which is the first one, so it
                    // is assigned rather than appended. The loop still runs, and a named column
                    // missing from the sheet makes the DataRow indexer throw.
                    if (ExcelData.Tables[0].Columns.Count != 28)
                    {
                        strMessage = "El archivo tiene " + ExcelData.Tables[0].Columns.Count + " columnas, y debe tener 28 columnas.";
                    }

                    // Row labels used in messages: the first DataTable row is reported as 2, the
                    // next as 3, and so on.
                    int rowCont = 2;
                    // Reading Rows[0] throws on a sheet with no data rows. The first row's version
                    // becomes the value every row must match, so the first row never fails this
                    // check.
                    string version =
                        ExcelData.Tables[0].Rows[0]["VersionDocumentoSAT"].ToString().Trim();
                    string rfccontribuyente =
                        this.ConfigGralContaNETinfo.RFCcliente.ToString().Trim();

                    this.splashScreenManager1.SetWaitFormCaption("Guardando archivo");

                    foreach (DataRow oRow in ExcelData.Tables[0].Rows)
                    {
                        this.splashScreenManager1.SetWaitFormDescription(string.Format("Validando renglon {0}", rowCont));

                        if (oRow["VersionDocumentoSAT"].ToString().Trim() != version)
                            strMessage += this.SetMessage(rowCont, "Columna VersionDocumentoSAT no coincide con: " + version);
                        if (oRow["RFCcontribuyente"].ToString().Trim() != rfccontribuyente)
                            strMessage += this.SetMessage(rowCont, "Columna RFC no coincide con: " + rfccontribuyente);
                        // These are string comparisons of trimmed text. A sheet value of "04"
                        // against a month edit value of 4 fails, and a null edit value throws
                        // here.
                        if (oRow["MesPeriodo"].ToString().Trim() != this.MeslookUpEdit.EditValue.ToString().Trim())
                            strMessage += this.SetMessage(rowCont, "Columna Mes no coincide con: " + this.MeslookUpEdit.EditValue);
                        if (oRow["AnioPeriodo"].ToString().Trim() != this.AniolookUpEdit.EditValue.ToString().Trim())
                            strMessage += this.SetMessage(rowCont, "Columna Anio no coincide con: " + this.AniolookUpEdit.EditValue);

                        // A row is added even when checks above failed. The new rows are only
                        // discarded by skipping Update.
                        DataRow dr = BookDataset.HeaderTable.NewRow();

                        dr["VersionDocumentoSAT"] = oRow["VersionDocumentoSAT"].ToString().Trim();
                        dr["RFCcontribuyente"] = oRow["RFCcontribuyente"].ToString().Trim();
                        dr["MesPeriodo"] = oRow["MesPeriodo"].ToString().Trim();
                        dr["AnioPeriodo"] = oRow["AnioPeriodo"].ToString().Trim();
                        dr["TipoSolicitud"] = oRow["TipoSolicitud"].ToString().Trim();
                        dr["NumOrden"] = oRow["NumOrden"].ToString().Trim();
                        dr["NumTramite"] = oRow["NumTramite"].ToString().Trim();
                        dr["NumUnIdenPol"] = oRow["NumUnIdenPol"].ToString().Trim();
                        // A blank date leaves Fecha unset on the new row. Any other text goes to
                        // CLS_DateTime.ParseExact, and a throw there ends the import through the
                        // catch.
                        if (!String.IsNullOrWhiteSpace(Convert.ToString(oRow["Fecha"])))
                        {
                            dr["Fecha"] = CLS_DateTime.ParseExact(Convert.ToString(oRow["Fecha"]));
                        }
                        dr["UUID_CFDI"] = oRow["UUID_CFDI"].ToString().Trim();
                        dr["CompNalMontoTotal"] = string.IsNullOrEmpty(oRow["CompNalMontoTotal"].ToString()) ? 0 : Convert.ToDouble(oRow["CompNalMontoTotal"]);
                        dr["CompNalRFC"] = oRow["CompNalRFC"].ToString().Trim();
                        dr["CompNalMetPagoAux"] = oRow["CompNalMetPagoAux"].ToString().Trim();
                        dr["CompNalMoneda"] = oRow["CompNalMoneda"].ToString().Trim();
                        dr["CompNalTipoCambio"] = oRow["CompNalTipoCambio"].ToString().Trim();
                        dr["CFD_CBB_Serie"] = oRow["CFD_CBB_Serie"].ToString().Trim();
                        dr["CFD_CBB_NumFol"] = oRow["CFD_CBB_NumFol"].ToString().Trim();
                        dr["CompNalOtrMontoTotal"] = string.IsNullOrEmpty(oRow["CompNalOtrMontoTotal"].ToString()) ? 0 : Convert.ToDouble(oRow["CompNalOtrMontoTotal"]);
                        dr["CompNalOtrRFC"] = oRow["CompNalOtrRFC"].ToString().Trim();
                        dr["CompNalOtrMetPagoAux"] = oRow["CompNalOtrMetPagoAux"].ToString().Trim();
                        dr["CompNalOtrMoneda"] = oRow["CompNalOtrMoneda"].ToString().Trim();
                        dr["CompNalOtrTipoCambio"] = oRow["CompNalOtrTipoCambio"].ToString().Trim();
                        dr["NumFactExt"] = oRow["NumFactExt"].ToString().Trim();
                        dr["TaxID"] = oRow["TaxID"].ToString().Trim();
                        dr["CompExtMontoTotal"] = string.IsNullOrEmpty(oRow["CompExtMontoTotal"].ToString()) ? 0 : Convert.ToDouble(oRow["CompExtMontoTotal"]);
                        dr["CompExtMetPagoAux"] = oRow["CompExtMetPagoAux"].ToString().Trim();
                        dr["CompExtMoneda"] = oRow["CompExtMoneda"].ToString().Trim();
                        dr["CompExtTipoCambio"] = oRow["CompExtTipoCambio"].ToString().Trim();

                        BookDataset.HeaderTable.Rows.Add(dr);

                        rowCont++;
                    }

                    // Saving happens only if no row produced a message. The pending deletions and
                    // the added rows are then written together by one Update call.
                    if (String.IsNullOrEmpty(strMessage))
                    {
                        this.splashScreenManager1.SetWaitFormCaption("Guardando Información");
                        BookDataset.Update();
                        this.memoEdit2.Text = "Archivo auxiliar de folios guardado.";
                    }
                    else
                    {
                        MessageBox.Show(strMessage, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // The visibility check covers the paths that never showed the wait form: no
                // workbook data, or an exception thrown before ShowWaitForm.
                if (this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.CloseWaitForm();
                }
            }
        }

        /// <summary>
        /// Same flow as ValidateAuxFolios for the AuxiliarDeCuentas table, with a 16-column sheet.
        /// Every field, including dates, balances and amounts, is copied as trimmed text, with no
        /// conversion here.
        /// </summary>
        private void ValidateAuxCuentas()
        {
            try
            {
                if ((this.ExcelData != null) && (this.ExcelData.Tables.Count > 0))
                {
                    this.splashScreenManager1.ShowWaitForm();
                    this.splashScreenManager1.SetWaitFormCaption("Preparando Información");
                    this.splashScreenManager1.SetWaitFormDescription("...");

                    this.memoEdit2.Text = String.Empty;

                    string strMessage = string.Empty;

                    CLS_BookDataset BookDataset =
                        new CLS_BookDataset(
                            sqlTableName: "AuxiliarDeCuentas",
                            sqlWhereQuery: String.Format(
                                "MesPeriodo= {0} AND AnioPeriodo={1} AND num_doc > 0",
                                this.MeslookUpEdit.EditValue,
                                this.AniolookUpEdit.EditValue
                                )
                            );

                    if (BookDataset.HeaderTable.Rows.Count > 0)
                    {
                        if (MessageBox.Show(
                            String.Format(
                                "Ya existe información previamente importada para el periodo seleccionado: MesPeriodo: {0} y AnioPeriodo: {1}. ¿Desea continuar?",
                                this.MeslookUpEdit.EditValue,
                                this.AniolookUpEdit.EditValue
                                ),
                            "",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Information) ==
                            DialogResult.Yes
                            )
                        {
                            foreach (DataRow oRow in BookDataset.HeaderTable.Rows)
                            {
                                oRow.Delete();
                            }
                        }
                        else
                        {
                            return;
                        }
                    }

                    // The required count here is 16, not the 28 of the folio layout.
                    if (ExcelData.Tables[0].Columns.Count != 16)
                    {
                        strMessage = "El archivo tiene " + ExcelData.Tables[0].Columns.Count + " columnas, y debe tener 16 columnas.";
                    }

                    int rowCont = 2;
                    string version =
                        ExcelData.Tables[0].Rows[0]["VersionDocumentoSAT"].ToString().Trim();
                    string rfccontribuyente =
                        this.ConfigGralContaNETinfo.RFCcliente.ToString().Trim();

                    this.splashScreenManager1.SetWaitFormCaption("Guardando archivo");

                    foreach (DataRow oRow in ExcelData.Tables[0].Rows)
                    {
                        this.splashScreenManager1.SetWaitFormDescription(string.Format("Validando renglon {0}", rowCont));

                        if (oRow["VersionDocumentoSAT"].ToString().Trim() != version)
                            strMessage += this.SetMessage(rowCont, "Columna VersionDocumentoSAT no coincide con: " + version);
                        if (oRow["RFCcontribuyente"].ToString().Trim() != rfccontribuyente)
                            strMessage += this.SetMessage(rowCont, "Columna RFC no coincide con: " + rfccontribuyente);
                        if (oRow["MesPeriodo"].ToString().Trim() != this.MeslookUpEdit.EditValue.ToString().Trim())
                            strMessage += this.SetMessage(rowCont, "Columna Mes no coincide con: " + this.MeslookUpEdit.EditValue);
                        if (oRow["AnioPeriodo"].ToString().Trim() != this.AniolookUpEdit.EditValue.ToString().Trim())
                            strMessage += this.SetMessage(rowCont, "Columna Anio no coincide con: " + this.AniolookUpEdit.EditValue);

                        DataRow dr = BookDataset.HeaderTable.NewRow();

                        dr["VersionDocumentoSAT"] = oRow["VersionDocumentoSAT"].ToString().Trim();
                        dr["RFCcontribuyente"] = oRow["RFCcontribuyente"].ToString().Trim();
                        dr["MesPeriodo"] = oRow["MesPeriodo"].ToString().Trim();
                        dr["AnioPeriodo"] = oRow["AnioPeriodo"].ToString().Trim();
                        dr["TipoSolicitud"] = oRow["TipoSolicitud"].ToString().Trim();
                        dr["NumOrden"] = oRow["NumOrden"].ToString().Trim();
                        dr["NumTramite"] = oRow["NumTramite"].ToString().Trim();
                        dr["NumCuenta"] = oRow["NumCuenta"].ToString().Trim();
                        dr["DescCta"] = oRow["DescCta"].ToString().Trim();
                        dr["SaldoIni"] = oRow["SaldoIni"].ToString().Trim();
                        dr["SaldoFin"] = oRow["SaldoFin"].ToString().Trim();
                        // Unlike the folio import, a blank date is stored as an empty string
                        // rather than left unset.
                        dr["Fecha"] = oRow["Fecha"].ToString().Trim();
                        dr["NumUnIdenPol"] = oRow["NumUnIdenPol"].ToString().Trim();
                        dr["Concepto"] = oRow["Concepto"].ToString().Trim();
                        dr["Cargos"] = oRow["Cargos"].ToString().Trim();
                        dr["Creditos"] = oRow["Creditos"].ToString().Trim();

                        BookDataset.HeaderTable.Rows.Add(dr);

                        rowCont++;
                    }

                    if (String.IsNullOrEmpty(strMessage))
                    {
                        this.splashScreenManager1.SetWaitFormCaption("Guardando Información");
                        BookDataset.Update();
                        this.memoEdit2.Text = "Archivo auxiliar de cuentas guardado.";
                    }
                    else
                    {
                        MessageBox.Show(strMessage, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                if (this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.CloseWaitForm();
                }
            }
        }

        /// <summary>
        /// Both branches start the message with Environment.NewLine, so the accumulated text opens
        /// with a line break. For example, SetMessage(3, "X") gives a line break followed by
        /// "Renglon: 3, Mensaje: X". During an import memoEdit2 has just been cleared, so the
        /// second branch runs and adds nothing from the memo.
        /// </summary>
        private string SetMessage(int reng, string msg)
        {
            if (!String.IsNullOrEmpty(memoEdit2.Text))
            {
                return String.Format("{0}Renglon: {1}, Mensaje: {2}", Environment.NewLine, reng, msg);
            }
            else
            {
                return String.Format("{0}{1}Renglon: {2}, Mensaje: {3}", memoEdit2.Text, Environment.NewLine, reng, msg);
            }
        }

        #region Métodos
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageCollection1, which is created with it in InitializeComponent,
            // so disposing it releases that collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components = null;

        /// <summary>
        /// Builds the ribbon, the client panel controls and the wait form manager, and sets Name to
        /// the form code the status item displays. It also attaches the path-clearing type handler
        /// and the close button handler, and adds the two combo items whose order ValidateFileXls
        /// relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportXmlFilesForm));
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.WaitForm1), true, true);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ClosebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.MeslookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.AniolookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeslookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AniolookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ClosebarButtonItem});
            this.RibbonControl.LargeImages = this.imageCollection1;
            this.RibbonControl.MaxItemId = 10;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.Size = new System.Drawing.Size(780, 131);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.labelControl4);
            this.ClientPanel.Controls.Add(this.labelControl3);
            this.ClientPanel.Controls.Add(this.AniolookUpEdit);
            this.ClientPanel.Controls.Add(this.MeslookUpEdit);
            this.ClientPanel.Controls.Add(this.labelControl2);
            this.ClientPanel.Controls.Add(this.comboBoxEdit1);
            this.ClientPanel.Controls.Add(this.groupControl1);
            this.ClientPanel.Controls.Add(this.labelControl1);
            this.ClientPanel.Controls.Add(this.buttonEdit1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 131);
            this.ClientPanel.Size = new System.Drawing.Size(780, 417);
            // 
            // GeneralSmallImageCollection
            // 
            this.GeneralSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(93, 84);
            this.buttonEdit1.MenuManager = this.RibbonControl;
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Size = new System.Drawing.Size(298, 20);
            this.buttonEdit1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 87);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Buscar archivo";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.memoEdit2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControl1.Location = new System.Drawing.Point(0, 110);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(780, 307);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "Resultado del archivo";
            // 
            // memoEdit2
            // 
            this.memoEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit2.Location = new System.Drawing.Point(2, 21);
            this.memoEdit2.MenuManager = this.RibbonControl;
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Size = new System.Drawing.Size(776, 284);
            this.memoEdit2.TabIndex = 0;
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(93, 6);
            this.comboBoxEdit1.MenuManager = this.RibbonControl;
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "Auxiliar de folios",
            "Auxiliar de cuentas"});
            this.comboBoxEdit1.Size = new System.Drawing.Size(145, 20);
            this.comboBoxEdit1.TabIndex = 3;
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged_1);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(73, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Tipo de archivo";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Herramientas";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.ClosebarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Opciones";
            // 
            // ClosebarButtonItem
            // 
            this.ClosebarButtonItem.Caption = "Cerrar";
            this.ClosebarButtonItem.Id = 9;
            this.ClosebarButtonItem.LargeImageIndex = 0;
            this.ClosebarButtonItem.Name = "ClosebarButtonItem";
            this.ClosebarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClosebarButtonItem_ItemClick);
            // 
            // MeslookUpEdit
            // 
            this.MeslookUpEdit.Location = new System.Drawing.Point(93, 32);
            this.MeslookUpEdit.Name = "MeslookUpEdit";
            this.MeslookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MeslookUpEdit.Properties.NullText = "[Seleccione un mes]";
            this.MeslookUpEdit.Size = new System.Drawing.Size(194, 20);
            this.MeslookUpEdit.TabIndex = 6;
            // 
            // AniolookUpEdit
            // 
            this.AniolookUpEdit.Location = new System.Drawing.Point(93, 58);
            this.AniolookUpEdit.Name = "AniolookUpEdit";
            this.AniolookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.AniolookUpEdit.Properties.NullText = "[Seleccione un año]";
            this.AniolookUpEdit.Size = new System.Drawing.Size(194, 20);
            this.AniolookUpEdit.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(9, 35);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(58, 13);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "Mes periodo";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(9, 61);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(58, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Año periodo";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "1426026501_Close_Box_Red.png");
            // 
            // ImportXmlFilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 579);
            this.Name = "xCNC140010";
            this.Text = "Importar archivos xml";
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeslookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AniolookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
