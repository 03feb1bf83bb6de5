/*
 * Drives the form that imports the SAT auxiliary workbooks of folios and of accounts, then checks
 * the rows it stores for March 2021. Separately it checks the insert, update and delete round trip
 * of CLS_BookDataset. Workbook builds an .xlsx whose header row is one of the two column lists and
 * whose data rows differ only in RFC. Import loads that file into the form through reflection,
 * answers the form's dialogs with a fixed result and returns the form's message text. Count then
 * reads back how many rows the period holds. The constructor sets the company RFC against which
 * each imported row is checked.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using LORVAVEX.EVRERA.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms;
using Xunit;

namespace ConteNET.Tests
{
    public class ImportAuxTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// These are the headers of the folio workbook; names that contain MontoTotal get a numeric
        /// value in Workbook.
        /// </summary>
        static readonly string[] FolioColumns = { "VersionDocumentoSAT", "RFCcontribuyente", "MesPeriodo", "AnioPeriodo", "TipoSolicitud", "NumOrden", "NumTramite", "NumUnIdenPol", "Fecha", "UUID_CFDI", "CompNalMontoTotal", "CompNalRFC", "CompNalMetPagoAux", "CompNalMoneda", "CompNalTipoCambio", "CFD_CBB_Serie", "CFD_CBB_NumFol", "CompNalOtrMontoTotal", "CompNalOtrRFC", "CompNalOtrMetPagoAux", "CompNalOtrMoneda", "CompNalOtrTipoCambio", "NumFactExt", "TaxID", "CompExtMontoTotal", "CompExtMetPagoAux", "CompExtMoneda", "CompExtTipoCambio" };
        static readonly string[] AccountColumns = { "VersionDocumentoSAT", "RFCcontribuyente", "MesPeriodo", "AnioPeriodo", "TipoSolicitud", "NumOrden", "NumTramite", "NumCuenta", "DescCta", "SaldoIni", "SaldoFin", "Fecha", "NumUnIdenPol", "Concepto", "Cargos", "Creditos" };
        const string Rfc = "AAA010101AAA";
        readonly DatabaseFixture db;

        public ImportAuxTests(DatabaseFixture db)
        {
            this.db = db;
            db.Use();
            db.Sql("UPDATE ContaNET_ConfigGral SET RFCcliente = '" + Rfc + "'");
        }

        /// <summary>A workbook with one row a given RFC, for March 2021.</summary>
        static string Workbook(string[] columns, params string[] rfcs)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.Worksheets.Add("Hoja1");
                for (int c = 0; c < columns.Length; c++)
                    sheet.Cell(1, c + 1).Value = columns[c];
                for (int r = 0; r < rfcs.Length; r++)
                    for (int c = 0; c < columns.Length; c++)
                    {
                        string name = columns[c];
                        // Fixed values give version 1.3, month 3, year 2021, a day-first date and
                        // 1500.5 for every amount. Any other column gets its first three letters
                        // plus the 1-based data row, so NumOrden reads Num1 on the first row and
                        // Num2 on the second. Every name needs at least three characters for
                        // Substring.
                        sheet.Cell(r + 2, c + 1).Value = name == "VersionDocumentoSAT" ? "1.3" : name == "RFCcontribuyente" ? rfcs[r] : name == "MesPeriodo" ? "3" : name == "AnioPeriodo" ? "2021"
                            : name == "Fecha" ? "15/03/2021" : name.Contains("MontoTotal") ? "1500.5" : name.Substring(0, 3) + (r + 1);
                    }
                book.SaveAs(path);
            }
            return path;
        }

        /// <summary>Imports the file as the form does after the file dialog, answering its questions; then types the given path.</summary>
        static string Import(string path, int type, DialogResult answer, out System.Collections.Generic.List<string> messages, string typed = null)
        {
            using (ImportXmlFilesForm form = new ImportXmlFilesForm())
            using (DialogAnswerer answerer = new DialogAnswerer(answer))
            {
                form.Show();
                Application.DoEvents();
                // Index 0 selects the folio import and 1 the account import, as the tests below
                // use them.
                Reflect.Get<ComboBox>(form, "comboBoxEdit1").SelectedIndex = type;
                Reflect.Get<DevExpress.XtraEditors.LookUpEdit>(form, "MeslookUpEdit").EditValue = 3;
                Reflect.Get<DevExpress.XtraEditors.LookUpEdit>(form, "AniolookUpEdit").EditValue = 2021;
                // Setting the path text is what starts the import, so the data it reads must
                // already be in place.
                Reflect.Set(form, "ExcelData", CLS_Excel.GetExcelData(path));
                Reflect.Set(form, "ExcelFileName", path);
                Reflect.Get<DevExpress.XtraEditors.ButtonEdit>(form, "buttonEdit1").Text = path;
                // A path typed after the import is applied second; the first test shows that the
                // memo still reports the saved file afterwards.
                if (typed != null)
                    Reflect.Get<DevExpress.XtraEditors.ButtonEdit>(form, "buttonEdit1").Text = typed;
                // Texts holds the dialog texts that the tests search for prompts and row errors.
                messages = answerer.Texts;
                return Reflect.Get<TextBox>(form, "memoEdit2").Text;
            }
        }

        /// <summary>
        /// Only fixed test table names are concatenated into the SQL. Rows are counted for month 3
        /// of 2021, the period every Workbook row carries.
        /// </summary>
        int Count(string table) { return Convert.ToInt32(db.Query("SELECT COUNT(*) FROM " + table + " WHERE MesPeriodo = 3 AND AnioPeriodo = 2021").Rows[0][0]); }

        [Fact]
        public void ImportsFoliosThenReplacesThePeriodWhenAsked()
        {
            System.Collections.Generic.List<string> messages;
            // Three folio rows go into an empty period, so no prompt about earlier data appears.
            // The amount and the day-first date are stored as the number 1500.5 and the date 15
            // March 2021.
            Assert.Equal("Archivo auxiliar de folios guardado.", Import(Workbook(FolioColumns, Rfc, Rfc, Rfc), 0, DialogResult.Yes, out messages, "otro.xlsx"));
            Assert.DoesNotContain(messages, m => m.StartsWith("Ya existe información previamente importada"));
            Assert.Equal(3, Count("ContaNET_AuxFolios"));
            Assert.Equal(1500.5, Convert.ToDouble(db.Query("SELECT CompNalMontoTotal FROM ContaNET_AuxFolios LIMIT 1").Rows[0][0]));
            Assert.Equal(new DateTime(2021, 3, 15), db.Query("SELECT Fecha FROM ContaNET_AuxFolios LIMIT 1").Rows[0][0]);

            // Importing two rows into the same period raises the prompt about existing data.
            // Answering Yes replaces the period, leaving 2 rows rather than 5.
            Assert.Equal("Archivo auxiliar de folios guardado.", Import(Workbook(FolioColumns, Rfc, Rfc), 0, DialogResult.Yes, out messages));
            Assert.Contains(messages, m => m.StartsWith("Ya existe información previamente importada"));
            Assert.Equal(2, Count("ContaNET_AuxFolios"));
        }

        [Fact]
        public void ImportsAccountsAndRejectsARowOfAnotherRfc()
        {
            System.Collections.Generic.List<string> messages;
            Assert.Equal("Archivo auxiliar de cuentas guardado.", Import(Workbook(AccountColumns, Rfc, Rfc, Rfc), 1, DialogResult.Yes, out messages));
            Assert.Equal(3, Count("AuxiliarDeCuentas"));

            db.Sql("DELETE FROM AuxiliarDeCuentas");
            // The second data row has another RFC. The form reports it as Renglon 3 because the
            // header is row 1, saves no row at all and leaves the memo empty.
            Assert.Equal(string.Empty, Import(Workbook(AccountColumns, Rfc, "XXX010101XXX"), 1, DialogResult.OK, out messages));
            Assert.Contains(messages, m => m.Contains("Renglon: 3, Mensaje: Columna RFC no coincide con: " + Rfc));
            Assert.Equal(0, Count("AuxiliarDeCuentas"));
        }

        [Fact]
        public void BookDatasetUpdateWritesAddedAndDeletedRows()
        {
            // The table keeps rows between runs, so earlier PRUEBA rows are removed first.
            db.Sql("DELETE FROM gOrigen WHERE NOMBRE LIKE 'PRUEBA%'");
            CLS_BookDataset dataset = new CLS_BookDataset("gOrigen", "NOMBRE LIKE 'PRUEBA%'");
            // Rows are built from a blank row's ItemArray: position 1 takes NOMBRE, position 2
            // takes DESCRIPCION and every other column gets DBNull.
            dataset.HeaderTable.Rows.Add(dataset.HeaderTable.NewRow().ItemArray.Select((v, i) => i == 1 ? "PRUEBA1" : i == 2 ? "Uno" : (object)DBNull.Value).ToArray());
            dataset.HeaderTable.Rows.Add(dataset.HeaderTable.NewRow().ItemArray.Select((v, i) => i == 1 ? "PRUEBA2" : i == 2 ? "Dos" : (object)DBNull.Value).ToArray());
            // Update writes the added rows, and a reload with the same filter finds both.
            dataset.Update();
            CLS_BookDataset reloaded = new CLS_BookDataset("gOrigen", "NOMBRE LIKE 'PRUEBA%'");
            Assert.Equal(2, reloaded.HeaderTable.Rows.Count);
            // One deleted row and one edited row go through the same Update, leaving a single row
            // with the new description.
            reloaded.HeaderTable.Rows[0].Delete();
            reloaded.HeaderTable.Rows[1]["DESCRIPCION"] = "Cambiada";
            reloaded.Update();
            DataTable rows = db.Query("SELECT NOMBRE, DESCRIPCION FROM gOrigen WHERE NOMBRE LIKE 'PRUEBA%'");
            Assert.Single(rows.Rows);
            Assert.Equal("Cambiada", rows.Rows[0]["DESCRIPCION"]);
        }
    }
}
