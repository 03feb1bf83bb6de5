/*
 * Manages the saved marking configurations held by CLS_MarkingPDF. MarkingConfigListForm lists
 * them and reloads the grid from LoadMarkingConfig on Load and after every edit or delete. New and
 * Edit open MarkingConfigurationEditForm modally with null or with the selected configuration.
 * Delete removes the entry from the in-memory list and persists with SaveMarkingConfig. Each form
 * has its own CLS_MarkingPDF, so the edit form loads and saves on its own, and the list form
 * reloads afterwards to see the result. The edit form works on a cloned Mark and a new row object,
 * so changes reach the stored list only when Guardar is pressed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.UseControl;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.PDFUtility
{
    /// <summary>Crea, edita y borra las configuraciones de marca guardadas.</summary>
    public class MarkingConfigListForm : XtraForm
    {
        /// <summary>
        /// Selected and Delete search this instance's MarkingConfigurationsInfo. They rely on it
        /// matching the rows shown after LoadMarkingConfig.
        /// </summary>
        readonly CLS_MarkingPDF MarkingPDFBAL = new CLS_MarkingPDF();
        /// <summary>
        /// Single full-row selection, so CurrentRow identifies at most one configuration.
        /// </summary>
        readonly DataGridView ConfigurationsGrid = new DataGridView() { Name = "ConfigurationsGrid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly FlowLayoutPanel ButtonsPanel = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 36 };

        public MarkingConfigListForm()
        {
            Name = "MarkingConfigListForm";
            Text = "Configuraciones de marcas";
            ClientSize = new Size(480, 300);
            StartPosition = FormStartPosition.CenterParent;
            // Passing null makes the edit form start from a new CLS_MarkingConfiguration_Info and
            // assign it a new Id on save.
            AddButton("Nuevo", (s, e) => Edit(null));
            // With no current row, Selected returns null and Editar behaves like Nuevo.
            AddButton("Editar", (s, e) => Edit(Selected()));
            AddButton("Eliminar", DeleteSimpleButton_Click);
            // The grid is added before the bottom panel, so the panel docks first and the Fill
            // grid takes the space above it.
            Controls.Add(ConfigurationsGrid);
            Controls.Add(ButtonsPanel);
            // Selected needs an "Id" column in whatever LoadMarkingConfig returns.
            Load += (s, e) => ConfigurationsGrid.DataSource = MarkingPDFBAL.LoadMarkingConfig();
        }

        void AddButton(string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton() { Text = text, AutoSize = true };
            button.Click += click;
            ButtonsPanel.Controls.Add(button);
        }

        /// <summary>
        /// Returns null when there is no current row or when no configuration has the row's Id.
        /// </summary>
        CLS_MarkingConfiguration_Info Selected()
        {
            if (ConfigurationsGrid.CurrentRow == null)
                return null;
            int id = Convert.ToInt32(ConfigurationsGrid.CurrentRow.Cells["Id"].Value);
            return MarkingPDFBAL.MarkingConfigurationsInfo.Configurations.Find(x => x.Id == id);
        }

        /// <summary>
        /// ShowDialog blocks until the editor closes. The grid reloads whether the dialog was saved
        /// or cancelled.
        /// </summary>
        void Edit(CLS_MarkingConfiguration_Info configuration)
        {
            using (MarkingConfigurationEditForm frm = new MarkingConfigurationEditForm() { MarkingConfigurationInfo = configuration })
            {
                frm.ShowDialog();
            }
            ConfigurationsGrid.DataSource = MarkingPDFBAL.LoadMarkingConfig();
        }

        private void DeleteSimpleButton_Click(object sender, EventArgs e)
        {
            CLS_MarkingConfiguration_Info configuration = Selected();
            // With no selection it returns silently without asking. Any answer other than Yes also
            // cancels.
            if (configuration == null || MessageBox.Show(string.Format("¿Desea eliminar la configuración {0}?", configuration.Name), "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The entry is removed from the in-memory list first, because SaveMarkingConfig
            // persists that list.
            MarkingPDFBAL.MarkingConfigurationsInfo.Configurations.Remove(configuration);
            MarkingPDFBAL.SaveMarkingConfig();
            ConfigurationsGrid.DataSource = MarkingPDFBAL.LoadMarkingConfig();
        }
    }

    /// <summary>
    /// Diseña el estilo del texto de una marca (fuente, color, resaltado, fondo, subrayado y tachado),
    /// con vista previa en PreviewUserControl, y lo guarda con las configuraciones de marcas.
    /// </summary>
    public class MarkingConfigurationEditForm : XtraForm
    {
        /// <summary>
        /// Null means a new configuration. After Guardar it holds the saved entry, so the caller
        /// can read back the result.
        /// </summary>
        public CLS_MarkingConfiguration_Info MarkingConfigurationInfo { get; set; }

        readonly CLS_MarkingPDF MarkingPDFBAL = new CLS_MarkingPDF();
        readonly PreviewUserControl Preview = new PreviewUserControl() { Dock = DockStyle.Top };
        readonly TextEdit NameTextEdit = new TextEdit() { Width = 260 };
        readonly CheckEdit UnderlineCheckEdit = new CheckEdit() { Text = "Subrayado" };
        readonly CheckEdit StrikeoutCheckEdit = new CheckEdit() { Text = "Tachado" };
        readonly FontDialog fontDialog1 = new FontDialog();
        /// <summary>
        /// Working copies created in Load. The button and check handlers dereference them, so they
        /// are only usable after Load.
        /// </summary>
        CLS_Mark Mark;
        CLS_RowMark Row;

        public MarkingConfigurationEditForm()
        {
            Name = "MarkingConfigurationEditForm";
            Text = "Diseño de la marca";
            ClientSize = new Size(640, 230);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel options = new FlowLayoutPanel() { Dock = DockStyle.Fill, Padding = new Padding(6) };
            options.Controls.Add(new Label() { Text = "Nombre", AutoSize = true });
            options.Controls.Add(NameTextEdit);
            // The dialog starts from the preview font. Only name, size, bold and italic are
            // copied, while underline and strikeout stay under the check edits.
            options.Controls.Add(Button("Fuente", (s, e) => { fontDialog1.Font = Preview.FontText; if (fontDialog1.ShowDialog() == DialogResult.OK) { Mark.FontName = fontDialog1.Font.Name; Mark.FontSize = fontDialog1.Font.Size; Mark.Bold = fontDialog1.Font.Bold; Mark.Italic = fontDialog1.Font.Italic; ShowStyle(); } }));
            // PickColor returns the current value on cancel, so the assignment leaves the color
            // unchanged.
            options.Controls.Add(Button("Color", (s, e) => Mark.TextColor = PickColor(Mark.TextColor)));
            options.Controls.Add(Button("Resaltar", (s, e) => Mark.HighlightColor = PickColor(Mark.HighlightColor)));
            options.Controls.Add(Button("Fondo", (s, e) => Mark.BackgroundColor = PickColor(Mark.BackgroundColor)));
            // The row underline color belongs to Row, not Mark, and is saved separately.
            options.Controls.Add(Button("Subrayar renglón", (s, e) => Row.UnderlineColor = PickColor(Row.UnderlineColor)));
            options.Controls.Add(UnderlineCheckEdit);
            options.Controls.Add(StrikeoutCheckEdit);
            options.Controls.Add(Button("Guardar", SaveSimpleButton_Click));
            UnderlineCheckEdit.CheckedChanged += (s, e) => { Mark.Underline = UnderlineCheckEdit.Checked; ShowStyle(); };
            StrikeoutCheckEdit.CheckedChanged += (s, e) => { Mark.Strikeout = StrikeoutCheckEdit.Checked; ShowStyle(); };
            Controls.Add(options);
            // Preview is added after options, so it docks to the top first and options fills the
            // rest.
            Controls.Add(Preview);
            Load += MarkingConfigurationEditForm_Load;
        }

        SimpleButton Button(string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton() { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Colors are stored as ARGB ints. The dialog opens on the current one and returns
        /// dialog.Color.ToArgb() only on OK.
        /// </summary>
        int PickColor(int current)
        {
            using (ColorDialog dialog = new ColorDialog() { Color = Color.FromArgb(current) })
            {
                int color = dialog.ShowDialog() == DialogResult.OK ? dialog.Color.ToArgb() : current;
                // ShowStyle is queued instead of called directly, because the calling lambda
                // assigns the returned color only after this method returns. An immediate call
                // would preview the old color.
                BeginInvoke(new Action(ShowStyle));
                return color;
            }
        }

        private void MarkingConfigurationEditForm_Load(object sender, EventArgs e)
        {
            // Loads this form's own copy of the list, which SaveSimpleButton_Click searches and
            // updates.
            MarkingPDFBAL.LoadMarkingConfig();
            CLS_MarkingConfiguration_Info info = MarkingConfigurationInfo ?? new CLS_MarkingConfiguration_Info();
            // Cloned so that edits do not touch the caller's object until saved.
            Mark = info.Mark.Clone();
            // A new row object copies only UnderlineColor. A missing Row gives 0.
            Row = new CLS_RowMark() { UnderlineColor = info.Row?.UnderlineColor ?? 0 };
            NameTextEdit.Text = info.Name;
            // Setting Checked can raise CheckedChanged, which writes the same value back to Mark
            // and redraws the preview.
            UnderlineCheckEdit.Checked = Mark.Underline;
            StrikeoutCheckEdit.Checked = Mark.Strikeout;
            ShowStyle();
        }

        /// <summary>Muestra el estilo en la vista previa.</summary>
        void ShowStyle()
        {
            // Combines the four flags, where 0 means Regular. For example, Bold and Underline give
            // FontStyle.Bold | FontStyle.Underline.
            FontStyle style = (Mark.Bold ? FontStyle.Bold : 0) | (Mark.Italic ? FontStyle.Italic : 0) | (Mark.Underline ? FontStyle.Underline : 0) | (Mark.Strikeout ? FontStyle.Strikeout : 0);
            Preview.FontText = new Font(Mark.FontName, Mark.FontSize, style);
            Preview.TextColor = Color.FromArgb(Mark.TextColor);
            Preview.Highlightcolor = Color.FromArgb(Mark.HighlightColor);
            Preview.Backgroundcolor = Color.FromArgb(Mark.BackgroundColor);
            // The row underline color is applied only once Preview has a window handle. Otherwise
            // it waits for a later ShowStyle call.
            if (Preview.IsHandleCreated)
                Preview.RowColorUnderline = Color.FromArgb(Row.UnderlineColor);
        }

        private void SaveSimpleButton_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name keeps the form open without saving.
            if (string.IsNullOrWhiteSpace(NameTextEdit.Text))
            {
                MessageBox.Show("Escriba el nombre de la marca", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var configurations = MarkingPDFBAL.MarkingConfigurationsInfo.Configurations;
            // Matches by Id in the freshly loaded list. A new configuration, or one no longer in
            // the list, yields null and is added as a new entry.
            CLS_MarkingConfiguration_Info saved = MarkingConfigurationInfo == null ? null : configurations.Find(x => x.Id == MarkingConfigurationInfo.Id);
            if (saved == null)
            {
                // The next Id is the maximum plus one, so Ids 1, 2 and 5 give 6. An empty list
                // starts at 1.
                saved = new CLS_MarkingConfiguration_Info() { Id = configurations.Count == 0 ? 1 : configurations.Max(x => x.Id) + 1 };
                configurations.Add(saved);
            }
            saved.Name = NameTextEdit.Text.Trim();
            // Stores the working copies, so the cancel path never changes the list.
            saved.Mark = Mark;
            saved.Row = Row;
            MarkingPDFBAL.SaveMarkingConfig();
            MarkingConfigurationInfo = saved;
            // Setting DialogResult closes the modal form and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
