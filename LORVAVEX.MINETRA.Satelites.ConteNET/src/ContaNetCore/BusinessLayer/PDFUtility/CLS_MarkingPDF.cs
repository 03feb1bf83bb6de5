/*
 * Matches the rows of a worksheet against the words of bank-statement PDFs and writes copies of
 * those PDFs with text drawn next to each match. The usual order is: ConvertData adds the No and
 * state columns, GetEstadosCuentaExcel builds dtFiles with one PDF and one template per account,
 * and Find reads each PDF through CLS_PDFProcess.ReadLines and fills PDFSearchResults.
 * ResolveDuplicate then settles the movements found more than once, and MarkPDF turns the valid
 * results into drawings for CLS_PDFProcess.WriteMarks. TemplatesPDFInfo and dtFiles must be set
 * before Find. Progress and errors go out through CallBack as events keyed by StepCustom.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.ProcessLayer;
using LORVAVEX.PROCNASA.BackgroundTask;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.PDFUtility
{
    /// <summary>
    /// Busca los movimientos de un papel de trabajo en los estados de cuenta PDF de sus cuentas y
    /// escribe copias de esos PDF con la marca de cada movimiento encontrado.
    /// </summary>
    public class CLS_MarkingPDF
    {
        /// <summary>
        /// The marking configurations live in an XML file next to the running assembly, apart from
        /// the templates file.
        /// </summary>
        public static string FileNameMarkingConfigurations = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MarkingConfigurations.xml");

        /// <summary>
        /// Used by GetEstadosCuentaExcel for its default template and by Template for lookups. When
        /// it is null, Template returns an empty template, and Search then finds nothing.
        /// </summary>
        public CLS_PDFUtility.TemplatesPDFInfo TemplatesPDFInfo { get; set; }
        /// <summary>
        /// Optional. When it is null, every FireEvent call is skipped through ?., and the work
        /// still runs.
        /// </summary>
        public CLS_BackgroundCallBack CallBack { get; set; }
        public CLS_MarkingConfigurationsInfo MarkingConfigurationsInfo { get; set; }
        /// <summary>Una fila por cuenta: NumeroCuenta, FilePath y Template.</summary>
        public DataTable dtFiles { get; set; }
        /// <summary>
        /// Replaced by each Find, trimmed by ResolveDuplicate and read by MarkPDF, so choices made
        /// on duplicates are lost when Find runs again.
        /// </summary>
        public List<CLS_PDFSearchResultInfo> PDFSearchResults { get; set; }
        public string keyFieldName { get; set; }
        public string IdentifierColumnName { get; set; }
        public string AccountNumberColumnName { get; set; }

        public void CreateTableFilesExcel()
        {
            // The column order is fixed, because GetEstadosCuentaExcel reads the previous FilePath
            // and Template by ItemArray positions 1 and 2.
            dtFiles = new DataTable("Files");
            dtFiles.Columns.Add("NumeroCuenta", typeof(string));
            dtFiles.Columns.Add("FilePath", typeof(string));
            dtFiles.Columns.Add("Template", typeof(string));
        }

        /// <summary>Las configuraciones de marca guardadas: Id y Name.</summary>
        public DataTable LoadMarkingConfig()
        {
            // LoadConfig returns an empty configuration when the file does not exist, so the
            // returned table can have no rows.
            MarkingConfigurationsInfo = CLS_PDFUtility.LoadConfig<CLS_MarkingConfigurationsInfo>(FileNameMarkingConfigurations);
            DataTable table = new DataTable("MarkingConfigurations");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            foreach (CLS_MarkingConfiguration_Info configuration in MarkingConfigurationsInfo.Configurations)
                table.Rows.Add(configuration.Id, configuration.Name);
            return table;
        }

        public void SaveMarkingConfig()
        {
            // The XML file is rewritten in full from the current MarkingConfigurationsInfo, so
            // that property must already be loaded or set.
            CLS_PDFUtility.SaveConfig(FileNameMarkingConfigurations, MarkingConfigurationsInfo);
        }

        public List<string> LoadTemplates()
        {
            // Only the names are returned; the TemplatesPDFInfo property is left unchanged, and
            // the caller must set it separately.
            CLS_PDFUtility.TemplatesPDFInfo templates = CLS_PDFUtility.LoadConfig<CLS_PDFUtility.TemplatesPDFInfo>(CLS_PDFUtility.FileNameConfigTemplateExcel);
            return templates.Templates.Select(t => t.TemplateName).ToList();
        }

        /// <summary>El papel de trabajo con No, Seleccion, OrdenDeBusqueda, MarcaEnPDF y Encontrado.</summary>
        public DataTable ConvertData(DataTable table)
        {
            DataTable converted = new DataTable(table.TableName);
            // No is added first and numbered from 1. Find and its MARKROW event rely on it to
            // identify a row.
            converted.Columns.Add("No", typeof(int));
            foreach (DataColumn column in table.Columns)
                converted.Columns.Add(column.ColumnName, column.DataType == typeof(object) ? typeof(string) : column.DataType);
            converted.Columns.Add("Seleccion", typeof(bool));
            converted.Columns.Add("OrdenDeBusqueda", typeof(string));
            converted.Columns.Add("MarcaEnPDF", typeof(string));
            converted.Columns.Add("Encontrado", typeof(bool));
            int number = 1;
            foreach (DataRow row in table.Rows)
            {
                DataRow newRow = converted.NewRow();
                newRow["No"] = number;
                foreach (DataColumn column in table.Columns)
                    newRow[column.ColumnName] = row[column] == DBNull.Value || row[column] == null ? (object)DBNull.Value : (column.DataType == typeof(object) ? Convert.ToString(row[column]) : row[column]);
                newRow["Seleccion"] = false;
                // The search order starts as the row number in text form, so the first row gets
                // "1".
                newRow["OrdenDeBusqueda"] = number.ToString();
                newRow["MarcaEnPDF"] = string.Empty;
                newRow["Encontrado"] = false;
                converted.Rows.Add(newRow);
                number++;
            }
            // AcceptChanges marks every built row as unchanged, so later edits from the grid are
            // the only pending changes.
            converted.AcceptChanges();
            return converted;
        }

        /// <summary>Una fila de dtFiles por cada cuenta del papel de trabajo; conserva los PDF ya asignados.</summary>
        public void GetEstadosCuentaExcel(DataTable table, string accountColumn)
        {
            if (dtFiles == null)
                CreateTableFilesExcel();
            // ToDictionary throws on duplicate keys. The rows are unique by NumeroCuenta because
            // they come from the Distinct list below.
            Dictionary<string, object[]> previous = dtFiles.Rows.Cast<DataRow>().ToDictionary(r => r["NumeroCuenta"].ToString(), r => r.ItemArray);
            // A new account gets the first template's name, or an empty string when there are no
            // templates.
            string defaultTemplate = (TemplatesPDFInfo?.Templates.FirstOrDefault())?.TemplateName ?? string.Empty;
            // The rows are cleared and rebuilt, so accounts no longer in the worksheet disappear.
            // Accounts that remain keep their earlier PDF and template.
            dtFiles.Rows.Clear();
            // Account values are trimmed, blanks are skipped and repeats are collapsed, so " 123 "
            // and "123" give a single row. The comparison is case-sensitive.
            foreach (string account in table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[accountColumn]).Trim()).Where(a => a.Length > 0).Distinct())
            {
                object[] old;
                previous.TryGetValue(account, out old);
                // Positions 1 and 2 are FilePath and Template in the column order set by
                // CreateTableFilesExcel.
                dtFiles.Rows.Add(account, old?[1] ?? string.Empty, old?[2] ?? defaultTemplate);
            }
        }

        /// <summary>
        /// Busca cada movimiento seleccionado (su importe y, si se eligió, su fecha) en el PDF de su
        /// cuenta. Avisa MARKROW por movimiento y FINISHEDSEARCH con los encontrados más de una vez.
        /// </summary>
        public void Find(DataTable selectedRows, string accountColumn)
        {
            try
            {
                PDFSearchResults = new List<CLS_PDFSearchResultInfo>();
                DataTable duplicates = new DataTable("Duplicados");
                duplicates.Columns.Add("No", typeof(int));
                duplicates.Columns.Add("Cuenta", typeof(string));
                duplicates.Columns.Add("Renglon", typeof(string));
                duplicates.Columns.Add("Coincidencias", typeof(int));
                // Each PDF is parsed once per Find call, even when many rows share an account.
                Dictionary<string, List<CLS_PDFLine>> cache = new Dictionary<string, List<CLS_PDFLine>>();
                int found = 0;
                foreach (DataRow row in selectedRows.Rows)
                {
                    int id = Convert.ToInt32(row["No"]);
                    string account = Convert.ToString(row[accountColumn]).Trim();
                    // The account must equal NumeroCuenta exactly after trimming. With no matching
                    // file row, the movement simply gets zero hits.
                    DataRow file = dtFiles.Rows.Cast<DataRow>().FirstOrDefault(r => r["NumeroCuenta"].ToString() == account);
                    List<CLS_PDFSearchResultInfo> hits = new List<CLS_PDFSearchResultInfo>();
                    // A missing file gives no hits instead of an exception, and the row is still
                    // reported as not found.
                    if (file != null && File.Exists(file["FilePath"].ToString()))
                    {
                        string path = file["FilePath"].ToString();
                        if (!cache.ContainsKey(path))
                            cache[path] = CLS_PDFProcess.ReadLines(path);
                        hits = Search(cache[path], row, Template(file["Template"].ToString()));
                        // A result is valid only when it is the movement's single hit. With two or
                        // more hits, all stay invalid until ResolveDuplicate picks one, and
                        // MarkPDF ignores invalid results.
                        hits.ForEach(h => { h.Id = id; h.Account = account; h.FilePath = path; h.ItIsValid = hits.Count == 1; });
                    }
                    PDFSearchResults.AddRange(hits);
                    if (hits.Count > 0) found++;
                    if (hits.Count > 1)
                        duplicates.Rows.Add(id, account, hits[0].LineText, hits.Count);
                    // IntValue is the zero-based grid row, taken from the one-based No, so No 5 is
                    // reported as row 4.
                    CallBack?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MARKROW", IntValue = id - 1, BoolValue = hits.Count > 0 });
                }
                // For example, four selected rows with three found, one of them twice, give
                // "Movimientos encontrados: 3 de 4. Repetidos: 1.".
                CallBack?.FireEvent(new CLS_BackgroundResponseInfo()
                {
                    StepCustom = "FINISHEDSEARCH",
                    TableValue = duplicates,
                    MssgGral = string.Format("Movimientos encontrados: {0} de {1}. Repetidos: {2}.", found, selectedRows.Rows.Count, duplicates.Rows.Count)
                });
            }
            catch (Exception ex)
            {
                // Any exception stops the loop. PDFSearchResults keeps what was added before the
                // failure, and the ERROR event carries the message.
                CallBack?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "Find: " + ex.Message });
            }
        }

        CLS_PDFUtility.TemplatePDFInfo Template(string name)
        {
            // The lookup falls back from the named template to the first template, then to an
            // empty one. The empty one has no fields, so Search returns no hits.
            return TemplatesPDFInfo?.Templates.FirstOrDefault(t => t.TemplateName == name) ?? TemplatesPDFInfo?.Templates.FirstOrDefault() ?? new CLS_PDFUtility.TemplatePDFInfo();
        }

        /// <summary>Los renglones que tienen el importe del movimiento y, con campo de fecha, también su fecha.</summary>
        static List<CLS_PDFSearchResultInfo> Search(List<CLS_PDFLine> lines, DataRow row, CLS_PDFUtility.TemplatePDFInfo template)
        {
            List<CLS_PDFSearchResultInfo> hits = new List<CLS_PDFSearchResultInfo>();
            // Only a selected field whose name is also a worksheet column can be used, and the
            // first Numero one is taken as the amount.
            CLS_PDFUtility.Field amountField = template.Fields.FirstOrDefault(f => f.Type == CLS_PDFUtility.FieldType.Numero && f.Selected && row.Table.Columns.Contains(f.Name));
            CLS_PDFUtility.Field dateField = template.Fields.FirstOrDefault(f => f.Type == CLS_PDFUtility.FieldType.Fecha && f.Selected && row.Table.Columns.Contains(f.Name));
            decimal amount;
            // "$" and thousands commas are removed before parsing with invariant culture, so
            // "$1,234.50" gives 1234.50. An amount that cannot be parsed ends the search with no
            // hits.
            if (amountField == null || !decimal.TryParse(Convert.ToString(row[amountField.Name]).Replace("$", "").Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
                return hits;
            // Two spellings are tried, because statements may or may not use thousands separators.
            // 1234.5 becomes "1,234.50" with the default format and "1234.50" plain. Math.Abs
            // makes a charge and a credit of the same size match the same text.
            string[] amountTexts = { Math.Abs(amount).ToString(string.IsNullOrEmpty(amountField.Format) ? "#,##0.00" : amountField.Format, CultureInfo.InvariantCulture), Math.Abs(amount).ToString("0.00", CultureInfo.InvariantCulture) };
            string dateText = null;
            DateTime date;
            // The cell is read with Mexican Spanish culture, so day comes first, and it is
            // rewritten with the field's format so it can be compared word for word with the PDF
            // text.
            if (dateField != null && DateTime.TryParse(Convert.ToString(row[dateField.Name]), CultureInfo.GetCultureInfo("es-MX"), DateTimeStyles.None, out date))
                dateText = date.ToString(string.IsNullOrEmpty(dateField.Format) ? "dd/MM/yyyy" : dateField.Format, CultureInfo.InvariantCulture);
            foreach (CLS_PDFLine line in lines)
            {
                // With a date, a line must contain a word exactly equal to dateText, so the amount
                // alone is not enough.
                if (dateText != null && !line.Words.Any(w => w.Text == dateText))
                    continue;
                // Leading "$" and "-" are trimmed from the PDF word, so "-$1,234.50" is compared
                // as "1,234.50". Only the first matching word of a line counts, so each line gives
                // at most one hit.
                CLS_PDFWord word = line.Words.FirstOrDefault(w => amountTexts.Contains(w.Text.TrimStart('$', '-')));
                if (word != null)
                    hits.Add(new CLS_PDFSearchResultInfo() { Page = line.Page, Left = word.Left, Bottom = word.Bottom, Right = word.Right, Top = word.Top, LineLeft = line.Left, LineRight = line.Right, LineText = line.Text });
            }
            return hits;
        }

        /// <summary>Deja, de un movimiento encontrado varias veces, solo el lugar elegido.</summary>
        public void ResolveDuplicate(int id, CLS_PDFSearchResultInfo chosen)
        {
            // The other places found for this movement are dropped. Matching uses references, so
            // chosen must be an instance taken from PDFSearchResults; otherwise every result for
            // the id is removed.
            PDFSearchResults.RemoveAll(r => r.Id == id && r != chosen);
            chosen.ItIsValid = true;
        }

        /// <summary>
        /// Escribe en folder una copia de cada PDF con la marca de cada movimiento encontrado; con
        /// onlyMarks solo las páginas marcadas, y la primera si firstPage. Avisa FINISHED al terminar.
        /// </summary>
        public void MarkPDF(string folder, DataTable files, List<CLS_MarkingConfiguration_Info> marks, bool onlyMarks, bool firstPage)
        {
            try
            {
                int written = 0;
                foreach (DataRow file in files.Rows)
                {
                    string path = file["FilePath"].ToString();
                    // Only valid results of this PDF are marked, so a movement with unresolved
                    // duplicates is left off.
                    List<CLS_PDFSearchResultInfo> results = (PDFSearchResults ?? new List<CLS_PDFSearchResultInfo>()).FindAll(r => r.FilePath == path && r.ItIsValid);
                    // Skipped files are not counted in the FINISHED message.
                    if (string.IsNullOrEmpty(path) || results.Count == 0)
                        continue;
                    List<CLS_PDFDrawing> drawings = new List<CLS_PDFDrawing>();
                    foreach (CLS_PDFSearchResultInfo result in results)
                    {
                        // Marks are matched to results by Id, which is the movement's No. A result
                        // with no mark, or a mark with empty text, draws nothing, but the file is
                        // still copied.
                        CLS_MarkingConfiguration_Info mark = marks?.Find(m => m.Id == result.Id);
                        if (mark != null && !string.IsNullOrEmpty(mark.Text))
                            drawings.Add(Drawing(result, mark));
                    }
                    // A null set tells WriteMarks to copy every page.
                    HashSet<int> pages = null;
                    if (onlyMarks)
                    {
                        pages = new HashSet<int>(drawings.Select(d => d.Page));
                        // For example, drawings on pages 3 and 5 with firstPage set keep pages 1,
                        // 3 and 5.
                        if (firstPage) pages.Add(1);
                    }
                    // The copy is named after the source with "_Marcado" added, and it is written
                    // to the chosen folder.
                    string target = Path.Combine(folder, Path.GetFileNameWithoutExtension(path) + "_Marcado.pdf");
                    CLS_PDFProcess.WriteMarks(path, target, drawings, pages);
                    written++;
                }
                CallBack?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", MssgGral = string.Format("Se generaron {0} archivos PDF marcados en {1}", written, folder) });
            }
            catch (Exception ex)
            {
                CallBack?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "MarkPDF: " + ex.Message });
            }
        }

        static CLS_PDFDrawing Drawing(CLS_PDFSearchResultInfo result, CLS_MarkingConfiguration_Info mark)
        {
            // A null Mark falls back to the CLS_Mark defaults: the first position, font size 10,
            // red text.
            CLS_Mark style = mark.Mark ?? new CLS_Mark();
            // With isRow the mark is placed against the whole line's extent instead of the matched
            // word's box.
            double left = style.isRow ? result.LineLeft : result.Left, right = style.isRow ? result.LineRight : result.Right;
            // The text width is estimated at 0.6 of the font size per character, so "A12" at size
            // 10 is taken as 18 points wide.
            double size = style.FontSize > 0 ? style.FontSize : 10, width = mark.Text.Length * size * 0.6;
            // The default case, Derecha, puts the text one font size to the right of the box, on
            // the same bottom line. Y is in bottom-up PDF points, as read by PdfPig.
            double x = right + size, y = result.Bottom;
            switch (style.Position)
            {
                // With left 50, width 18 and size 10, x becomes 22. The Math.Max below stops the
                // text at 2 points when this would fall off the page.
                case CLS_PDFUtility.Posicion.Izquierda: x = left - width - size; break;
                case CLS_PDFUtility.Posicion.Arriba: x = left; y = result.Top + 2; break;
                case CLS_PDFUtility.Posicion.Abajo: x = left; y = result.Bottom - size - 2; break;
                case CLS_PDFUtility.Posicion.Seleccionar_Página: x = result.LineRight + size; break;
            }
            return new CLS_PDFDrawing()
            {
                Page = result.Page, Text = mark.Text, X = Math.Max(2, x), Y = y,
                FontName = style.FontName, FontSize = size, Bold = style.Bold, Italic = style.Italic, Underline = style.Underline, Strikeout = style.Strikeout,
                TextColor = style.TextColor, HighlightColor = style.HighlightColor, BackgroundColor = style.BackgroundColor,
                RowUnderlineColor = mark.Row?.UnderlineColor ?? 0,
                LineLeft = result.LineLeft, LineRight = result.LineRight, LineBottom = result.Bottom, LineTop = result.Top
            };
        }
    }
}
