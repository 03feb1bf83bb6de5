/*
 * Tests the search that finds work-paper movements in bank statement PDFs and the marking that
 * writes labels next to them, plus the forms built around both, without a database. The
 * constructor wires a callback that records each background response in events and loads the
 * template configuration file. It then builds the work paper from Sheet and lists one statement
 * per account in dtFiles. Search writes a PDF for each account, points dtFiles at those files,
 * selects every row and runs Find. Tests read their results from events, PDFSearchResults and the
 * files that MarkPDF writes into the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility;
using LORVAVEX.PROCNASA.BackgroundTask;
using UglyToad.PdfPig;
using Xunit;

namespace ConteNET.Tests
{
    public class PdfMarkingTests
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This list holds the GralCallBack responses in arrival order; tests read steps such as
        /// MARKROW, FINISHEDSEARCH and FINISHED from it.
        /// </summary>
        readonly List<CLS_BackgroundResponseInfo> events = new List<CLS_BackgroundResponseInfo>();
        readonly CLS_MarkingPDF marking;
        readonly DataTable workPaper;

        public PdfMarkingTests()
        {
            Directory.CreateDirectory(folder);
            CLS_BackgroundCallBack callBack = new CLS_BackgroundCallBack();
            callBack.GralCallBack += (s, e) => events.Add(e.Response);
            // Templates come from the configuration file on disk, which is why the first test
            // checks what that file holds.
            marking = new CLS_MarkingPDF() { CallBack = callBack, TemplatesPDFInfo = CLS_PDFUtility.LoadConfig<CLS_PDFUtility.TemplatesPDFInfo>(CLS_PDFUtility.FileNameConfigTemplateExcel) };
            marking.CreateTableFilesExcel();
            // ConvertData adds No, Seleccion, OrdenDeBusqueda, MarcaEnPDF and Encontrado to the
            // sheet's columns. GetEstadosCuentaExcel then puts the distinct values of Cuenta into
            // dtFiles.
            workPaper = marking.ConvertData(Sheet());
            marking.GetEstadosCuentaExcel(workPaper, "Cuenta");
        }

        static DataTable Sheet()
        {
            DataTable sheet = new DataTable();
            foreach (string column in new[] { "Cuenta", "Fecha", "Importe" })
                sheet.Columns.Add(column, typeof(object));
            // Amounts here have no thousands separators while the PDFs write them with one, as in
            // 1,500.00, and Find still matches them. Account 111 has three movements, and the
            // 999.99 on 20/03 appears in no PDF.
            sheet.Rows.Add("111", "05/03/2021", "1500.00");
            sheet.Rows.Add("111", "12/03/2021", "2300.50");
            sheet.Rows.Add("111", "20/03/2021", "999.99");
            sheet.Rows.Add("222", "07/03/2021", "450.00");
            return sheet;
        }

        string Pdf(string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            TestPdf.Create(path, lines);
            return path;
        }

        void Search()
        {
            // Each null starts a new page, which puts the 222 movement on page 3. The 111 file
            // repeats the 12/03 deposit with two different balances, so work-paper row 2 gets two
            // matches.
            marking.dtFiles.Rows[0]["FilePath"] = Pdf("111.pdf", "ESTADO DE CUENTA 111", "05/03/2021 PAGO PROVEEDOR 1,500.00 0.00 8,500.00", null, "12/03/2021 DEPOSITO 0.00 2,300.50 10,800.50", "12/03/2021 DEPOSITO 0.00 2,300.50 13,101.00");
            marking.dtFiles.Rows[1]["FilePath"] = Pdf("222.pdf", "ESTADO DE CUENTA 222", null, null, "07/03/2021 COMISION 450.00 0.00 1,000.00");
            foreach (DataRow row in workPaper.Rows)
                row["Seleccion"] = true;
            // Only rows with Seleccion true are copied into the table Find receives; here that is
            // all four.
            marking.Find(workPaper.Select("Seleccion = true").CopyToDataTable(), "Cuenta");
        }

        [Fact]
        public void ShippedTemplateAndWorkPaperSetUpTheSearch()
        {
            Assert.Equal("Estado de cuenta", marking.TemplatesPDFInfo.Templates[0].TemplateName);
            Assert.Equal(new[] { "FechaMovimientoBanco", "Importe" }, marking.TemplatesPDFInfo.Templates[0].Fields.Select(f => f.Name));
            Assert.Equal(new[] { "No", "Cuenta", "Fecha", "Importe", "Seleccion", "OrdenDeBusqueda", "MarcaEnPDF", "Encontrado" }, workPaper.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // No counts from 1, so the fourth row holds 4.
            Assert.Equal(4, workPaper.Rows[3]["No"]);
            Assert.Equal(false, workPaper.Rows[0]["Encontrado"]);
            Assert.Equal(new[] { "111", "222" }, marking.dtFiles.Rows.Cast<DataRow>().Select(r => r["NumeroCuenta"]));
            Assert.Equal("Estado de cuenta", marking.dtFiles.Rows[0]["Template"]);
            // A path already set survives a second GetEstadosCuentaExcel, so refilling dtFiles
            // does not reset the chosen files.
            marking.dtFiles.Rows[0]["FilePath"] = "111.pdf";
            marking.GetEstadosCuentaExcel(workPaper, "Cuenta");
            Assert.Equal("111.pdf", marking.dtFiles.Rows[0]["FilePath"]);
        }

        [Fact]
        public void FindMarksFoundAbsentAndRepeatedMovements()
        {
            // The field is renamed in memory. LoadTemplates returns the template names and keeps
            // the edit rather than rereading the file.
            marking.TemplatesPDFInfo.Templates[0].Fields[0].Name = "Fecha";
            Assert.Equal(new[] { "Estado de cuenta" }, marking.LoadTemplates());
            Assert.Equal("Fecha", marking.TemplatesPDFInfo.Templates[0].Fields[0].Name);
            Search();
            // There is one MARKROW per work-paper row, in order; only row 3 (999.99 on 20/03) is
            // not found.
            Assert.Equal(new[] { true, true, false, true }, events.Where(e => e.StepCustom == "MARKROW").Select(e => e.BoolValue));
            CLS_BackgroundResponseInfo finished = events.Last();
            Assert.Equal("FINISHEDSEARCH", finished.StepCustom);
            // The duplicates table of FINISHEDSEARCH lists row 2 with its two matches. Both
            // matching results stay invalid until a place is chosen.
            Assert.Equal(2, finished.TableValue.Rows[0]["No"]);
            Assert.Equal(2, finished.TableValue.Rows[0]["Coincidencias"]);
            Assert.Equal(new[] { 2, 2 }, marking.PDFSearchResults.Where(r => !r.ItIsValid).Select(r => r.Id));
            // Row 4 is the account 222 movement on the third page.
            Assert.Equal(3, marking.PDFSearchResults.Single(r => r.Id == 4).Page);
        }

        [Fact]
        public void MarkingFormFillsItsCombosRenumbersAndKeepsItsGuard()
        {
            List<string> columns = new List<string>() { "Cuenta", "Fecha", "Importe" };
            using (PdfImportMarkingForm form = new PdfImportMarkingForm())
            using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
            using (Timer closer = new Timer() { Interval = 50 })
            {
                // The timer closes any PdfFileLoadForm every 50 ms so that none stays open during
                // the test.
                closer.Tick += (s, e) => Application.OpenForms.OfType<PdfFileLoadForm>().ToList().ForEach(f => f.Close());
                closer.Start();
                form.Show();
                Application.DoEvents();
                Reflect.Set(form, "ListExcelColumns", columns);
                Reflect.Set(form, "columnAccountNumberSelected", "Cuenta");
                // Loading the same data twice must not duplicate combo entries. The mark combo
                // holds Solo Fila plus each column once, and the group combo holds just the
                // columns.
                for (int load = 0; load < 2; load++)
                {
                    Reflect.Set(form, "dtReport", Sheet());
                    Reflect.Call(form, "EventCallBackGral", form, new CLS_BackgroundResponse() { Response = new CLS_BackgroundResponseInfo() { StepCustom = "SETDATASOURCEEXCEL" } });
                }
                Assert.Equal(new[] { "Solo Fila", "Cuenta", "Fecha", "Importe" }, Reflect.Get<ComboBox>(form, "ColumnMarkComboBoxEdit").Items.Cast<string>());
                Assert.Equal(columns, Reflect.Get<ComboBox>(form, "GroupComboBoxEdit").Items.Cast<string>());

                DataTable report = Reflect.Get<DataTable>(form, "dtReport");
                foreach (DataRow row in report.Rows)
                    row["Seleccion"] = true;
                // With every row selected, setting OrdenDeBusqueda of row 0 to 5 leaves MarcaEnPDF
                // as 5, 3, 4, 5.
                Reflect.Call(form, "ChangeColumnsValue", 0, "OrdenDeBusqueda", "5", "Consecutivo", "Orden de Búsqueda");
                Assert.Equal(new[] { "5", "3", "4", "5" }, report.Rows.Cast<DataRow>().Select(r => r["MarcaEnPDF"]));

                // With the event guard off, the two toolbar handlers must leave it off. With the
                // guard on, the cell handler must end with it on again.
                Reflect.Set(form, "bEnableEvents", false);
                Reflect.Call(form, "ExcelBarButtonItem_ItemClick", null, null);
                Reflect.Call(form, "ResolveBarButtonItem_ItemClick", null, null);
                Assert.False(Reflect.Get<bool>(form, "bEnableEvents"));
                Reflect.Set(form, "bEnableEvents", true);
                DevExpress.XtraGrid.Views.Grid.GridView view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "MovementsGridView");
                Reflect.Call(form, "MovementsGridView_CellValueChanged", view, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(0, view.Columns["OrdenDeBusqueda"], "7"));
                Assert.True(Reflect.Get<bool>(form, "bEnableEvents"));

                ColumnControl control = new ColumnControl(columns, "Cuenta");
                // Clearing the combo selection sets columnaEstado to null. No dialog has been
                // answered during the whole test.
                Reflect.Get<ComboBox>(control, "ColumnaExcelComboBoxEdit").SelectedIndex = -1;
                Assert.Null(control.columnaEstado);
                Assert.Empty(answerer.Texts);
            }
        }

        [Fact]
        public void ResolvingADuplicateKeepsTheChosenPlace()
        {
            Search();
            CLS_BackgroundResponseInfo finished = events.Last();
            // The form gets the results and duplicates table of the search just run and reports
            // through the same callback, so its closing shows up in events.
            using (ResolveConflictsForm form = new ResolveConflictsForm() { ListSearchResultInfo = marking.PDFSearchResults, DataTableDuplicates = finished.TableValue, MarkingPDFBAL = marking, CallBack = marking.CallBack })
            {
                form.Show();
                Application.DoEvents();
                DataGridView occurrences = Reflect.Get<DataGridView>(form, "OccurrencesGrid");
                // Row 1 is the second occurrence, the deposit whose balance is 13,101.00.
                occurrences.CurrentCell = occurrences.Rows[1].Cells[0];
                Reflect.Get<Button>(form, "ChooseSimpleButton").PerformClick();
            }
            // Single shows that only one result with Id 2 remains, now valid and holding the
            // chosen line.
            CLS_PDFSearchResultInfo kept = marking.PDFSearchResults.Single(r => r.Id == 2);
            Assert.True(kept.ItIsValid);
            Assert.Contains("13,101.00", kept.LineText);
            Assert.Equal("CLOSEFORMRESOLVE", events.Last().StepCustom);
        }

        [Fact]
        public void MarkPdfWritesTheMarksAndOnlyTheMarkedPages()
        {
            Search();
            // This keeps the first listed occurrence of row 2 before marking.
            marking.ResolveDuplicate(2, marking.PDFSearchResults.First(r => r.Id == 2));
            // There is one mark per work-paper row: BAN plus its No, placed to the right of the
            // matched line.
            List<CLS_MarkingConfiguration_Info> marks = workPaper.Rows.Cast<DataRow>().Select(r => new CLS_MarkingConfiguration_Info() { Id = (int)r["No"], Text = "BAN" + r["No"], Mark = new CLS_Mark() { Position = CLS_PDFUtility.Posicion.Derecha, isRow = true } }).ToList();
            string all = Path.Combine(folder, "todas"), only = Path.Combine(folder, "marcas");
            Directory.CreateDirectory(all);
            Directory.CreateDirectory(only);
            // With both flags false, 111_Marcado.pdf keeps both pages of its source.
            marking.MarkPDF(all, marking.dtFiles, marks, false, false);
            Assert.Equal("FINISHED", events.Last().StepCustom);
            using (PdfDocument document = PdfDocument.Open(Path.Combine(all, "111_Marcado.pdf")))
            {
                Assert.Equal(2, document.NumberOfPages);
                var words = document.GetPage(1).GetWords().ToList();
                var balance = words.Single(w => w.Text == "8,500.00");
                var mark = words.Single(w => w.Text == "BAN1");
                // Right placement puts BAN1 on the baseline of the 8,500.00 balance, within one
                // point, and past its right edge.
                Assert.True(Math.Abs(mark.BoundingBox.Bottom - balance.BoundingBox.Bottom) < 1);
                Assert.True(mark.BoundingBox.Left > balance.BoundingBox.Right);
            }
            // The 222 source has three pages, with its only movement on the third. With both flags
            // true the output has two pages and the mark on page 2; with the last flag false it
            // has one page. Each call writes over the previous file.
            marking.MarkPDF(only, marking.dtFiles, marks, true, true);
            using (PdfDocument document = PdfDocument.Open(Path.Combine(only, "222_Marcado.pdf")))
            {
                Assert.Equal(2, document.NumberOfPages);
                Assert.Contains("BAN4", document.GetPage(2).Text);
            }
            marking.MarkPDF(only, marking.dtFiles, marks, true, false);
            using (PdfDocument document = PdfDocument.Open(Path.Combine(only, "222_Marcado.pdf")))
                Assert.Equal(1, document.NumberOfPages);
        }
    }
}
