/*
 * Two dialogs that edit data supplied by the caller in place. PdfFileLoadForm binds
 * DataTableFiles, which has NumeroCuenta, FilePath and Template columns, offers SearchTemplates as
 * template choices, and writes a picked PDF path into a row through its "..." button.
 * FieldConfigurationForm binds the Fields list, lets the user choose a format and the Buscar flag,
 * and recomputes each field's Preview on load and after every cell edit. Both build their columns
 * in Load, so their properties must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    /// <summary>Asigna a cada cuenta del papel de trabajo su estado de cuenta PDF y su plantilla de búsqueda.</summary>
    public class PdfFileLoadForm : XtraForm
    {
        public DataTable DataTableFiles { get; set; }
        public List<string> SearchTemplates { get; set; }
        public List<CLS_PDFUtility.Field> Fields { get; set; }
        public bool AfterMarked { get; set; }

        /// <summary>
        /// AutoGenerateColumns is false, so only the columns added in Load appear. Each one binds
        /// to a table column through DataPropertyName.
        /// </summary>
        readonly DataGridView FilesGrid = new DataGridView() { Name = "FilesGrid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// The button's DialogResult closes the modal form with OK. AcceptButton lets Enter press
        /// it.
        /// </summary>
        readonly SimpleButton AcceptSimpleButton = new SimpleButton() { Name = "AcceptSimpleButton", Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public PdfFileLoadForm()
        {
            Name = "PdfFileLoadForm";
            Text = "Estados de cuenta PDF por cuenta";
            ClientSize = new System.Drawing.Size(760, 320);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(FilesGrid);
            Controls.Add(AcceptSimpleButton);
            AcceptButton = AcceptSimpleButton;
            Load += PdfFileLoadForm_Load;
            FilesGrid.CellContentClick += FilesGrid_CellContentClick;
        }

        private void PdfFileLoadForm_Load(object sender, EventArgs e)
        {
            // AfterMarked changes only the title. The grid is identical either way.
            if (AfterMarked)
                Text = "Estados de cuenta marcados";
            FilesGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "NumeroCuenta", HeaderText = "Cuenta", DataPropertyName = "NumeroCuenta", ReadOnly = true });
            FilesGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "FilePath", HeaderText = "Estado de cuenta (PDF)", DataPropertyName = "FilePath", ReadOnly = true, FillWeight = 250 });
            // Unbound button column that shows "..." on every row and is handled in
            // FilesGrid_CellContentClick.
            FilesGrid.Columns.Add(new DataGridViewButtonColumn() { Name = "Buscar", HeaderText = "", Text = "...", UseColumnTextForButtonValue = true, FillWeight = 20 });
            DataGridViewComboBoxColumn templates = new DataGridViewComboBoxColumn() { Name = "Template", HeaderText = "Plantilla", DataPropertyName = "Template" };
            // A null SearchTemplates gives an empty choice list.
            templates.Items.AddRange((SearchTemplates ?? new List<string>()).ToArray());
            FilesGrid.Columns.Add(templates);
            // Binding comes after the columns exist, and grid edits write straight into the
            // caller's DataTable.
            FilesGrid.DataSource = DataTableFiles;
        }

        private void FilesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1. Only the Buscar column opens the file picker.
            if (e.RowIndex < 0 || FilesGrid.Columns[e.ColumnIndex].Name != "Buscar")
                return;
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = "Archivo PDF (*.pdf)|*.pdf", Title = "Seleccione el Estado de Cuenta (PDF)" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    DataTableFiles.Rows[e.RowIndex]["FilePath"] = dialog.FileName;
            }
        }
    }

    /// <summary>Formato y vista previa de cada campo que se busca en los PDF.</summary>
    public class FieldConfigurationForm : XtraForm
    {
        public List<CLS_PDFUtility.Field> Fields { get; set; }

        readonly DataGridView FieldsGrid = new DataGridView() { Name = "FieldsGrid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public FieldConfigurationForm()
        {
            Name = "FieldConfigurationForm";
            Text = "Configuración de campos";
            ClientSize = new System.Drawing.Size(640, 220);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(FieldsGrid);
            Load += FieldConfigurationForm_Load;
            // After any cell edit, for example a new Format, that row's preview is recomputed.
            FieldsGrid.CellEndEdit += (s, e) => UpdatePreview(e.RowIndex);
        }

        private void FieldConfigurationForm_Load(object sender, EventArgs e)
        {
            // The leading empty entry means no format, and UpdatePreview then falls back to the
            // defaults.
            List<string> formats = new List<string>() { "" };
            formats.AddRange(CLS_PDFUtility.FormatosFecha);
            formats.AddRange(CLS_PDFUtility.FormatosMoneda);
            FieldsGrid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Campo", DataPropertyName = "Name", ReadOnly = true });
            FieldsGrid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Tipo", DataPropertyName = "Type", ReadOnly = true });
            DataGridViewComboBoxColumn format = new DataGridViewComboBoxColumn() { HeaderText = "Formato", DataPropertyName = "Format" };
            format.Items.AddRange(formats.ToArray());
            FieldsGrid.Columns.Add(format);
            FieldsGrid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Vista previa", DataPropertyName = "Preview", ReadOnly = true });
            FieldsGrid.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = "Buscar", DataPropertyName = "Selected" });
            // Wrapping Fields in a BindingSource makes Format and Selected edits write into the
            // Field objects. A null list shows an empty grid.
            FieldsGrid.DataSource = new BindingSource() { DataSource = Fields ?? new List<CLS_PDFUtility.Field>() };
            for (int i = 0; i < FieldsGrid.Rows.Count; i++)
                UpdatePreview(i);
        }

        void UpdatePreview(int index)
        {
            // Guards a null Fields and out-of-range indexes, so nothing happens in those cases.
            if (Fields == null || index < 0 || index >= Fields.Count)
                return;
            CLS_PDFUtility.Field field = Fields[index];
            // A date with no format uses "d" on today's date. A number with no format turns
            // 12345.6 into "12345.6" via "G", with the culture's decimal separator. Any other type
            // shows the field name.
            field.Preview = field.Type == CLS_PDFUtility.FieldType.Fecha ? DateTime.Today.ToString(string.IsNullOrEmpty(field.Format) ? "d" : field.Format)
                : field.Type == CLS_PDFUtility.FieldType.Numero ? 12345.6m.ToString(string.IsNullOrEmpty(field.Format) ? "G" : field.Format) : field.Name;
            // Repaints the row so the new Preview value is drawn.
            FieldsGrid.InvalidateRow(index);
        }
    }
}
