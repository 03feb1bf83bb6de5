// Stand-in for DevExpress (not served): DevExpress.XtraGrid. The grid control shows and edits its
// data source in a DataGridView; the view's columns, events and exports work on that grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            RowHeadersWidth = 24
        };
        BaseView mainView;
        object dataSource;

        public GridControl() { Controls.Add(Grid); }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; }
        }
        public object MenuManager { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                (mainView as GridView)?.Bind(value);
            }
        }

        /// <summary>
        /// Only repaints the DataGridView in this stub; DevExpress reloads the rows from the data
        /// source.
        /// </summary>
        public void RefreshDataSource() { Grid.Refresh(); }

        /// <summary>
        /// BeginInit and EndInit do nothing here, unlike DevExpress, which holds back layout and
        /// updates between them.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Writes the visible columns and rows of the grid to an .xlsx file.</summary>
        public void ExportToXlsx(string fileName, XlsxExportOptions options = null)
        {
            // The options argument is ignored in this stub; DevExpress applies it to the export.
            List<DataGridViewColumn> columns = VisibleColumns();
            using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook())
            {
                ClosedXML.Excel.IXLWorksheet sheet = book.Worksheets.Add("Hoja1");
                for (int c = 0; c < columns.Count; c++)
                    sheet.Cell(1, c + 1).SetValue(columns[c].HeaderText);
                int r = 2;
                foreach (DataGridViewRow row in Grid.Rows)
                {
                    if (!row.Visible) continue;
                    for (int c = 0; c < columns.Count; c++)
                    {
                        object value = row.Cells[columns[c].Index].Value;
                        if (value != null && value != DBNull.Value) sheet.Cell(r, c + 1).SetValue(value);
                    }
                    r++;
                }
                book.SaveAs(fileName);
            }
        }

        /// <summary>Writes the visible columns and rows as an Excel 2003 XML spreadsheet named .xls.</summary>
        public void ExportToXls(string fileName)
        {
            // DevExpress writes the binary .xls format, not this XML text, so a reader that
            // expects binary XLS handles the two files differently.
            List<DataGridViewColumn> columns = VisibleColumns();
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine("<?xml version=\"1.0\"?><?mso-application progid=\"Excel.Sheet\"?>");
                writer.WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Hoja1\"><Table>");
                writer.WriteLine("<Row>" + string.Concat(columns.Select(c => Cell(c.HeaderText))) + "</Row>");
                foreach (DataGridViewRow row in Grid.Rows)
                    if (row.Visible)
                        writer.WriteLine("<Row>" + string.Concat(columns.Select(c => Cell(row.Cells[c.Index].Value))) + "</Row>");
                writer.WriteLine("</Table></Worksheet></Workbook>");
            }
        }

        static string Cell(object value)
        {
            bool number = value is double || value is decimal || value is int || value is long || value is float;
            return string.Format("<Cell><Data ss:Type=\"{0}\">{1}</Data></Cell>", number ? "Number" : "String",
                System.Security.SecurityElement.Escape(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
        }

        List<DataGridViewColumn> VisibleColumns()
        {
            return Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !(c is DataGridViewButtonColumn)).OrderBy(c => c.DisplayIndex).ToList();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>Card layout view; the program only imports its namespace.</summary>
    public class LayoutView : BaseView { }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>Hit information of the grid view; the program only imports its namespace.</summary>
    public class GridHitInfo { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal Action Changed;
        bool allowEdit = true, readOnly;
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed?.Invoke(); } }
        public bool FixedWidth { get; set; }
    }

    public class GridColumnSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItemCollection : List<GridColumnSummaryItem>
    {
        public GridColumnSummaryItem Add(SummaryItemType type, string fieldName, string format)
        {
            GridColumnSummaryItem item = new GridColumnSummaryItem { SummaryType = type, FieldName = fieldName, DisplayFormat = format };
            Add(item);
            return item;
        }
    }

    public class GridColumn : Component
    {
        internal DataGridViewColumn Column;
        bool visible;
        string caption;
        int width = 75;

        public GridColumn() { OptionsColumn.Changed = Apply; }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get { return caption; } set { caption = value; Apply(); } }
        public bool Visible { get { return visible; } set { visible = value; Apply(); } }
        /// <summary>
        /// Here VisibleIndex only orders columns when Bind runs and never changes Visible, unlike
        /// DevExpress, where a value of -1 hides the column and 0 or more shows it.
        /// </summary>
        public int VisibleIndex { get; set; } = -1;
        public int Width { get { return width; } set { width = value; Apply(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        internal void Apply()
        {
            if (Column == null) return;
            Column.Visible = visible;
            Column.HeaderText = caption ?? FieldName;
            Column.ReadOnly = !OptionsColumn.AllowEdit || OptionsColumn.ReadOnly;
            Column.Width = width;
            // Only a numeric format with a format string reaches the cell, with the {0: and }
            // wrapper stripped, so {0:n2} becomes n2; DevExpress also applies date-time and custom
            // formats.
            if (DisplayFormat.FormatType == FormatType.Numeric && !string.IsNullOrEmpty(DisplayFormat.FormatString))
                Column.DefaultCellStyle.Format = DisplayFormat.FormatString.Replace("{0:", "").Replace("}", "");
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        internal Action Cleared;
        public GridColumn ColumnByFieldName(string fieldName) { return Find(c => c.FieldName == fieldName); }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public new void Clear() { base.Clear(); Cleared?.Invoke(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        /// <summary>
        /// ColumnAutoWidth is not read anywhere here; in DevExpress true stretches the columns to
        /// fill the view.
        /// </summary>
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowViewCaption { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool PrintFooter { get; set; }
        public bool UsePrintStyles { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintPreview { get; set; }
        public bool AutoWidth { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool ExpandAllGroups { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
    }

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        /// <summary>Boolean field of the data source that follows the selection of each row.</summary>
        public string CheckBoxSelectorField { get; set; }
    }

    public class GridGroupSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : List<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType type, string fieldName, GridColumn column)
        {
            GridGroupSummaryItem item = new GridGroupSummaryItem { SummaryType = type, FieldName = fieldName, ShowInGroupColumnFooter = column };
            Add(item);
            return item;
        }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, object cellValue) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    /// <summary>A column that draws its numeric value as a progress bar from 0 to 100.</summary>
    class ProgressColumn : DataGridViewTextBoxColumn
    {
        public ProgressColumn() { CellTemplate = new ProgressCell(); }
    }

    class ProgressCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
            decimal percent;
            if (!decimal.TryParse(Convert.ToString(value), out percent)) return;
            percent = Math.Max(0, Math.Min(100, percent));
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 3, (int)((cellBounds.Width - 4) * percent / 100), cellBounds.Height - 7);
            graphics.FillRectangle(Brushes.LightGreen, bar);
            TextRenderer.DrawText(graphics, percent.ToString("0") + "%", cellStyle.Font, cellBounds, Color.Black);
        }
    }

    public class GridView : BaseView
    {
        GridControl control;
        bool userEdit;

        public GridView() { Columns.Cleared = () => control?.Grid.Columns.Clear(); }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public string ViewCaption { get; set; }
        public BorderStyles BorderStyle { get; set; }
        /// <summary>True while a value typed by the user is being committed.</summary>
        public bool EditingValueModified { get { return userEdit; } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event RowStyleEventHandler RowStyle;

        public override GridControl GridControl
        {
            get { return control; }
            set { if (control != value && value != null) { control = value; Attach(value.Grid); } }
        }

        void Attach(DataGridView grid)
        {
            int previous = -1;
            grid.CurrentCellChanged += (s, e) =>
            {
                int current = FocusedRowHandle;
                if (current != previous) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, current));
                previous = current;
            };
            // The RepositoryItem a handler puts in the arguments is never used here, unlike
            // DevExpress, which opens that editor for the cell.
            grid.CellBeginEdit += (s, e) => CustomRowCellEditForEditing?.Invoke(this, new CustomRowCellEditEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), grid[e.ColumnIndex, e.RowIndex].Value));
            // CellValueChanging fires once, when the cell is validated on leaving it, unlike
            // DevExpress, which raises it as the user changes the editor value.
            grid.CellValidating += (s, e) => { if (grid.IsCurrentCellInEditMode) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), e.FormattedValue)); };
            grid.CellEndEdit += (s, e) => userEdit = false;
            grid.CellValueChanged += (s, e) =>
            {
                // Only edits made in the grid raise CellValueChanged here, unlike DevExpress,
                // which also raises it for values set through the view in code.
                if (e.RowIndex < 0 || !grid.IsCurrentCellInEditMode) return;
                userEdit = true;
                try { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), grid[e.ColumnIndex, e.RowIndex].Value)); }
                finally { userEdit = false; }
            };
            grid.CellFormatting += (s, e) =>
            {
                if (e.RowIndex < 0 || RowStyle == null) return;
                RowStyleEventArgs args = new RowStyleEventArgs(e.RowIndex);
                RowStyle(this, args);
                // Only the back color of the row style is applied, unlike DevExpress, which also
                // uses fore color, font and the other appearance settings.
                if (!args.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = args.Appearance.BackColor;
            };
            grid.CellContentClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                grid.CurrentCell = grid[e.ColumnIndex, e.RowIndex];
                (ColumnOf(e.ColumnIndex)?.ColumnEdit as RepositoryItemButtonEdit)?.RaiseClick(this);
            };
            grid.SelectionChanged += (s, e) => SyncSelectorField(grid);
            // Multiple selection is switched on whatever OptionsSelection.MultiSelect says, unlike
            // DevExpress, where it is off by default.
            grid.MultiSelect = true;
        }

        void SyncSelectorField(DataGridView grid)
        {
            string field = OptionsSelection.CheckBoxSelectorField;
            if (string.IsNullOrEmpty(field)) return;
            foreach (DataGridViewRow row in grid.Rows)
            {
                DataRowView view = row.DataBoundItem as DataRowView;
                if (view == null || !view.Row.Table.Columns.Contains(field)) continue;
                object wanted = row.Selected;
                if (!Equals(view.Row[field], wanted)) view.Row[field] = wanted;
            }
        }

        GridColumn ColumnOf(int index)
        {
            if (control == null || index < 0) return null;
            return Columns.Find(c => c.Column == control.Grid.Columns[index]);
        }

        internal void Bind(object dataSource)
        {
            DataGridView grid = control.Grid;
            DataTable table = dataSource as DataTable;
            // Columns are generated only for a DataTable here, unlike DevExpress, which also
            // builds them from lists and other sources.
            if (Columns.Count == 0 && table != null && OptionsBehavior.AutoPopulateColumns)
            {
                int index = 0;
                foreach (DataColumn column in table.Columns)
                    Columns.Add(new GridColumn { FieldName = column.ColumnName, Name = "col" + column.ColumnName, Caption = column.ColumnName, Visible = true, VisibleIndex = index++ });
            }
            grid.Columns.Clear();
            foreach (GridColumn column in Columns)
            {
                DataGridViewColumn gridColumn;
                if (column.ColumnEdit is RepositoryItemProgressBar) gridColumn = new ProgressColumn();
                else if (column.ColumnEdit is RepositoryItemButtonEdit) gridColumn = new DataGridViewButtonColumn { Text = column.Caption, UseColumnTextForButtonValue = true };
                else if (table != null && table.Columns.Contains(column.FieldName) && table.Columns[column.FieldName].DataType == typeof(bool)) gridColumn = new DataGridViewCheckBoxColumn();
                else gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.Name = column.Name ?? column.FieldName;
                if (table == null || table.Columns.Contains(column.FieldName)) gridColumn.DataPropertyName = column.FieldName;
                column.Column = gridColumn;
                grid.Columns.Add(gridColumn);
                column.Apply();
            }
            grid.DataSource = dataSource;
            foreach (GridColumn column in Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
                column.Column.DisplayIndex = Math.Min(column.VisibleIndex, grid.Columns.Count - 1);
        }

        public int FocusedRowHandle
        {
            // With no current cell this gives -1, unlike DevExpress, which gives
            // GridControl.InvalidRowHandle; handles here are DataGridView row indices, with no
            // negative group-row handles.
            get { return control?.Grid.CurrentCell == null ? -1 : control.Grid.CurrentCell.RowIndex; }
            set
            {
                DataGridView grid = control?.Grid;
                if (grid == null || value < 0 || value >= grid.Rows.Count) return;
                DataGridViewCell cell = grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) grid.CurrentCell = cell;
            }
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataGridView grid = control?.Grid;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count) return null;
            DataRowView view = grid.Rows[rowHandle].DataBoundItem as DataRowView;
            if (view != null) return view.Row.Table.Columns.Contains(fieldName) ? view.Row[fieldName] : null;
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            return column?.Column == null ? null : grid.Rows[rowHandle].Cells[column.Column.Index].Value;
        }

        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public int[] GetSelectedRows()
        {
            if (control == null) return new int[0];
            return control.Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public void BestFitColumns()
        {
            control?.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
    }
}
