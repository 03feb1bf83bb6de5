/*
 * A user control for picking one column name from a supplied list, with the choice exposed through
 * columnaEstado. The constructor builds a layout holding a label and a combo box, applies any
 * preselected column, and only then attaches the change handler, so that columnaEstado follows the
 * user's later selections.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    public class ColumnControl : XtraUserControl
    {
        private ComboBoxEdit ColumnaExcelComboBoxEdit;
        /// <summary>
        /// Stays null when no column was preselected and none has been chosen yet.
        /// </summary>
        public string columnaEstado { get; set;}
        public ColumnControl( List<string> ColumnasExcel, string selectedColumn = "")
        {
            LayoutControl layoutControl1 = new LayoutControl();
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            LabelControl labelControl1 = new LabelControl() { Text = "Seleccione la columna para los estados de cuenta" };
            ColumnaExcelComboBoxEdit = new ComboBoxEdit() { Name = nameof(ColumnaExcelComboBoxEdit)};
            ColumnaExcelComboBoxEdit.Properties.Items.AddRange( ColumnasExcel );

            // The handler is not attached yet, so columnaEstado is set directly here; an empty or
            // default argument leaves it null.
            if (!string.IsNullOrEmpty(selectedColumn))
            {
                columnaEstado = selectedColumn;
                ColumnaExcelComboBoxEdit.SelectedItem = selectedColumn;
            }

            ColumnaExcelComboBoxEdit.SelectedIndexChanged += ColumnaExcelComboBoxEdit_ValueChanged;
            layoutControl1.AddItem(String.Empty, labelControl1);
            layoutControl1.AddItem("Columna Numero de Cuenta", ColumnaExcelComboBoxEdit);
            this.Controls.Add(layoutControl1);
            this.Height = 100;
            this.Width = 600;
            // With Dock set to Top, the parent sets the width, so only the 100-pixel height holds
            // once docked.
            this.Dock = System.Windows.Forms.DockStyle.Top;
        }

        /// <summary>
        /// Runs on SelectedIndexChanged; keeps columnaEstado equal to the visible choice for the
        /// calling screen, null once the choice is cleared.
        /// </summary>
        private void ColumnaExcelComboBoxEdit_ValueChanged(object sender, EventArgs e)
        {
            columnaEstado = ColumnaExcelComboBoxEdit.SelectedItem?.ToString();
        }
    }
}
