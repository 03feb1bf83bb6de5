// Stand-in for DevExpress (not served): DevExpress.XtraEditors, each editor built on the nearest
// Windows Forms control. Only the members this program uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Glyph }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// This stub keeps only kind, caption and image options; width, enabled, visible, shortcut,
        /// appearances and tips are dropped, unlike DevExpress, which applies them.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered,
            AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor anchor)
        {
            Kind = kind;
            Caption = caption;
            ImageOptions = imageOptions;
        }
        public ButtonPredefines Kind { get; }
        public string Caption { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public class ComboBoxItemCollection : List<object>
    {
        internal event EventHandler Changed;
        public void AddRange(IEnumerable items) { foreach (object item in items) base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Add(object item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public string AccessibleDescription { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public string NullText { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public event EventHandler Click;
        internal void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        internal event EventHandler Changed;
        object dataSource; string displayMember, valueMember;
        public object DataSource { get { return dataSource; } set { dataSource = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemLookUpEdit
    {
        /// <summary>
        /// Never shown here: the drop-down is a plain list, unlike DevExpress, which shows the rows
        /// in this grid view with a search box.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; } = new DevExpress.XtraGrid.Views.Grid.GridView();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal CheckBox Owner;
        /// <summary>
        /// Without an owning CheckEdit this stub reads null and drops the value set, unlike
        /// DevExpress, where the repository item keeps its caption.
        /// </summary>
        public string Caption { get { return Owner?.Text; } set { if (Owner != null) Owner.Text = value; } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        public bool FlowAnimationEnabled { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        /// <summary>
        /// A separate object the label never reads in this stub, so fonts or colours set on it do
        /// not show, unlike DevExpress.
        /// </summary>
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button { }

    public class SplitContainerControl : SplitContainer
    {
        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { if (value > Panel1MinSize && value < Width - Panel2MinSize) SplitterDistance = value; }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { TextChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty); }
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public object MenuManager { get; set; }
        /// <summary>
        /// EditValue is always the text here, so a number set in reads back as a string, unlike
        /// DevExpress, which keeps the object given.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public event EventHandler EditValueChanged;
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Both; }
        public new RepositoryItemMemoEdit Properties { get; } = new RepositoryItemMemoEdit();
    }

    /// <summary>A text box with a button at its right that raises ButtonClick.</summary>
    public class ButtonEdit : UserControl
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill };
        /// <summary>
        /// One button is drawn whatever Properties.Buttons holds, and a click reports the first of
        /// them or a new Ellipsis button; DevExpress draws each button in the collection.
        /// </summary>
        readonly Button button = new Button { Dock = DockStyle.Right, Width = 24, Text = "..." };

        public ButtonEdit()
        {
            Height = 20;
            Controls.Add(box);
            Controls.Add(button);
            box.TextChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
            button.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton()));
        }

        public RepositoryItemButtonEdit Properties { get; } = new RepositoryItemButtonEdit();
        public object MenuManager { get; set; }
        [Browsable(true)]
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public object EditValue { get { return box.Text; } set { box.Text = Convert.ToString(value); } }
        public event EventHandler EditValueChanged;
        public event ButtonPressedEventHandler ButtonClick;
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            // A list without typing in this stub, whatever Properties.TextEditStyle says;
            // DevExpress ComboBoxEdit takes typed text by default.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Items.Changed += (s, e) =>
            {
                Items.Clear();
                Items.AddRange(Properties.Items.ToArray());
            };
            SelectedIndexChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public object MenuManager { get; set; }
        public object EditValue { get { return SelectedItem; } set { SelectedItem = value; } }
        public event EventHandler EditValueChanged;
    }

    /// <summary>Lists Properties.DataSource by DisplayMember; EditValue is the ValueMember of the chosen row.</summary>
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }

        protected LookUpEdit(RepositoryItemLookUpEdit properties)
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            PropertiesCore = properties;
            properties.Changed += (s, e) => Bind();
            SelectedIndexChanged += (s, e) => { if (!binding) EditValueChanged?.Invoke(this, EventArgs.Empty); };
        }

        bool binding;

        protected RepositoryItemLookUpEdit PropertiesCore { get; }
        public RepositoryItemLookUpEdit Properties { get { return PropertiesCore; } }
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        /// <summary>Lists the data source with no row chosen, as the editor's value starts empty.</summary>
        void Bind()
        {
            binding = true;
            try
            {
                DisplayMember = PropertiesCore.DisplayMember ?? string.Empty;
                ValueMember = PropertiesCore.ValueMember ?? string.Empty;
                DataSource = PropertiesCore.DataSource;
                SelectedIndex = -1;
            }
            finally { binding = false; }
        }

        public object EditValue
        {
            get { return SelectedIndex < 0 ? null : SelectedValue; }
            set
            {
                if (value == null) { SelectedIndex = -1; return; }
                for (int i = 0; i < Items.Count; i++)
                    if (Equals(Convert.ToString(FilterItemOnProperty(Items[i], ValueMember)), Convert.ToString(value))) { SelectedIndex = i; return; }
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { int index = FindStringExact(value); if (index >= 0) SelectedIndex = index; else base.Text = value; }
        }
    }

    public class SearchLookUpEdit : LookUpEdit
    {
        public SearchLookUpEdit() : base(new RepositoryItemSearchLookUpEdit())
        {
            DropDown += (s, e) => BeforePopup?.Invoke(this, EventArgs.Empty);
        }
        public new RepositoryItemSearchLookUpEdit Properties { get { return (RepositoryItemSearchLookUpEdit)PropertiesCore; } }
        public event EventHandler BeforePopup;
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { AutoSize = true; Properties.Owner = this; }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public object MenuManager { get; set; }
    }
}
