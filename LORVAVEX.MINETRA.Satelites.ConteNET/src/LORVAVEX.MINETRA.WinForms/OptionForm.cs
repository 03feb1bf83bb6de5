/*
 * Three screens built on eBookGeneralRibbonForm, each placing its content in ClientPanel and its
 * code in the status bar. OptionForm shows a fixed text for an option. xFrmProgress binds a
 * progress table and updates the status message as rows arrive. xEBC110014 loads the records of
 * one book into an editable grid and saves them through CLS_BookDataset. The editor needs BookId
 * set before it loads, and its save button relies on the dataset created during load.
 */
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.WinForms
{
    /// <summary>
    /// Pantalla de una opción cuyo contenido no forma parte de este programa: muestra su código,
    /// su propósito y lo que recibe de la opción.
    /// </summary>
    public class OptionForm : eBookGeneralRibbonForm
    {
        protected readonly Label InfoLabel = new Label() { Dock = DockStyle.Fill, Padding = new Padding(12), Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10F) };

        public OptionForm(string name, string purpose)
        {
            Name = name;
            Text = purpose;
            DescripcionFormulario = purpose;
            // The status bar shows the code passed as name, while the title and the label show the
            // purpose text.
            FormNameBarStaticItem.Caption = name;
            ClientSize = new System.Drawing.Size(640, 360);
            InfoLabel.Text = purpose;
            ClientPanel.Controls.Add(InfoLabel);
        }
    }
}

namespace LORVAVEX.MINETRA.WinForms.Common
{
    /// <summary>Muestra, mientras corre, el avance de la verificación de tablas.</summary>
    public class xFrmProgress : eBookGeneralRibbonForm
    {
        readonly System.Data.DataTable ProgressTable;
        readonly DataGridView ProgressGrid = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public xFrmProgress(System.Data.DataTable progressTable)
        {
            Name = "xFrmProgress";
            Text = "Verificación de la estructura de las tablas";
            FormNameBarStaticItem.Caption = Name;
            ClientSize = new System.Drawing.Size(520, 420);
            ProgressTable = progressTable;
            ProgressGrid.DataSource = progressTable;
            ClientPanel.Controls.Add(ProgressGrid);
            // RowChanged also fires when a row is added, so each row the checker adds updates the
            // count; after the third row, for example, the message reads 3 tablas revisadas.
            // Refresh forces a repaint so the change appears at once.
            progressTable.RowChanged += (s, e) => { SetProgramMessage(string.Format("{0} tablas revisadas", ProgressTable.Rows.Count)); Refresh(); };
        }
    }
}

namespace LORVAVEX.MINETRA.WinForms.eBook
{
    using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
    using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;

    /// <summary>Edita el registro del libro que recibe (BookId) y lo guarda.</summary>
    public class xEBC110014 : eBookGeneralRibbonForm
    {
        public int BookId { get; set; }
        CLS_BookDataset BookDataset;
        readonly DataGridView RecordGrid = new DataGridView() { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        readonly DevExpress.XtraBars.BarButtonItem SavebarButtonItem = new DevExpress.XtraBars.BarButtonItem() { Caption = "Guardar", Name = "SavebarButtonItem" };

        public xEBC110014()
        {
            Name = "xEBC110014";
            Text = "Configuración general";
            FormNameBarStaticItem.Caption = Name;
            ClientSize = new System.Drawing.Size(760, 300);
            // Builds a Herramientas ribbon page with one Opciones group that holds the save
            // button.
            DevExpress.XtraBars.Ribbon.RibbonPageGroup group = new DevExpress.XtraBars.Ribbon.RibbonPageGroup() { Text = "Opciones" };
            group.ItemLinks.Add(SavebarButtonItem);
            DevExpress.XtraBars.Ribbon.RibbonPage page = new DevExpress.XtraBars.Ribbon.RibbonPage() { Text = "Herramientas" };
            page.Groups.Add(group);
            RibbonControl.Pages.Add(page);
            ClientPanel.Controls.Add(RecordGrid);
            SavebarButtonItem.ItemClick += SavebarButtonItem_ItemClick;
            Load += xEBC110014_Load;
        }

        private void xEBC110014_Load(object sender, System.EventArgs e)
        {
            try
            {
                var book = new CLS_Book().GetBook(BookId);
                // An unknown Id raises an error that the catch below shows as a message. The grid
                // stays empty and BookDataset stays unset.
                if (book == null)
                    throw new System.Exception(string.Format("No existe el libro {0}.", BookId));
                Text = book.Name;
                // Loads only records with a positive num_doc, ordered by num_doc.
                BookDataset = new CLS_BookDataset(book.HeaderTableName, "num_doc > 0");
                RecordGrid.DataSource = BookDataset.HeaderTable;
                // num_doc is read-only because Update uses it as the key in UPDATE and DELETE
                // statements and leaves it out of the written columns.
                RecordGrid.Columns["num_doc"].ReadOnly = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void SavebarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                RecordGrid.EndEdit();
                // EndEdit commits the cell being edited, and EndCurrentEdit pushes the pending row
                // edit into the DataTable. The row is then marked Modified before Update reads
                // RowState.
                BindingContext[BookDataset.HeaderTable].EndCurrentEdit();
                BookDataset.Update();
                SetProgramMessage("Registro guardado.");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
