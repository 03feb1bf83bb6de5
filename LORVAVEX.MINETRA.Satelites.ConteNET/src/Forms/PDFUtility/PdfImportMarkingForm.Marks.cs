/*
 * Marks PDFs from a spreadsheet of movements. LoadDataDocument reads the workbook's first sheet
 * into dtReport. SaveConfigMarks turns the selected rows and the current design
 * (MarkingConfigurationInfo) into ListMarkingConfigurationInfo entries keyed by each row's No, and
 * ChangeColumnsValue renumbers search orders after an edit. The apply handler then hands that list
 * to MarkingPDFBAL.MarkPDF on a separate thread. The procedures send grid and wait-message updates
 * through Callback.FireEvent steps named by StepCustom instead of touching controls directly. The
 * bEnableEvents flag guards the handlers so that only one run holds the form at a time.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPrinting;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.ProcessLayer;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.BusinessLayer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    public partial class PdfImportMarkingForm : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
	{
		#region Events and Functions
		/// <summary>
		/// Starts marking only when no other run holds the bEnableEvents guard and the search has
		/// produced results. The empty-results check comes before the guard is taken, so that early
		/// return leaves events enabled. After the thread is handed to Callback.RunMethod the guard
		/// stays false; only cancelling the dialog or an exception turns it back on here.
		/// </summary>
		private void ApplyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				if (this.bEnableEvents == true)
				{
					if (MarkingPDFBAL.PDFSearchResults == null || !(MarkingPDFBAL.PDFSearchResults.Count > 0))
					{
						MessageBox.Show("No se encontrarón movimientos en los PDF", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					this.bEnableEvents = false;

					// The save dialog serves as a folder picker. With name validation and the
					// file-exists check off, the user may keep the placeholder name, and only the
					// directory part of the chosen path is used as the output folder.
					SaveFileDialog dialog = new SaveFileDialog();
					dialog.Title = "Guardar Archivo PDF";
					dialog.ValidateNames = false;
					dialog.CheckFileExists = false;
					dialog.CheckPathExists = true;
					dialog.FileName = "Seleccionar carpeta";

					if (dialog.ShowDialog() == DialogResult.OK)
					{
						bEnableEvents = false;

						this.startTime = DateTime.Now;
						// Checkbox values are read here on the UI thread and passed into the
						// lambda as locals, because MarkPDF runs on a worker thread and WinForms
						// controls should not be read from another thread.
						bool SaveFirstPage = SaveFirstPageCheckEdit.Checked;
						bool SaveOnlyMarks = OnlyPDFMarksCheckEdit.Checked;
						string folderPath = System.IO.Path.GetDirectoryName(dialog.FileName);

						this.ProcessMarked = true;
						// MarkPDF receives the output folder, the file table held by
						// MarkingPDFBAL, the per-row mark list built by SaveConfigMarks, and the
						// two options.
						Callback.RunMethod(new System.Threading.Thread(() => MarkingPDFBAL.MarkPDF(folderPath, MarkingPDFBAL.dtFiles, this.ListMarkingConfigurationInfo, SaveOnlyMarks, SaveFirstPage)));
					}
					else
					{
						bEnableEvents = true;
					}
				}
			}
			catch (Exception ex)
			{
				bEnableEvents = true;
				MessageBox.Show("ApplyBarButtonItem_ItemClick: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Exports the grid as displayed, not dtReport itself, and only when dtReport has rows; the
		/// dialog filter offers only .xlsx, which ExportToExcel sends to its xlsx branch.
		/// </summary>
		private void ExcelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// While a marking or search run holds the guard, the click does nothing and the guard
			// stays with that run.
			if (this.bEnableEvents == false)
				return;
			try
			{
				if (this.bEnableEvents == true)
				{
					bEnableEvents = false;
					this.Cursor = Cursors.WaitCursor;
					if (this.dtReport != null && this.dtReport.Rows.Count > 0)
					{
						using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog())
						{
							saveFileDialog.Filter = "Excel (2010) (.xlsx)|*.xlsx";
							if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
								ExportToExcel(saveFileDialog.FileName, MovementsGridView, MovementsGridControl, false);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// Runs on every path once the guard was taken, including when there is nothing to
				// export, so the form is never left with events disabled or a wait cursor.
				bEnableEvents = true;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// A null EditValue converts to 0. List.Find returns null when no configuration has the Id,
		/// so the current design is cleared; when the configuration list is null or empty, the
		/// previous design is kept.
		/// </summary>
		private void MarkSearchLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
				int id = Convert.ToInt32(this.MarkSearchLookUpEdit.EditValue);
				if (MarkingPDFBAL.MarkingConfigurationsInfo != null && MarkingPDFBAL.MarkingConfigurationsInfo.Configurations.Count > 0)
					this.MarkingConfigurationInfo = MarkingPDFBAL.MarkingConfigurationsInfo.Configurations.Find(x => x.Id == id);
			}
			catch (Exception ex)
			{
				MessageBox.Show("MarkSearchLookupEdit_EditValueChanged: " + ex.Message);
			}
		}

		/// <summary>
		/// The first-page option applies only together with the marks-only option, so it is enabled
		/// just while that box is checked. Disabling it does not clear its Checked value, which the
		/// apply handler still reads.
		/// </summary>
		private void OnlyPDFMarksCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.OnlyPDFMarksCheckEdit.Checked)
					this.SaveFirstPageCheckEdit.Enabled = true;
				else
					this.SaveFirstPageCheckEdit.Enabled = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show("OnlyPDFMarksCheckEdit_Checked: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Commits grid edits to dtReport, then copies each selected row's edited MarcaEnPDF into
		/// the Text of the mark entry whose Id equals the row's No.
		/// </summary>
		private void SaveChangesGridSimpleButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show("Se han modificado los valores de la tabla" + Environment.NewLine + "¿Desea aplicar los cambios?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					  == DialogResult.Yes)
				{
					// AcceptChanges makes the edited values the new baseline, so the restore
					// button can no longer roll them back. When no row has Seleccion true,
					// CopyToDataTable throws and the catch reports it, with the edits already
					// accepted.
					this.dtReport.AcceptChanges();

					if (this.ListMarkingConfigurationInfo != null && this.ListMarkingConfigurationInfo.Count > 0)
					{
						DataTable assignMarks = this.dtReport.Select("Seleccion = true").CopyToDataTable();
						foreach (DataRow row in assignMarks.Rows)
						{
							var markingInfo = this.ListMarkingConfigurationInfo.Find(x => x.Id == Convert.ToInt32(row["No"]));
							markingInfo.Text = Convert.ToString(row["MarcaEnPDF"]);
						}
					}

					this.SaveChangesGridSimpleButton.Enabled = false;
					this.RestoreChangesSimpleButton.Enabled = false;
					MessageBox.Show("Cambios aplicados", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("SaveChangesGridSimpleButton_Click: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// RejectChanges returns every row of dtReport to its values at the last AcceptChanges or
		/// at load, and removes rows added since. The entries in ListMarkingConfigurationInfo are
		/// not touched, so texts already applied by the save button stay.
		/// </summary>
		private void RestoreChangesSimpleButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show("Se restablecerán los valores de la tabla" + Environment.NewLine + "¿Desea continuar?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				  == DialogResult.Yes)
				{
					this.dtReport.RejectChanges();
					this.SaveChangesGridSimpleButton.Enabled = false;
					this.RestoreChangesSimpleButton.Enabled = false;
					MessageBox.Show("Se ha restablecido la información", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("SaveChangesGridSimpleButton_Click: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ColumnMarkComboBoxEdit_BeforePopup(object sender, EventArgs e)
		{
		}
		#endregion

		#region Procedimientos
		/// <summary>
		/// Prepares the view's print options, which the DevExpress exporters use for layout:
		/// details and groups expanded, footer off, columns best-fitted. It then writes the file by
		/// extension and opens it with the program the shell associates with it.
		/// </summary>
		private void ExportToExcel(string FileName, GridView DataView, GridControl GridC, bool AutoSize)
        {
			FileInfo fi = new FileInfo(FileName);
			string fileext = fi.Extension;
			DataView.OptionsPrint.PrintFooter = false;
			DataView.OptionsPrint.UsePrintStyles = false;
			DataView.OptionsPrint.PrintDetails = true;
			DataView.OptionsPrint.PrintPreview = true;
			DataView.OptionsPrint.AutoWidth = AutoSize;
			DataView.OptionsPrint.ExpandAllDetails = true;
			DataView.OptionsPrint.ExpandAllGroups = true;
			DataView.OptionsBehavior.AutoPopulateColumns = true;
			DataView.BorderStyle = BorderStyles.Flat;
			DataView.BestFitColumns();
			// The constructor sets Text mode, but the next line switches it to Value, so cells are
			// exported as their underlying values rather than as display text.
			XlsxExportOptions _XlsxExportOptions = new XlsxExportOptions(TextExportMode.Text);
			_XlsxExportOptions.ExportMode = XlsxExportMode.SingleFile;
			_XlsxExportOptions.TextExportMode = TextExportMode.Value;
			// The extension is matched case-sensitively. Any extension other than exactly .xls or
			// .xlsx writes nothing, and the existence check below then decides which message
			// follows.
			switch (fileext)
			{
				case ".xls":
					{
						GridC.ExportToXls(FileName);
						break;
					}

				case ".xlsx":
					{
						GridC.ExportToXlsx(FileName, _XlsxExportOptions);
						break;
					}
			}

			if (System.IO.File.Exists(FileName))
			{
				try
				{
					Process.Start(FileName);
				}
				catch
				{
					string msg = "El archivo no se pudo abrir." + Environment.NewLine + Environment.NewLine + "Path: " + FileName;
					MessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				string msg = "El archivo no se pudo guardar." + Environment.NewLine + Environment.NewLine + "Path: " + FileName;
				MessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// This closing message appears on every path, after the open or failure message.
			MessageBox.Show("Exportación Terminada", "Exportación", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Validate if the form is correct
		/// </summary>
		/// <returns>True if pass validation, otherwise false</returns>
		private bool ValidForm()
		{
			try
			{
				// Checks run in order and the first failure throws. The catch turns it into a
				// message and a false result, so only one problem is reported per call.
				if (this.PDFTypeMarkcomboBoxEdit.SelectedIndex < 0)
				{
					throw new Exception("No ha seleccionado el tipo de marca");
				}

				// The field-group mark type also needs a column to order by.
				if (PDFTypeMarkcomboBoxEdit.SelectedIndex == (int)CLS_PDFUtility.PDFTypeMarking.GrupoCampo && (FieldMarkcomboBoxEdit.SelectedIndex < 0))
					throw new Exception("No ha seleccionado la columna a ordenar");

				// Combo indices are compared directly with PDFTypeMarking and Posicion values,
				// which holds only while LoadConfigControls and LoadPositions add the items in
				// enum order.
				if (PositionMarkcomboBoxEdit.SelectedIndex < 0)
				{
					throw new Exception("No ha seleccionado la posición de la marca");
				}

				// Selecting a page is the only position that works without a column to mark.
				if ((this.PositionMarkcomboBoxEdit.SelectedIndex != (int)CLS_PDFUtility.Posicion.Seleccionar_Página) && ColumnMarkComboBoxEdit.SelectedIndex < 0)
					throw new Exception("No ha seleccionado la columna a marcar");

				// Convert.ToString of a null selection gives an empty string, so having no
				// selected item fails the same way as an empty item.
				if (string.IsNullOrEmpty(Convert.ToString(this.ImportComboBoxEdit.SelectedItem)))
				{
					throw new Exception("Debe tener una columna asignada al importe");
				}

				if (string.IsNullOrEmpty(Convert.ToString(this.GroupComboBoxEdit.SelectedItem)))
				{
					throw new Exception("Debe seleccionar una columna para agrupar los movimientos");
				}

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
		}

		/// <summary>
		/// Load data of combobox MarkPosition
		/// </summary>
		private void LoadPositions()
		{
			// Items are added as the raw strings in array order, so SelectedIndex equals the array
			// index that SaveConfigMarks casts to Posicion.
			string[] data = CLS_PDFUtility.Positions;
			DataTable dt_positions = new DataTable();
			dt_positions.Columns.Add("Id", typeof(int));
			dt_positions.Columns.Add("Name", typeof(string));

			for (int x = 0; x < data.Length; x++)
				dt_positions.Rows.Add(x, data[x]);

			this.PositionMarkcomboBoxEdit.Properties.Items.AddRange(data);
		}

		/// <summary>
		/// Load data of combobox of Format (dowload fields position)
		/// </summary> 
		private void LoadFormatFields()
		{
			// Ids run consecutively across both lists. Id 0 is the unformatted entry with an empty
			// Type, date formats follow from 1, and currency formats continue after them; with
			// three date formats, the first currency format gets Id 4.
			this.dtFormats = new DataTable();
			this.dtFormats.Columns.Add("Id", typeof(int));
			this.dtFormats.Columns.Add("Name", typeof(string));
			this.dtFormats.Columns.Add("Type", typeof(string));

			this.dtFormats.Rows.Add(0, "Sin Formato", string.Empty);
			int index = 1;
			foreach (string item in CLS_PDFUtility.FormatosFecha)
			{
				this.dtFormats.Rows.Add(index, item, "FECHA");
				index = index + 1;
			}

			foreach (string item in CLS_PDFUtility.FormatosMoneda)
			{
				this.dtFormats.Rows.Add(index, item, "NUMERO");
				index = index + 1;
			}
		}

		/// <summary>
		/// List all templates of configuration recorded previously
		/// </summary>
		/// <returns>List of Template Name</returns>
		private List<string> LoadTemplates()
		{
			try
			{
				// A missing configuration yields an empty list, while an exception yields null
				// after a warning, so callers see two different empty results.
				CLS_PDFUtility.TemplatesPDFInfo Templates = CLS_PDFUtility.LoadConfig<CLS_PDFUtility.TemplatesPDFInfo>(CLS_PDFUtility.FileNameConfigTemplateExcel);
				List<string> templates_name = new List<string>();
				if (Templates == null)
				{
					Templates = new CLS_PDFUtility.TemplatesPDFInfo();
				}
				else
				{
					foreach (CLS_PDFUtility.TemplatePDFInfo Template in Templates.Templates)
						templates_name.Add(Template.TemplateName);
				}

				return templates_name;
			}
			catch (Exception ex)
			{
				MessageBox.Show("LoadTemplates: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
		}

		/// <summary>
		/// Create the list of fields selected by user to mark in PDF, this list has the Name (Column of excel) and Type(Number or Date)
		/// </summary>
		private void LoadFields()
		{
			try
			{
				// The list is rebuilt on each call with the two fixed fields, both selected and
				// with no format. Their names are the same placeholders SaveConfigMarks looks for
				// in the stored templates.
				this.Fields = new List<CLS_PDFUtility.Field>();
				this.Fields.Add(new CLS_PDFUtility.Field() { Name = "FechaMovimientoBanco", Type = CLS_PDFUtility.FieldType.Fecha, Format = "", Preview = "", Selected = true });
				this.Fields.Add(new CLS_PDFUtility.Field() { Name = "Importe", Type = CLS_PDFUtility.FieldType.Numero, Format = "", Preview = "", Selected = true });
			}
			catch (Exception ex)
			{
				MessageBox.Show("LoadFields: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Load the mark types on the mark type combo box
		/// </summary>
		private void LoadConfigControls()
		{
			this.PDFTypeMarkcomboBoxEdit.Properties.Items.AddRange(CLS_PDFUtility.TypeMarking);
		}

		/// <summary>
		/// Read the excel document and keep its first sheet as the report table
		/// </summary>
		private void LoadDataDocument(string FileName)
		{
			try
			{
				// FINISHCONFIG is fired below whether or not rows were loaded, and any failure is
				// reported through an ERROR step instead.
				Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor, espere un momento", MssgDet = "Abriendo Documento" });
				this.columnAccountNumberSelected = string.Empty;
				FileInfo fileInfo = new FileInfo(FileName);
				DataSet dsExcel = new DataSet();
				// Only ".xls", matched case-sensitively, is read with SpreadsheetGear as formatted
				// text, so its cells arrive as displayed strings; every other extension goes to
				// CLS_Excel.GetExcelDataXLSX.
				if (fileInfo.Extension == ".xls")
				{
					SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(FileName, CultureInfo.CurrentCulture);
					dsExcel = workbook.GetDataSet(SpreadsheetGear.Data.GetDataFlags.FormattedText);
				}
				else
				{
					dsExcel = CLS_Excel.GetExcelDataXLSX(FileName);
				}

				// Only a first sheet with rows replaces dtReport. The column list, the per-row
				// mark list and the current design are reset together with it, so marks from an
				// earlier document never refer to the new rows. An empty or unreadable first sheet
				// leaves all of them as they were.
				if (dsExcel != null && dsExcel.Tables.Count > 0 && dsExcel.Tables[0].Rows.Count > 0)
				{
					Application.DoEvents();
					this.dtReport = dsExcel.Tables[0];
					this.ListExcelColumns = new List<string>();
					this.ListMarkingConfigurationInfo = new List<CLS_MarkingConfiguration_Info>();
					this.MarkingConfigurationInfo = null;
					foreach (DataColumn column in this.dtReport.Columns)
					{
						this.ListExcelColumns.Add(column.ColumnName);
					}

					Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor, espere un momento", MssgDet = "Cargando contenido" });
					Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SETDATASOURCEEXCEL" });
				}

				Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHCONFIG" });
			}
			catch (Exception ex)
			{
				Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "SaveConfigMarks: " + ex.Message });
			}
		}

		/// <summary>
		/// Apply the designed mark to the selected rows and update the templates with the chosen columns
		/// </summary>
		private void SaveConfigMarks(string markText, int positionIndex, int pdfTypeMarkIndex, string importColumn, string dateColumn, string groupColumn, bool OnlyRow)
		{
			try
			{
				Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor, espere un momento", MssgDet = "Guardando Configuración" });
				// Without a designed mark there is nothing to copy to rows, so it reports that and
				// fires FINISHCONFIG as the normal path does.
				if (this.MarkingConfigurationInfo == null)
				{
					MessageBox.Show("No ha diseñado la Marca", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
					Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHCONFIG" });
					return;
				}

				// Templates are reloaded from the configuration file on every call and then
				// rewritten in memory. The Importe placeholder takes the chosen amount column and
				// is always selected, while FechaMovimientoBanco takes the date column or is
				// deselected when none was chosen. The result goes to MarkingPDFBAL; nothing here
				// writes it back to the file.
				this.TempListTemplates = CLS_PDFUtility.LoadConfig<CLS_PDFUtility.TemplatesPDFInfo>(CLS_PDFUtility.FileNameConfigTemplateExcel);
				if (this.TempListTemplates == null)
					this.TempListTemplates = new CLS_PDFUtility.TemplatesPDFInfo();
				foreach (CLS_PDFUtility.TemplatePDFInfo template in this.TempListTemplates.Templates)
				{
					foreach (CLS_PDFUtility.Field field in template.Fields)
					{
						if (field.Name == "Importe")
						{
							field.Name = importColumn;
							field.Selected = true;
						}

						if (field.Name == "FechaMovimientoBanco")
						{
							if (!string.IsNullOrEmpty(dateColumn))
							{
								field.Name = dateColumn;
								field.Selected = true;
							}
							else
								field.Selected = false;
						}
					}
				}

				this.GroupColumnSelected = groupColumn;
				MarkingPDFBAL.TemplatesPDFInfo = this.TempListTemplates;

				// Select with "Seleccion = true" needs a boolean Seleccion column. If no row is
				// selected, CopyToDataTable throws and the catch fires ERROR, so the success
				// FINISHCONFIG is not sent on that path.
				DataTable selectedRows = this.dtReport.Select("Seleccion = true").CopyToDataTable();
				if (selectedRows != null && selectedRows.Rows.Count > 0)
				{
					if (this.ListMarkingConfigurationInfo == null)
						this.ListMarkingConfigurationInfo = new List<CLS_MarkingConfiguration_Info>();

					// The position index is cast straight to Posicion, following the combo order
					// from LoadPositions. The position is stored on the shared design object, so
					// it travels into every clone below.
					this.MarkingConfigurationInfo.Mark.Position = (CLS_PDFUtility.Posicion)positionIndex;
					CLS_PDFUtility.PDFTypeMarking typeMarking = (CLS_PDFUtility.PDFTypeMarking)pdfTypeMarkIndex;

					foreach (DataRow row in selectedRows.Rows)
					{
						// No is the 1-based row number, which is why No - 1 is sent as the grid
						// row index.
						int id = Convert.ToInt32(row["No"]);
						string searchOrder = Convert.ToString(row["OrdenDeBusqueda"]);
						// The mark is the typed prefix followed by the row's search order: prefix
						// "BAN" and order "12" give "BAN12".
						string markValue = "";
						if (typeMarking == CLS_PDFUtility.PDFTypeMarking.Automatico)
							markValue = markText + searchOrder;
						else
							markValue = markText + searchOrder;

						// The grid shows a mark only for rows that have a search order. A blank
						// order sends an empty string, while the stored entry still gets the
						// prefix alone as its Text.
						string markPDFValue = "";
						if (!string.IsNullOrWhiteSpace(searchOrder))
							markPDFValue = markValue;

						Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SETMARKPDFVALUE", IntValue = Convert.ToInt32(row["No"]) - 1, StrValue = markPDFValue });

						// Entries are keyed by the row's No. Every entry with that Id is
						// overwritten with the new text, prefix, row and a mark clone, so
						// re-applying a design replaces earlier marks instead of adding
						// duplicates.
						List<CLS_MarkingConfiguration_Info> existingMarks = this.ListMarkingConfigurationInfo.FindAll(x => x.Id == id);
						if (existingMarks.Count > 0)
						{
							foreach (CLS_MarkingConfiguration_Info existingMark in existingMarks)
							{
								// isRow is set on the mark object of the current design, and each
								// entry gets its own copy, so a later design change leaves the
								// rows marked before as they were.
								this.MarkingConfigurationInfo.Mark.isRow = OnlyRow;
								existingMark.Text = markValue;
								existingMark.Prefix = markText;
								existingMark.Mark = this.MarkingConfigurationInfo.Mark.Clone();
								existingMark.Row = this.MarkingConfigurationInfo.Row;
							}
						}
						else
						{
							this.MarkingConfigurationInfo.Mark.isRow = OnlyRow;
							CLS_MarkingConfiguration_Info newMark = new CLS_MarkingConfiguration_Info() { Id = id, Text = markValue, Prefix = markText, Row = this.MarkingConfigurationInfo.Row, Mark = this.MarkingConfigurationInfo.Mark.Clone() };
							this.ListMarkingConfigurationInfo.Add(newMark);
						}
					}

					Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHCONFIG", StrValue = "Aplicado correctamente" + Environment.NewLine + "Clic en Buscar Movimientos para iniciar busqueda en los archivos PDF " });
				}
			}
			catch (Exception ex)
			{
				Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "SaveConfigMarks: " + ex.Message });
			}
		}

		/// <summary>
		/// Renumber the search order of the edited row and of the following rows
		/// </summary>
		private void ChangeColumnsValue(int idSelected, string column, string valuePushed, string typeOrder, string typeMark)
		{
			try
			{
				// Only edits to the search-order column trigger renumbering; other columns are
				// ignored. idSelected is the zero-based index of the edited row and is compared
				// with No - 1 of each selected row.
				if (column == "OrdenDeBusqueda")
				{
					Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor, espere un momento", MssgDet = "Actualizando tabla" });
					DataTable selectedRows = this.dtReport.Select("Seleccion = true").CopyToDataTable();
					string markValue;

					// In Consecutivo mode the edited row takes the pushed value, and each later
					// selected row with an order gets its own order plus one. Rows without an
					// order and rows above the edited one are left alone. For rows at indices 2, 3
					// and 4 with orders 1, 2 and 3, pushing 5 on index 2 gives 5, 3 and 4.
					if (typeOrder == "Consecutivo")
					{
						foreach (DataRow row in selectedRows.Rows)
						{
							// isNextRow is sent as BoolValue: false for the edited row and true
							// for each following row. It is reset for every row.
							bool isNextRow = false;
							markValue = Convert.ToString(row["MarcaEnPDF"]);

							if (Convert.ToInt32(row["No"]) - 1 == idSelected && !string.IsNullOrEmpty(Convert.ToString(row["OrdenDeBusqueda"])))
							{
								markValue = Convert.ToString(row["MarcaEnPDF"]);
								// The mark text is rebuilt only for the search-order mark type;
								// otherwise the existing MarcaEnPDF is sent unchanged and only the
								// order moves, in DecimalValue.
								if (typeMark == "Orden de Búsqueda")
								{
									int orderLength = Convert.ToString(row["OrdenDeBusqueda"]).Length;
									// The mark is the prefix followed by the search order, so the
									// prefix is the mark minus as many trailing characters as the
									// order has. For example, mark "BAN12" with order "12" gives
									// prefix "BAN", and pushing 7 makes it "BAN7". An empty mark
									// gives an empty prefix.
									string prefix = markValue.Substring(0, markValue.Length > 0 ? markValue.Length - orderLength : 0);
									markValue = prefix + valuePushed;
								}

								// A pushed value that is not an integer makes Convert.ToInt32
								// throw, and the catch reports it through the ERROR step.
								Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATENEXTROWS", IntValue = Convert.ToInt32(row["No"]) - 1, StrValue = markValue, BoolValue = isNextRow, DecimalValue = Convert.ToInt32(valuePushed) });
							}

							if (Convert.ToInt32(row["No"]) - 1 > idSelected && !string.IsNullOrEmpty(Convert.ToString(row["OrdenDeBusqueda"])))
							{
								int nextOrder = Convert.ToInt32(Convert.ToString(row["OrdenDeBusqueda"])) + 1;
								markValue = Convert.ToString(row["MarcaEnPDF"]);
								isNextRow = true;
								if (typeMark == "Orden de Búsqueda")
								{
									int orderLength = Convert.ToString(row["OrdenDeBusqueda"]).Length;
									string prefix = markValue.Substring(0, markValue.Length > 0 ? markValue.Length - orderLength : 0);
									markValue = prefix + Convert.ToString(nextOrder);
								}

								Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATENEXTROWS", IntValue = Convert.ToInt32(row["No"]) - 1, StrValue = markValue, BoolValue = isNextRow, DecimalValue = nextOrder });
							}
						}
					}
					else
					{
						// In any other mode, renumbering is limited to rows that share the edited
						// row's account value. columnAccountNumberSelected must name a column of
						// dtReport, but LoadDataDocument clears it to empty. idSelected indexes
						// dtReport directly here.
						string accountSelected = Convert.ToString(this.dtReport.Rows[idSelected][this.columnAccountNumberSelected]);
						foreach (DataRow row in selectedRows.Rows)
						{
							markValue = Convert.ToString(row["MarcaEnPDF"]);
							bool isNextRow = false;

							if (Convert.ToInt32(row["No"]) - 1 == idSelected && !string.IsNullOrEmpty(Convert.ToString(row["OrdenDeBusqueda"])) && Convert.ToString(row[this.columnAccountNumberSelected]) == accountSelected)
							{
								markValue = Convert.ToString(row["MarcaEnPDF"]);
								if (typeMark == "Orden de Búsqueda")
								{
									int orderLength = Convert.ToString(row["OrdenDeBusqueda"]).Length;
									string prefix = markValue.Substring(0, markValue.Length > 0 ? markValue.Length - orderLength : 0);
									markValue = prefix + valuePushed;
								}

								Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATENEXTROWS", IntValue = Convert.ToInt32(row["No"]) - 1, StrValue = markValue, BoolValue = isNextRow, DecimalValue = Convert.ToInt32(valuePushed) });
							}

							if (Convert.ToInt32(row["No"]) - 1 > idSelected && Convert.ToString(row[this.columnAccountNumberSelected]) == accountSelected && !string.IsNullOrEmpty(Convert.ToString(row["OrdenDeBusqueda"])))
							{
								int nextOrder = Convert.ToInt32(row["OrdenDeBusqueda"]) + 1;
								isNextRow = true;
								if (typeMark == "Orden de Búsqueda")
								{
									int orderLength = Convert.ToString(row["OrdenDeBusqueda"]).Length;
									string prefix = markValue.Substring(0, markValue.Length > 0 ? markValue.Length - orderLength : 0);
									markValue = prefix + Convert.ToString(nextOrder);
								}

								Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "UPDATENEXTROWS", IntValue = Convert.ToInt32(row["No"]) - 1, StrValue = markValue, BoolValue = isNextRow, DecimalValue = nextOrder });
							}
						}
					}

					// SHOWBUTTONS is fired once, after all row updates have been sent.
					Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWBUTTONS" });
				}
			}
			catch (Exception ex)
			{
				Callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "ChangeColumnsValue: " + ex.Message });
			}
		}
		#endregion
	}
}
