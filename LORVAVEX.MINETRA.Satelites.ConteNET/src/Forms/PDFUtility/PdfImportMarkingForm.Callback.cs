/*
 * Drives the grid side of a PDF marking form from messages that a background task sends back.
 * EventCallBackGral reads each message's StepCustom value. Depending on it, the handler shows or
 * hides the loading splash, rebinds MovementsGridView to a new dtReport, writes single dtReport
 * cells by row index, or opens the file-load and conflict-resolution dialogs. The bEnableEvents
 * flag is shared state: branches that end a phase set it true, and MovementsGridView_RowStyle
 * styles rows only while it is true. LoadNumericTotals formats the grid after a new data source is
 * bound. It expects the grid's columns to line up by position with dtReport's columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using DevExpress.XtraEditors;
namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    public partial class PdfImportMarkingForm : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Sets edit, display format and summary options on the grid after dtReport is bound. Grid
        /// column i is paired with dtReport column i and then looked up by that column's name. The
        /// two must therefore be in the same order, and dtReport needs at least as many columns as
        /// the grid. Nothing happens when dtReport is null or has no rows.
        /// </summary>
        private void LoadNumericTotals()
        {
            try
            {
                // Only these three types get currency formatting, so an Int32 column keeps its
                // default display.
                Type[] numerics = { typeof(Double), typeof(Decimal), typeof(float) };
                if ((dtReport != null) && (dtReport.Rows.Count > 0))
                {
                    MovementsGridView.GroupSummary.Clear();
                    for (int i = 0; i < MovementsGridView.Columns.Count; i++)
                    {
                        var column = dtReport.Columns[i];
                        // Every column allows editing, but only OrdenDeBusqueda is writable. The
                        // rest are read-only, so their editors can open but their values can't be
                        // changed.
                        MovementsGridView.Columns[column.ColumnName].OptionsColumn.AllowEdit = true;
                        if (column.ColumnName == "OrdenDeBusqueda")
                        {
                            MovementsGridView.Columns[column.ColumnName].OptionsColumn.ReadOnly = false;
                        }
                        else
                        {
                            MovementsGridView.Columns[column.ColumnName].OptionsColumn.ReadOnly = true;
                        }
                        // The match on DataType is exact. For example, a Decimal value of 1234.5
                        // shows as 1234.50 with the current culture's currency symbol.
                        if (numerics.ToList().FindAll(x => x == column.DataType).Count > 0)
                        {
                            MovementsGridView.Columns[column.ColumnName].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            MovementsGridView.Columns[column.ColumnName].DisplayFormat.FormatString = "{0:C2}";
                        }
                        // The count summary is attached only to the first column. The group
                        // summaries were cleared above, so the column's own summary is checked
                        // to keep a repeated call from adding a second one.
                        if (i == 0)
                        {
                            if (MovementsGridView.GroupSummary.ToList().Find(x => x.FieldName == column.ColumnName) == null)
                            {
                                MovementsGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, column.ColumnName, MovementsGridView.Columns[column.ColumnName]);
                                if (MovementsGridView.Columns[column.ColumnName].Summary.Find(x => x.FieldName == column.ColumnName) == null)
                                    MovementsGridView.Columns[column.ColumnName].Summary.Add(DevExpress.Data.SummaryItemType.Count, column.ColumnName, "{0:N0}");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only reported. Settings already applied to earlier columns stay in
                // place.
                MessageBox.Show("LoadNumericTotals: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Handles progress messages from the background task, choosing the action by StepCustom.
        /// Most branches that end a phase set bEnableEvents back to true and hide the splash. Any
        /// exception does the same and is shown to the user.
        /// </summary>
        private void EventCallBackGral(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                // A message with no Response, or with a StepCustom that matches no case, is
                // ignored.
                if (e.Response != null)
                {
                    switch (e.Response.StepCustom)
                    {
                        case "ERROR":
                            bEnableEvents = true;
                            if (LoadingSplash.Visible) LoadingSplash.Hide();
                            // An empty MssgError ends the phase without any message box.
                            if (!string.IsNullOrWhiteSpace(e.Response.MssgError)) MessageBox.Show(e.Response.MssgError, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case "SHOWSPLASH":
                            // Caption and description are only replaced when text is given, so an
                            // empty field keeps the previous text. This branch doesn't touch
                            // bEnableEvents.
                            if (!string.IsNullOrWhiteSpace(e.Response.MssgGral)) LoadingSplash.SetCaption(e.Response.MssgGral);
                            if (!string.IsNullOrWhiteSpace(e.Response.MssgDet)) LoadingSplash.SetDescription(e.Response.MssgDet);
                            LoadingSplash.Show();
                            LoadingSplash.BringToFront();
                            break;
                        case "SETDATASOURCEEXCEL":
                        {
                            // Clears every column picker and the grid's columns before reloading.
                            // "Solo Fila" is added first, so it stays the first choice in
                            // ColumnMarkComboBoxEdit, ahead of the Excel column names.
                            FieldMarkcomboBoxEdit.Properties.Items.Clear();
                            ImportComboBoxEdit.Properties.Items.Clear();
                            DateComboBoxEdit.Properties.Items.Clear();
                            GroupComboBoxEdit.Properties.Items.Clear();
                            ColumnMarkComboBoxEdit.Properties.Items.Clear();
                            ColumnMarkComboBoxEdit.Properties.Items.Add("Solo Fila");
                            MovementsGridView.Columns.Clear();
                            // dtReport is replaced by the converted table before anything else
                            // reads it.
                            dtReport = MarkingPDFBAL.ConvertData(dtReport);
                            ColumnControl columnControl = new ColumnControl(ListExcelColumns, "");
                            // The picker opens only while no account-number column is known, so a
                            // later Excel load reuses the earlier choice. The loop reshows it
                            // until a non-empty column name comes back; an empty choice shows a
                            // warning and asks again.
                            while (string.IsNullOrEmpty(columnAccountNumberSelected))
                            {
                                DialogResult result = XtraDialog.Show(columnControl, "Seleccionar columna", MessageBoxButtons.OK);
                                if (result == DialogResult.OK)
                                {
                                    if (string.IsNullOrEmpty(columnControl.columnaEstado))
                                    {
                                        MessageBox.Show("No se ha seleccionado una columna para los numeros de cuenta", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    else
                                    {
                                        columnAccountNumberSelected = columnControl.columnaEstado;
                                    }
                                }
                            }
                            // Reached only after the loop, so it always gets a non-empty column
                            // name.
                            MarkingPDFBAL.GetEstadosCuentaExcel(dtReport, columnAccountNumberSelected);
                            FieldMarkcomboBoxEdit.Properties.Items.AddRange(ListExcelColumns);
                            ImportComboBoxEdit.Properties.Items.AddRange(ListExcelColumns);
                            DateComboBoxEdit.Properties.Items.AddRange(ListExcelColumns);
                            GroupComboBoxEdit.Properties.Items.AddRange(ListExcelColumns);
                            ColumnMarkComboBoxEdit.Properties.Items.AddRange(ListExcelColumns);
                            // Binding after the columns were cleared lets the grid build its
                            // columns from the converted table.
                            MovementsGridControl.DataSource = dtReport;
                            MovementsGridView.OptionsView.ColumnAutoWidth = false;
                            // When Seleccion exists, it is hidden but left editable, so its values
                            // can still be set through the grid.
                            if (MovementsGridView.Columns.ColumnByFieldName("Seleccion") != null)
                            {
                                MovementsGridView.Columns["Seleccion"].Visible = false;
                                MovementsGridView.Columns["Seleccion"].OptionsColumn.ReadOnly = false;
                                MovementsGridView.Columns["Seleccion"].OptionsColumn.AllowEdit = true;
                            }
                            MovementsGridView.BestFitColumns();
                            // Opens the file-load dialog modally with the form's own LoadTemplates
                            // result. This branch leaves bEnableEvents and the splash as they
                            // were.
                            PdfFileLoadForm frmConfiguracion = new PdfFileLoadForm
                            {
                                DataTableFiles = MarkingPDFBAL.dtFiles,
                                SearchTemplates = LoadTemplates(),
                                Fields = Fields
                            };
                            frmConfiguracion.ShowDialog();
                            frmConfiguracion.Dispose();
                            break;
                        }
                        case "SETMARKPDFVALUE":
                            // IntValue is a position in dtReport.Rows, not a grid row handle.
                            // Sorting or grouping the grid therefore doesn't change which row is
                            // written.
                            dtReport.Rows[e.Response.IntValue]["MarcaEnPDF"] = e.Response.StrValue;
                            break;
                        case "MARKROW":
                            // MovementsGridView_RowStyle reads Encontrado, so writing false here
                            // makes the row paint salmon.
                            dtReport.Rows[e.Response.IntValue]["Encontrado"] = e.Response.BoolValue;
                            break;
                        case "SETDATASOURCE":
                            // Unlike the Excel branch, the grid's columns aren't cleared first,
                            // and dtReport is replaced outright by the table in the message.
                            dtReport = e.Response.TableValue;
                            MovementsGridControl.DataSource = dtReport;
                            MovementsGridView.OptionsView.ColumnAutoWidth = false;
                            if (MovementsGridView.Columns.ColumnByFieldName("Seleccion") != null) 
                            {
                                MovementsGridView.Columns["Seleccion"].Visible = false;
                                MovementsGridView.Columns["Seleccion"].OptionsColumn.ReadOnly = false;
                                MovementsGridView.Columns["Seleccion"].OptionsColumn.AllowEdit = true;
                            }
                            // LoadNumericTotals runs before BestFitColumns, so the widths are
                            // fitted to the currency-formatted text.
                            LoadNumericTotals();
                            MovementsGridView.BestFitColumns();
                            break;
                        case "CLOSEFORMRESOLVE":
                            {
                                // The splash was moved onto frmResolve when that dialog opened, so
                                // a new one is made for this form once the dialog closes.
                                frmResolve.Close();
                                if (LoadingSplash.Visible) LoadingSplash.Hide();
                                LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.Circular, DevExpress.Utils.HorzAlignment.Default)
                                {
                                    Parent = this
                                };
                                // AcceptChanges marks every row Unchanged, which makes the values
                                // written while resolving the baseline for later edits.
                                dtReport.AcceptChanges();
                                break;
                            }
                        case "UPDATENEXTROWS":
                            {
                                dtReport.Rows[e.Response.IntValue]["MarcaEnPDF"] = e.Response.StrValue;
                                // BoolValue decides whether OrdenDeBusqueda is also written.
                                // MarcaEnPDF is written either way.
                                if (e.Response.BoolValue) dtReport.Rows[e.Response.IntValue]["OrdenDeBusqueda"] = e.Response.DecimalValue;
                                break;
                            }
                        case "SHOWBUTTONS":
                            // Ends a phase by enabling the save and restore buttons, hiding the
                            // splash and turning row styling back on.
                            SaveChangesGridSimpleButton.Enabled = true;
                            RestoreChangesSimpleButton.Enabled = true;
                            if (LoadingSplash.Visible) LoadingSplash.Hide();
                            bEnableEvents = true;
                            break;
                        case "FINISHCONFIG":
                            bEnableEvents = true;
                            if (LoadingSplash.Visible) LoadingSplash.Hide();
                            // This branch takes its message from StrValue, while FINISHED and
                            // FINISHEDSEARCH use MssgGral.
                            if (!string.IsNullOrEmpty(e.Response.StrValue)) MessageBox.Show(e.Response.StrValue, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case "FINISHEDSEARCH":
                            {
                                // Stops the read timer and restores events and the splash before
                                // the conflict dialog opens.
                                ReadPDFTimer.Stop();
                                bEnableEvents = true;
                                if (LoadingSplash.Visible) LoadingSplash.Hide();
                                dtConflicts = e.Response.TableValue;
                                // The dialog gets the search results, the conflicts table,
                                // dtReport and this form's Callback. The two enum casts use each
                                // combo's SelectedIndex, so each combo's item order must match its
                                // enum's values.
                                frmResolve = new ResolveConflictsForm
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
                                // The splash is moved onto the dialog before ShowDialog. Progress
                                // shown while the dialog is modal then appears over it.
                                LoadingSplash.Parent = frmResolve;
                                frmResolve.ShowDialog();
                                // This runs only after the modal ShowDialog returns, and it gives
                                // this form its own splash again. The closed dialog is disposed
                                // with the splash it took.
                                LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.Circular, DevExpress.Utils.HorzAlignment.Default)
                                {
                                    Parent = this
                                };
                                frmResolve.Dispose();
                                // The summary message appears only after the dialog has been
                                // closed and disposed.
                                if (!string.IsNullOrWhiteSpace(e.Response.MssgGral)) MessageBox.Show(e.Response.MssgGral, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                        case "FINISHED":
                            // The timer, events and splash are restored before any message box, so
                            // the form is usable once the user dismisses it.
                            ReadPDFTimer.Stop();
                            bEnableEvents = true;
                            if (LoadingSplash.Visible) LoadingSplash.Hide();
                            if (!string.IsNullOrWhiteSpace(e.Response.MssgGral)) MessageBox.Show(e.Response.MssgGral, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // When ProcessMarked is set, the file-load dialog opens again with
                            // AfterMarked set. Here its templates come from
                            // MarkingPDFBAL.LoadTemplates rather than the form's own
                            // LoadTemplates.
                            if (ProcessMarked)
                            {
                                PdfFileLoadForm frmConfiguracion = new PdfFileLoadForm
                                {
                                    DataTableFiles = MarkingPDFBAL.dtFiles,
                                    SearchTemplates = MarkingPDFBAL.LoadTemplates(),
                                    Fields = Fields,
                                    AfterMarked = ProcessMarked
                                };
                                frmConfiguracion.ShowDialog();
                                frmConfiguracion.Dispose();
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Resets the same state as a finished phase, so a failing step doesn't leave row
                // styling off or the splash showing.
                bEnableEvents = true;
                if (LoadingSplash.Visible) LoadingSplash.Hide();
                MessageBox.Show("EventCallBackGral: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Paints rows whose Encontrado value is false. bEnableEvents acts as a guard: while it is
        /// false no row is styled. The method clears it during its own work and sets it true again
        /// afterwards.
        /// </summary>
        private void MovementsGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    if ((dtReport != null) && (dtReport.Rows.Count > 0))
                    {
                        // Negative handles belong to group rows and other non-data rows, which
                        // keep the default look.
                        if (e.RowHandle >= 0)
                        {
                            // A row with no "Encontrado" value, or no such column, is left
                            // unpainted.
                            var Found = MovementsGridView.GetRowCellValue(e.RowHandle, "Encontrado") as bool?;
                            if (Found == false)
                            {
                                e.Appearance.BackColor = Color.Salmon;
                                e.Appearance.BackColor2 = Color.SeaShell;
                            }
                        }
                    }
                    bEnableEvents = true;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("MovementsGridView_RowStyle: " + ex.Message, "Información", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Disposes the designer's components container only on an explicit Dispose call, not from
        /// a finalizer. The base form then releases everything else.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
