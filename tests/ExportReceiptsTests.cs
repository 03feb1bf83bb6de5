/*
 * Checks the receipts report built on the gMaestraSAT tables: the creation of its database
 * routines, the rows and tax columns it returns, and the form step that writes a DataTable to an
 * .xlsx file. Before each test the constructor empties both tables and inserts four receipts. U1
 * and U2 were issued in March 2021, U3 was received in March and U4 was issued in April. Each
 * carries a transferred tax, and U1 also has a retained one. The report test first calls
 * VerifyDefaultProceduresRepComprobantesgMaestra so that the routines exist.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using LORVAVEX.MINETRA.Satelites.ContaNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms;
using LORVAVEX.PROCNASA.BackgroundTask;
using Xunit;

namespace ConteNET.Tests
{
    public class ExportReceiptsTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// These are the report routine and four tax functions, all of which the verification must
        /// leave in place.
        /// </summary>
        static readonly string[] Routines = { "SP_RPT_REPORTECOMPROBANTES_GMAESTRASAT_2EXCEL", "fnt_ObtenImpuestoRetenido_PorClaveImpuesto", "fnt_ObtenImpuestosRetenidos", "fnt_ObtenImpuestoTrasladado_PorClaveImpuesto", "fnt_ObtenIvaTrasladado" };
        readonly DatabaseFixture db;

        public ExportReceiptsTests(DatabaseFixture db)
        {
            this.db = db;
            db.Use();
            // Impuesto 002 is the SAT code for IVA and 001 for ISR. So for U1 the report reads a
            // transferred IVA of 160 and a retained ISR of 100.
            db.Sql("DELETE FROM gMaestraSAT; DELETE FROM gMaestraSATImpuestos;" +
                "INSERT INTO gMaestraSAT (UUID, Origen, TipoComprobante, Fecha, RFCEmisor, RFCReceptor, SubTotal, Descuento, Total) VALUES " +
                "('U1', 'EMITIDOS', 'I', '2021-03-05', 'AAA010101AAA', 'BBB010101BBB', 1000, 0, 1060), " +
                "('U2', 'EMITIDOS', 'I', '2021-03-20', 'AAA010101AAA', 'CCC010101CCC', 500, 0, 580), " +
                "('U3', 'RECIBIDOS', 'I', '2021-03-10', 'DDD010101DDD', 'AAA010101AAA', 200, 0, 232), " +
                "('U4', 'EMITIDOS', 'I', '2021-04-02', 'AAA010101AAA', 'BBB010101BBB', 300, 0, 348);" +
                "INSERT INTO gMaestraSATImpuestos (UUID, TipoImpuesto, Impuesto, Base, Importe) VALUES " +
                "('U1', 'Trasladado', '002', 1000, 160), ('U1', 'Retenido', '001', 1000, 100), " +
                "('U2', 'Trasladado', '002', 500, 80), ('U3', 'Trasladado', '002', 200, 32), ('U4', 'Trasladado', '002', 300, 48)");
        }

        [Fact]
        public void VerificationCreatesTheReportRoutines()
        {
            CLS_Reports_BAL reports = new CLS_Reports_BAL();
            // The first call may find the routines already present. Dropping two of them then
            // shows that a later call recreates whatever is missing.
            reports.VerifyDefaultProceduresRepComprobantesgMaestra();
            // Functions are dropped by name and argument types, so each list must match the
            // routine's signature.
            db.Sql("DROP FUNCTION SP_RPT_REPORTECOMPROBANTES_GMAESTRASAT_2EXCEL(int, varchar, varchar, varchar, int); DROP FUNCTION fnt_ObtenImpuestosRetenidos(varchar)");
            Assert.False(reports.verifyIfStoredExists(Routines[0]));
            reports.VerifyDefaultProceduresRepComprobantesgMaestra();
            Assert.All(Routines, name => Assert.True(reports.verifyIfStoredExists(name), name));
        }

        [Fact]
        public void ReportGivesThePeriodsReceiptsWithTheirTaxes()
        {
            new CLS_Reports_BAL().VerifyDefaultProceduresRepComprobantesgMaestra();
            // The arguments are year, Spanish month name, origin, receipt type and a flag; with 1
            // the tax columns are added. March with EMITIDOS leaves out U3 (received) and U4
            // (April), so U1 and U2 remain, in that order.
            DataTable withTaxes = new CLS_UUIDsSinAsignar_BAL().GetExecStoredProcedure(2021, "Marzo", "EMITIDOS", "I", 1);
            Assert.Equal(new[] { "U1", "U2" }, new[] { withTaxes.Rows[0]["UUID"], withTaxes.Rows[1]["UUID"] });
            Assert.Equal(160.0, withTaxes.Rows[0]["IVATrasladado"]);
            Assert.Equal(100.0, withTaxes.Rows[0]["ISRRetenido"]);
            Assert.Equal(100.0, withTaxes.Rows[0]["TotalRetenidos"]);
            // Tax amounts come back as double, and a receipt without a retained tax gets 0 rather
            // than DBNull.
            Assert.Equal(0.0, withTaxes.Rows[1]["ISRRetenido"]);
            DataTable plain = new CLS_UUIDsSinAsignar_BAL().GetExecStoredProcedure(2021, "Marzo", "EMITIDOS", "I", 0);
            Assert.Equal(2, plain.Rows.Count);
            Assert.False(plain.Columns.Contains("IVATrasladado"));
            // A month with no receipts gives an empty table, not null.
            Assert.Equal(0, new CLS_UUIDsSinAsignar_BAL().GetExecStoredProcedure(2021, "Mayo", "EMITIDOS", "I", 1).Rows.Count);
        }

        [Fact]
        public void FormExportsATableToXlsx()
        {
            DataTable table = new DataTable();
            table.Columns.Add("UUID", typeof(string));
            table.Columns.Add("Fecha", typeof(DateTime));
            table.Columns.Add("Total", typeof(double));
            table.Rows.Add("U1", new DateTime(2021, 3, 5), 1060.25);
            table.Rows.Add("U2", new DateTime(2021, 3, 20), 580.0);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            // The export runs under es-ES, where the decimal separator is a comma and dates are
            // written day first. The workbook must still hold typed dates and numbers. The
            // previous culture is put back once the form is closed.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            using (xPort2ExcelFromSP form = new xPort2ExcelFromSP())
            using (new DialogAnswerer(DialogResult.No))
            {
                form.Show();
                Application.DoEvents();
                // Calls the background-task callback directly with the step that exports a table.
                // Obj carries the DataTable and StrValue the target path.
                Reflect.Call(form, "Callback_GralCallBack", form, new CLS_BackgroundResponse() { Response = new CLS_BackgroundResponseInfo() { StepCustom = "DATATABLE2EXCEL_OPENXML", Obj = table, StrValue = file } });
            }
            Thread.CurrentThread.CurrentCulture = culture;
            using (XLWorkbook book = new XLWorkbook(file))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                // The expected layout is a sheet named Hoja1 with column names in row 1 and an
                // autofilter over exactly the three header cells. Data starts in row 2, in table
                // order.
                Assert.Equal("Hoja1", sheet.Name);
                Assert.Equal("Total", sheet.Cell(1, 3).GetString());
                Assert.Equal("A1:C1", sheet.AutoFilter.Range.RangeAddress.ToStringRelative());
                Assert.Equal("U2", sheet.Cell(3, 1).GetString());
                Assert.Equal(new DateTime(2021, 3, 5), sheet.Cell(2, 2).GetDateTime());
                Assert.Equal(1060.25, sheet.Cell(2, 3).GetDouble());
            }
        }
    }
}
