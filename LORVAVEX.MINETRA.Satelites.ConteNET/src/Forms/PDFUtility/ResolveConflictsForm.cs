/*
 * Lets the user settle search results whose Id occurs more than once. The top grid lists the
 * duplicated movements from DataTableDuplicates, and the bottom grid shows each matching entry of
 * ListSearchResultInfo for the selected movement, by page and line. Choosing an entry passes it to
 * MarkingPDFBAL.ResolveDuplicate and drops that movement from the duplicates table. The caller
 * must set these members before the form loads. Once no duplicates are left, the form signals
 * through CallBack and does not close itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;
using LORVAVEX.PROCNASA.BackgroundTask;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    /// <summary>
    /// Para cada movimiento encontrado más de una vez, el usuario elige el lugar correcto; los demás
    /// se quitan de los resultados.
    /// </summary>
    public class ResolveConflictsForm : XtraForm
    {
        /// <summary>
        /// All occurrences of one movement share its Id, which is matched against the integer No
        /// column of DataTableDuplicates.
        /// </summary>
        public List<CLS_PDFSearchResultInfo> ListSearchResultInfo { get; set; }
        public List<CLS_MarkingConfiguration_Info> ListMarkingConfigurationInfo { get; set; }
        public DataTable DataTableDuplicates { get; set; }
        public DataTable DataTableWorkPaper { get; set; }
        public CLS_BackgroundCallBack CallBack { get; set; }
        public CLS_PDFUtility.PDFTypeMarking TypeMarking { get; set; }
        public CLS_PDFUtility.PDFSortType TypeSort { get; set; }
        public string FieldName { get; set; }
        public CLS_MarkingPDF MarkingPDFBAL { get; set; }

        readonly DataGridView DuplicatesGrid = new DataGridView() { Name = "DuplicatesGrid", Dock = DockStyle.Top, Height = 150, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly DataGridView OccurrencesGrid = new DataGridView() { Name = "OccurrencesGrid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly SimpleButton ChooseSimpleButton = new SimpleButton() { Name = "ChooseSimpleButton", Text = "Elegir este lugar", Dock = DockStyle.Bottom };

        public ResolveConflictsForm()
        {
            Name = "ResolveConflictsForm";
            Text = "Movimientos encontrados más de una vez";
            ClientSize = new System.Drawing.Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;
            // OccurrencesGrid is added first, so its Fill dock takes only the space left after the
            // Top grid and the Bottom button.
            Controls.Add(OccurrencesGrid);
            Controls.Add(DuplicatesGrid);
            Controls.Add(ChooseSimpleButton);
            Load += (s, e) => ShowDuplicates();
            DuplicatesGrid.SelectionChanged += (s, e) => ShowOccurrences();
            ChooseSimpleButton.Click += ChooseSimpleButton_Click;
        }

        int SelectedId()
        {
            // Returns -1 when no row is current, for example when the duplicates table is empty;
            // the click handler treats -1 as no selection.
            return DuplicatesGrid.CurrentRow == null ? -1 : Convert.ToInt32(DuplicatesGrid.CurrentRow.Cells["No"].Value);
        }

        void ShowDuplicates()
        {
            DuplicatesGrid.DataSource = DataTableDuplicates;
            ShowOccurrences();
        }

        void ShowOccurrences()
        {
            int id = SelectedId();
            // Grid rows keep the order of ListSearchResultInfo, and the click handler relies on
            // that order to map a row index back to a result. A null list shows no rows.
            OccurrencesGrid.DataSource = (ListSearchResultInfo ?? new List<CLS_PDFSearchResultInfo>()).Where(r => r.Id == id)
                .Select(r => new { Pagina = r.Page, Renglon = r.LineText }).ToList();
        }

        private void ChooseSimpleButton_Click(object sender, EventArgs e)
        {
            int id = SelectedId();
            if (id < 0 || OccurrencesGrid.CurrentRow == null)
                return;
            // Example: if the results with this Id are on pages 3, 7 and 9 and the second grid row
            // is current, ElementAt(1) picks the page-7 result.
            CLS_PDFSearchResultInfo chosen = ListSearchResultInfo.Where(r => r.Id == id).ElementAt(OccurrencesGrid.CurrentRow.Index);
            MarkingPDFBAL.ResolveDuplicate(id, chosen);
            // First always finds a row, because the Id was read from this same table.
            DataTableDuplicates.Rows.Remove(DataTableDuplicates.Rows.Cast<DataRow>().First(r => Convert.ToInt32(r["No"]) == id));
            if (DataTableDuplicates.Rows.Count == 0)
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CLOSEFORMRESOLVE" });
            else
                ShowDuplicates();
        }
    }
}
