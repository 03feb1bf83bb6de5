/*
 * Runs one menu option of the accounting module, chosen by an option key given to the constructor,
 * and opens the form or routine tied to that key. PerformOption first calls VerifySelectProject.
 * When the parameter list holds a "[ProjectId=" entry, that call points the shared CONFIG
 * connection strings at the chosen project and removes the entry. It then dispatches on
 * OptionKeys. Most handlers show one modal form and dispose it. CHKAUTO runs the table structure
 * check and streams progress and errors as ASCII text over a local named pipe. CN07 rewrites
 * ParametrosContaNET.xml from an embedded resource, then loads it into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Globalization.Cultural.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.ContaNetCore.BusinessLayer.Interfaces.LORVAVEX_INNSIST;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility;
using LORVAVEX.MINETRA.Satelites.Facturak.eFacturasWinForms;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.Common;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using System.Text.RegularExpressions;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Administracion_de_Monedas;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.DataAccess;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Properties;
using xCNC140010 = LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.ImportXmlFilesForm;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Clasess
{
    /// <summary>
    /// Holds the option key and the parameter list through BaseMenuOptions; callers create it with
    /// a key and then call PerformOption.
    /// </summary>
    class CLS_MenuOptions : BaseMenuOptions
    {
        /// <summary>
        /// Set only by ChkAuto and used by SendMessage and ProgressPercent, so those two must run
        /// while ChkAuto holds the connection open.
        /// </summary>
        NamedPipeClientStream namedPipeClientStream;

        /// <summary>
        /// Given as the pipe name to the one-argument NamedPipeClientStream constructor, so the
        /// client looks for the pipe on the local machine.
        /// </summary>
        const string PipeServerName = "ConnectionServer";
        public bool ExistParam = false;
        /// <summary>
        /// constructor de la llase
        /// </summary>
        /// <param name="OptionKey"></param>
        public CLS_MenuOptions(string OptionKey)
            : base(OptionKey)
        {

        }

        /// <summary>
        /// metodo para ejecutar las opciones seleccionadas
        /// </summary>
        public override void PerformOption()
        {
            try
            {
                // This runs before the switch so that every handler reads and writes the selected
                // project's databases. It also removes the ProjectId entry, so later checks of
                // m_ParameterList see only the remaining parameters.
                VerifySelectProject(m_ParameterList);

                // Keys must match exactly, including case. A key with no case here does nothing
                // and shows no message.
                switch (OptionKeys)
                {
                    case "CHKAUTO":
                        ChkAuto();
                        break;

                    case "CN00":
                        ExecuteContaNETCHK();
                        break;

                    case "CN01":
                        PerformImportXLS();
                        break;

                    case "CN02":
                        PerformGeneralConfig();
                        break;

                    case "CN03":
                        PerformCreateXML();
                        break;

                    case "CN04":
                        PerformImportAux();
                        break;

                    case "CN05":
                        ReporteAuxDFoliosZalbeno();
                        break;

                    case "CN06":
                        ConfiguracionGeneral();
                        break;
                    case "CN08":
                        PerformContaNETAuditoriavsAuditaNET();
                        break;
                    case "CNCI":
                        PerformGeneralConfigLORVAVEX_INNSIST();
                        break;
                    case "CNCNI":
                        ExecuteContaNETCHK_LORVAVEX_INNSIST();
                        break;
                    case "CNCC":
                        PerformConfCert();
                        break;

                    #region Adm Monedas

                    case "CNVA":
                        PerformAMRValidateBalvsPol();
                        break;

                    case "CNAU":
                        PerformAMRSearchUUIDsSinAsignar();
                        break;


                    case "CNAC":
                        PerformAMRActualizarCodAgrup();
                        break;

                    case "CNCU":
                        PerformAMRAuditaNETvsContaNET();
                        break;


                    case "CNAF":
                        PerformAMRImportAuxFolios();
                        break;


                    case "CNE2E":
                        PerformExport2Excel();
                        break;

                    case "CNIMA":
                        PerformDorsaZoImportPol();
                        break;

                    #endregion Adm Monedas


                    #region Balanza Icon
                    case "CNIBI":
                        PerformImportBalanzasIcon();
                        break;
                    #endregion

                    // The trimmed key is passed on and compared with the Parameter column of
                    // ParametrosContaNET.xml.
                    case "CN07":
                        performParamContaNet(OptionKeys.Trim());
                        break;
                    case "CN09":
                        PerformImportXLSNew();
                        break;

                    #region ConteNET Ralberio

                    // CN10 opens the bank statement import.
                    case "CN10":
                        PerformForm(new xCNP100010());
                        break;
                    case "CN11":
                        PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Dalnolio.xCNP110010());
                        break;
                    case "CN12":
                        PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Dalnolio.xCNP120010());
                        break;
                    case "CN13":
                        PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Dalnolio.xCNW100010());
                        break;
                    case "CN14":
                        PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Dalnolio.xCNP130010());
                        break;
                    case "PDF":
                        PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility.PdfImportMarkingForm());
                        break;
                    #endregion ConteNET Ralberio

                    #region ConteNET Ajuste de Diferencias

                    case "CN15":
                        PerformContaNETAuditoriavsAuditaNET2();
                        break;

                    #endregion ConteNET Ajuste de Diferencias

                    #region ConteNET Archivo pipe

                    case "CN16":
                        PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.xCNR110010());
                        break;

                    #endregion ConteNET Archivo pipe

                    #region ConteNET Concentrado de Diferencias

                    case "CN17":
                        PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Dalnolio.xCNC180010());
                        break;

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Every exception from a handler ends here, including the ones ExecuteContaNETCHK
                // rethrows and the FormatException from Int32.Parse, and is shown with its stack
                // trace.
                MessageBox.Show("CheckAndPerformAppParams :" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }




        /// <summary>
        /// Runs the same structure check as CN00 without dialogs, reporting to a pipe server
        /// instead of the screen.
        /// </summary>
        private void ChkAuto()
        {

            try
            {

                namedPipeClientStream = new NamedPipeClientStream(PipeServerName);

                CLS_ContaNET objContaNet = new CLS_ContaNET();

                // Connect has no timeout here, so this call blocks until the server's pipe accepts
                // the connection.
                namedPipeClientStream.Connect();


                // The handler is attached before ExecuteAssemblyBookStructure starts, so every
                // progress event raised during the run is forwarded to the pipe.
                objContaNet.ProgressPercent += new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_AssemblyStructure.ProgressPercentEventHandler(ProgressPercent);
                objContaNet.ExecuteAssemblyBookStructure();


            }
            catch (Exception ex)
            {
                // Errors go over the same pipe with an "[ERROR]:" prefix instead of a message box,
                // so the reader gets them in the same byte stream as the progress messages.
                SendMessage(string.Format("[ERROR]:{0}", ex.Message));


            }
            finally
            {
                // Closing the pipe tells the server that nothing more comes.
                namedPipeClientStream.Dispose();
            }

        }

        /// <summary>
        /// A value of 45 is sent as the text "[PROGRESS]45".
        /// </summary>
        private void ProgressPercent(int porcentaje)
        {
            SendMessage("[PROGRESS]" + porcentaje.ToString());
        }


        /// <summary>
        /// Messages are encoded as ASCII, so characters outside ASCII, such as accented letters in
        /// error text, become '?'. Nothing marks where one message ends, so writes such as
        /// "[PROGRESS]10" and "[PROGRESS]20" can reach the reader back to back, and only the
        /// bracket tags separate them.
        /// </summary>
        private void SendMessage(string Message)
        {
            byte[] outBuffer = System.Text.Encoding.ASCII.GetBytes(Message);
            namedPipeClientStream.Write(outBuffer, 0, outBuffer.Length);
        }

        /// <summary>
        /// Realiza la opción para importar Libros en excel.
        /// </summary>
        private void PerformImportXLS()
        {

            // With parameters, xCNC110013 is set up from them for an unattended run. With none,
            // the interactive xCNC110010 form opens instead.
            if (m_ParameterList != null && m_ParameterList.Count > 0)
            {

                // PerformOption has already removed the ProjectId entry, so this call finds none.
                // For example, if the list held only "[ProjectId=7]", it is empty by now and the
                // else branch below runs.
                VerifySelectProject(m_ParameterList);

                using (xCNC110013 frm = new xCNC110013())
                {
                    if (m_ParameterList != null && m_ParameterList.Count > 0)
                    {
                        // The parameters here are read by position, and each match must be exact.
                        // For example, {"AUTOSTART","1","0"} makes the run automatic, turns
                        // Overwrite on and turns SaveLog off.
                        if (m_ParameterList[0] == "AUTOSTART")
                        {
                            frm.IsAutomatic = true;
                        }
                    }

                    // Any value other than "1" at index 1 leaves Overwrite at the form's own
                    // default.
                    if (m_ParameterList != null && m_ParameterList.Count > 1)
                    {
                        if (m_ParameterList[1] == "1")
                        {
                            frm.Overwrite = true;
                        }
                    }

                    // SaveLog is set only when a third parameter exists, and any value but "1"
                    // sets it to false. With two parameters, the form keeps its own default.
                    if (m_ParameterList != null && m_ParameterList.Count > 2)
                    {
                        if (m_ParameterList[2] == "1")
                            frm.SaveLog = true;
                        else
                            frm.SaveLog = false;
                    }


                    frm.ShowDialog();
                }
            }
            else
                PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.xCNC110010());
        }
        /// <summary>
        /// Realiza la opción para importar Libros en excel.
        /// </summary>
        private void PerformImportXLSNew()
        {

            VerifySelectProject(m_ParameterList);
            xCNC110110 ventana = new xCNC110110();
            // The branch needs at least two entries. Flags are found by substring anywhere in the
            // list, not by position. CT takes precedence over BL, and BL over PL.
            if (m_ParameterList != null && m_ParameterList.Count > 1)
            {
                if (m_ParameterList.FindAll(x => x.Contains("AUTOSTART")).Count > 0) { ventana.IsAutomatic = true; }
                if (m_ParameterList.FindAll(x => x.Contains("CT")).Count > 0) { ventana.TipoContabilidad = "CT"; }
                else if (m_ParameterList.FindAll(x => x.Contains("BL")).Count > 0) { ventana.TipoContabilidad = "BL"; }
                else if (m_ParameterList.FindAll(x => x.Contains("PL")).Count > 0) { ventana.TipoContabilidad = "PL"; }
                
                // Index 1 must parse as an Int32. Otherwise Int32.Parse throws and PerformOption's
                // handler shows the error before the form opens.
                ventana.anio = Int32.Parse(m_ParameterList[1]);
            }
            PerformForm(ventana);
        }

        /// <summary>
        /// Realiza la opcion del Form que realiza
        /// en el menu nombrado PerformForm. 
        /// </summary>
        private void PerformForm(Form frm)
        {
            // The form is shown modally and disposed once it closes.
            using (frm)
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Ejecuta la subrutina del módulo ContaNET que revisa las estructuras de la tablas que componen
        /// a EL módulo de ContaNET.
        /// </summary>
        private bool ExecuteContaNETCHK()
        {
            // The confirmation comes first. Answering No returns at once, with no progress form
            // created.
            bool blnResult = false;

            xFrmProgress _newProgress = null;

            try
            {
                if (MessageBox.Show("Con este proceso verificará la estructura de las tablas que usa el Módulo de ContaNET. El proceso puede tardar un par de minutos. ¿Confirma que desea ejecutar el proceso de verificación de tablas?",
                                    "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    CLS_ContaNET _newContaNet = new CLS_ContaNET();

                    // The progress form is bound to the checker's ProgressTable and shown
                    // modeless, so the check below runs while it stays on screen.
                    _newProgress = new xFrmProgress(_newContaNet.ProgressTable);
                    _newProgress.Show();

                    int intResult = _newContaNet.ExecuteAssemblyBookStructure();

                    // The completion message appears only for a positive result. A zero or
                    // negative result closes the progress form without any notice.
                    if (intResult > 0)
                    {
                        MessageBox.Show("Proceso terminado.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }


            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception. The original exception type
                // and stack trace are lost, and PerformOption shows the trace of this throw.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The finally block closes the progress form even when the check throws. The null
                // test covers the case where the user answered No.
                if (_newProgress != null)
                    _newProgress.Dispose();
            }

            return blnResult;
        }

        /// <summary>
        /// Same flow as ExecuteContaNETCHK, but checks the LORVAVEX-INNSIST interface tables
        /// through Chk_LORVAVEX_INNSIST.
        /// </summary>
        private bool ExecuteContaNETCHK_LORVAVEX_INNSIST()
        {
            bool blnResult = false;

            xFrmProgress _newProgress = null;

            try
            {
                if (MessageBox.Show("Con este proceso verificará la estructura de las tablas que usa la interfaz LORVAVEX-INNSIST. El proceso puede tardar un par de minutos. ¿Confirma que desea ejecutar el proceso de verificación de tablas?",
                                    "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    Chk_LORVAVEX_INNSIST _newContaNet = new Chk_LORVAVEX_INNSIST();

                    _newProgress = new xFrmProgress(_newContaNet.ProgressTable);
                    _newProgress.Show();

                    // This uses the same result rule as ExecuteContaNETCHK: only a positive value
                    // brings up the completion message.
                    int intResult = _newContaNet.ExecuteAssemblyBookStructure();

                    if (intResult > 0)
                    {
                        MessageBox.Show("Proceso terminado.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (_newProgress != null)
                    _newProgress.Dispose();
            }

            return blnResult;
        }

        /// <summary>
        /// Rutina para ejecutar el formulario de configuarcion general contable determinada como
        /// la configuracion comun para todas los modulos de contabilidad dentro del sistema.
        /// </summary>
        private void PerformGeneralConfig()
        {
            // The instance created here is replaced by the result of GetBook, which looks the book
            // up by the fixed name "ContaNET_ConfigGral".
            CLS_BookInfo infoLibro = new CLS_BookInfo();

            CLS_Book Book = new CLS_Book();

            infoLibro = Book.GetBook("ContaNET_ConfigGral");

            using (LORVAVEX.MINETRA.WinForms.eBook.xEBC110014 frm = new LORVAVEX.MINETRA.WinForms.eBook.xEBC110014())
            {
                // If GetBook yields null, reading Id throws, and PerformOption's handler shows the
                // error.
                frm.BookId = infoLibro.Id;
                frm.ShowDialog();
            }

        }


        /// <summary>
        /// Ejecuta la opción para cargar el formulario para crear archivos XML.
        /// </summary>
        private void PerformCreateXML()
        {
            PerformForm(new LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.xCNC130010());
        }



        /// <summary>
        /// Ejecuta la opcion para cargar el formulario que carga los movimientos auxiliares que estan almacenados
        /// en la tabla de zalbeno.
        /// </summary>
        private void PerformImportAux()
        {
            // xCNC140010 is the alias declared with the usings for ImportXmlFilesForm, so this
            // opens that form.
            using (xCNC140010 frm = new xCNC140010())
            {
                frm.ShowDialog();
            }
        }
        #region Balanza Icon
        //=================================================================
        //Metodo para cargar formulario para importar excel balanza con
        //estructura de ICON
        //=================================================================
        /// <summary>
        /// Carga el formulario para importar los datos de una balanza con formato
        /// de ICON.
        /// </summary>
        private void PerformImportBalanzasIcon()
        {
            // Like PerformForm, this shows the form modally and disposes it once the dialog
            // closes.
            using (xCNC110012 frm = new xCNC110012())
            {
                frm.ShowDialog();
            }
        }
        #endregion
        /// <summary>
        /// Ejecuta la opción para cargar la opción que realiza el reporte factura de zalbeno con descripción.
        /// </summary>
        private void ReporteAuxDFoliosZalbeno()
        {
            PerformForm(new xCNC150010());
        }

        /// <summary>
        /// Ejecuta el formulario de Configuración contable.
        /// </summary>
        private void ConfiguracionGeneral()
        {
            PerformForm(new xCNC160010());
        }



        /// <summary>
        /// Ejecuta la opción para cargar la pantalla de configuración de certificados de eFacturas
        /// </summary>
        private void PerformConfCert()
        {
            PerformForm(new xFEC230011());
        }


        /// <summary>
        /// Carga la ventana del formulario xCNC180010 para generar el reporte 
        /// Validacion Balanza vs Poliza
        /// </summary>
        private void PerformAMRValidateBalvsPol()
        {
            // Like PerformForm, this shows the form modally and disposes it once the dialog
            // closes.
            using (xCNC180010 frm = new xCNC180010())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Carga la ventana del formulario xCNC190010 para generar el reporte 
        /// Buscador de UUID Sin Asignar
        /// </summary>
        private void PerformAMRSearchUUIDsSinAsignar()
        {
            using (xCNC190010 frm = new xCNC190010())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Carga la ventana del formulario xCNC200010 para actualizar los códigos agrupadores.
        /// </summary>
        private void PerformAMRActualizarCodAgrup()
        {
            using (xCNC200010 frm = new xCNC200010())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens xCNC230010 for the CNCU key, modally, and disposes it afterwards.
        /// </summary>
        private void PerformAMRAuditaNETvsContaNET()
        {
            using (xCNC230010 frm = new xCNC230010())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens xPort2ExcelFromSP for the CNE2E key, modally, and disposes it afterwards.
        /// </summary>
        private void PerformExport2Excel()
        {
            using (xPort2ExcelFromSP frm = new xPort2ExcelFromSP())
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Opens xCNC260010 for the CNAF key, modally, and disposes it afterwards.
        /// </summary>
        private void PerformAMRImportAuxFolios()
        {
            using (xCNC260010 frm = new xCNC260010())
            {
                frm.ShowDialog();
            }
        }
        private void PerformContaNETAuditoriavsAuditaNET()
        {
            // The form is taken from the ...ContaNET.WinForms.Forms namespace, which differs from
            // this class's ConteNET namespace.
            using (LORVAVEX.MINETRA.Satelites.ContaNET.WinForms.Forms.xCNR100010 frm = new ContaNET.WinForms.Forms.xCNR100010())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Serves CN15. It opens xCNR100011 from the same ContaNET namespace that CN08 uses for
        /// xCNR100010.
        /// </summary>
        private void PerformContaNETAuditoriavsAuditaNET2()
        {
            using (LORVAVEX.MINETRA.Satelites.ContaNET.WinForms.Forms.xCNR100011 frm = new ContaNET.WinForms.Forms.xCNR100011())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Ejecuta el formulario que importa al sistema Contanet  los tipos polizas de Balanza.
        /// </summary>
        private void PerformDorsaZoImportPol()
        {
            // Opens xCNC110011 for the CNIMA key, modally, and disposes it afterwards.
            using (xCNC110011 frm = new xCNC110011())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Carga la ventana del formulario xCNC270010 para configurar las contraseñas y servidores
        /// entre bases de datos del modulo LORVAVEX INNSIST 
        /// </summary>
        private void PerformGeneralConfigLORVAVEX_INNSIST()
        {
            // Opens xCNC270010 for the CNCI key, modally, and disposes it afterwards.
            using (xCNC270010 frm = new xCNC270010())
            {
                frm.ShowDialog();
            }
        }



        /// <summary>
        /// Shows the parameter table from ParametrosContaNET.xml. Any error, including a missing or
        /// empty file, goes on to PerformOption's handler, which shows it.
        /// </summary>
        public void performParamContaNet(string Param)
        {
            bool Exist = false;
            try
            {
                using (xCNC170010 frm = new xCNC170010())
                {

                    // Param is the trimmed option key, for example "CN07". The form gets the whole
                    // table whether or not a matching row was found.
                    var dtResult = GetParametrosContaNET(Param, ref Exist);
                    frm.setDataSource(dtResult);
                    frm.ShowDialog();
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace for PerformOption's handler.
                throw;
            }
        }

        /// <summary>
        /// Builds the parameter table and sets Exist when some row with a non-blank Description has
        /// a Parameter equal to Param. Callers must supply a non-null Param, because Param.Equals
        /// is called on it.
        /// </summary>
        public DataTable GetParametrosContaNET(string Param, ref bool Exist)
        {
            DataSet dataSet;
            DataTable Table = new DataTable();
            Exist = false;
            string FilePath = string.Empty;

            try
            {
                // The path comes from the process's current directory, not the executable's
                // folder, so it depends on where the process was started.
                FilePath = String.Format(@"{0}\ParametrosContaNET.xml", Environment.CurrentDirectory);
                // Both branches end the same way. The file is written fresh from the embedded
                // Resources.ParametrosContaNET text on every call, so any edit to the copy on disk
                // is lost on the next call.
                if (!File.Exists(FilePath))
                {
                    StreamWriter _TextWriter = new StreamWriter(FilePath);
                    _TextWriter.Write(Resources.ParametrosContaNET);
                    _TextWriter.Close();
                }
                else
                {
                    File.Delete(FilePath);
                    StreamWriter _TextWriter = new StreamWriter(FilePath);
                    _TextWriter.Write(Resources.ParametrosContaNET);
                    _TextWriter.Close();
                }

                dataSet = new DataSet();
                // ReadXml infers the schema from the file, and only the first table it produces is
                // used.
                dataSet.ReadXml(FilePath);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    Table = dataSet.Tables[0];
                    foreach (DataRow fila in Table.Rows)
                    {
                        // The Parameter value is trimmed and must equal Param exactly, including
                        // case. For example, Param "CN07" matches a row whose Parameter is " CN07
                        // " and whose Description is not blank. The loop stops at the first match.
                        // Both columns must exist, or the row indexer throws.
                        if (Param.Equals(fila["Parameter"].ToString().Trim()) && !string.IsNullOrEmpty(fila["Description"].ToString().Trim()))
                        {
                            Exist = true;
                            break;
                        }
                    }
                    // An empty first table falls through to the final return, so the caller gets
                    // it with no rows. The error below is raised only when ReadXml produces no
                    // table at all.
                    if (Table.Rows.Count > 0)
                        return Table;
                }
                else
                    throw new Exception("El archivo ParametrosContaNET.xml no tiene registros.");
            }
            catch (Exception)
            {
                throw;
            }

            return Table;
        }

        /// <summary>
        /// Looks for the first entry containing "[ProjectId=", loads that project, and rewrites the
        /// shared CONFIG settings and connection strings for it. The process ends if the project's
        /// system database cannot be reached.
        /// </summary>
        private void VerifySelectProject(List<string> m_ParameterList)
        {

            if (m_ParameterList != null && m_ParameterList.Count > 0)
            {
                string ProyectClv = m_ParameterList.Find(x => x.Contains("[ProjectId="));

                if (!string.IsNullOrEmpty(ProyectClv))
                {
                    // Only the first run of digits is taken, so "[ProjectId=42]" gives "42". An
                    // entry with no digits gives an empty string, and Convert.ToInt32 then throws
                    // FormatException.
                    string ProjectId = Regex.Match(ProyectClv, @"\d+").Value;

                    CLS_Project _newProject = new CLS_Project();

                    CLS_ProjectInfo _Projectinfo = _newProject.GetProjectFromSys(Convert.ToInt32(ProjectId));

                    // The entry is removed before the null check, so it is gone even when no
                    // project matches. A later call therefore finds nothing to process.
                    m_ParameterList.Remove(ProyectClv);
                    if (_Projectinfo == null) { return; }

                    // CONFIG is static, so these values change the database settings that other
                    // code reading CONFIG uses after this call.
                    CONFIG.DbEstuder = _Projectinfo.EstuderDatabase;
                    CONFIG.DbPass = _Projectinfo.PasswordDatabase;
                    CONFIG.DbSystem = _Projectinfo.EbookDatabase;
                    CONFIG.Password = _Projectinfo.PasswordPassword;
                    CONFIG.ProjectName = _Projectinfo.ConfigurationName;
                    CONFIG.Server = _Projectinfo.PasswordServer;
                    CONFIG.Username = _Projectinfo.PasswordUser;
                    CONFIG.LicenseCode = _Projectinfo.IdSerial.ToString();
                    CONFIG.ProjectCode = _Projectinfo.Id.ToString();
                    CONFIG.LicenseObjectId = _Projectinfo.LicenseObjectId;
                    CONFIG.LicenseSerial = _Projectinfo.LicenseSerial;

                    // A non-empty Username selects a SQL login string, for example
                    // "server=S;uid=U;pwd=P;database=D". An empty one selects Windows Integrated
                    // Security on the same server. Each Trim call throws if its field is null.
                    if (!string.IsNullOrEmpty(CONFIG.Username))
                    {
                        CONFIG.SystemConnectionString = string.Format(@"server={0};uid={1};pwd={2};database={3}", CONFIG.Server.Trim(), CONFIG.Username.Trim(), CONFIG.Password.Trim(), CONFIG.DbSystem.Trim());
                        CONFIG.PassConnectionString = string.Format(@"server={0};uid={1};pwd={2};database={3}", CONFIG.Server.Trim(), CONFIG.Username.Trim(), CONFIG.Password.Trim(), CONFIG.DbPass.Trim());
                        CONFIG.EstuderConnectionString = string.Format(@"server={0};uid={1};pwd={2};database={3}", CONFIG.Server.Trim(), CONFIG.Username.Trim(), CONFIG.Password.Trim(), CONFIG.DbEstuder.Trim());
                    }
                    else
                    {

                        CONFIG.SystemConnectionString = string.Format(@"Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", CONFIG.DbSystem.Trim(), CONFIG.Server.Trim());
                        CONFIG.PassConnectionString = string.Format(@"Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", CONFIG.DbPass.Trim(), CONFIG.Server.Trim());
                        CONFIG.EstuderConnectionString = string.Format(@"Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", CONFIG.DbEstuder.Trim(), CONFIG.Server.Trim());
                    }

                    // The mapping is not name for name: CONN_STRING_SIST takes the Estuder string,
                    // CONN_STRING_PASS the Pass string, and CONN_STRING_BOOK the System string.
                    CONFIG.CONN_STRING_SIST = CONFIG.EstuderConnectionString;
                    CONFIG.CONN_STRING_PASS = CONFIG.PassConnectionString;
                    CONFIG.CONN_STRING_BOOK = CONFIG.SystemConnectionString;
                    CONFIG.CLAVE_SISTEMA = Resources.ProgramName;

                    #region Verifica conexion BD Selected

                    // Only the system database string is tested. The Pass and Estuder connections
                    // are not checked here.
                    bool Existe_conexion = SqlHelper.VerifyDatabaseConnection(CONFIG.SystemConnectionString);
                    if (Existe_conexion)
                    {
                    }
                    else
                    {
                        // The message names the project by the digits taken from the parameter.
                        MessageBox.Show(string.Format("No fue posible conectarse al proyecto especificado: {0}", ProjectId));
                        // The whole process ends with exit code 1 after the message, so a caller
                        // sees that the project cannot be reached.
                        Environment.Exit(1);
                    }

                    #endregion Verifica conexion BD Selected


                }
            }

        }
    }


}
