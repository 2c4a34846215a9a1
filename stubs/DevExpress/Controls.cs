// Stand-in for the DevExpress WinForms controls (XtraEditors, XtraTab, Utils), which are not served
// here: each control is a plain System.Windows.Forms control with only the members that the forms
// of this project call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Appearance settings: the font goes to the control, the rest is kept.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
            TextOptions = new TextOptions();
            Options = new AppearanceOptions();
        }

        public TextOptions TextOptions { get; }
        public AppearanceOptions Options { get; }
        public Font Font { get => owner.Font; set => owner.Font = value; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        internal event Action<EditorButton> ButtonAdded;

        /// <summary>
        /// Only AddRange raises ButtonAdded in this stub, so a button put in through Add or the
        /// indexer draws nothing. DevExpress shows every button in the collection.
        /// </summary>
        public new void AddRange(IEnumerable<EditorButton> buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
                ButtonAdded?.Invoke(button);
            }
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors
{
    /// <summary>The settings object behind an editor's Properties; InitializeComponent brackets it with BeginInit and EndInit.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject(this);
        }

        public AppearanceObject AppearanceCaption { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            // Horizontal and Vertical both just turn AutoSize on here. In DevExpress, Vertical
            // keeps the width and wraps the text by growing the height.
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }
    }

    public class SimpleButton : Button { }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItem();
        }

        public RepositoryItem Properties { get; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    /// <summary>A text box with a button for each EditorButton; a click raises ButtonClick.</summary>
    public class ButtonEdit : UserControl
    {
        private readonly TextBox editor = new TextBox();

        public ButtonEdit()
        {
            Properties = new RepositoryItemButtonEdit();
            Properties.Buttons.ButtonAdded += AddButton;
            editor.Dock = DockStyle.Fill;
            Controls.Add(editor);
        }

        public RepositoryItemButtonEdit Properties { get; }
        public event ButtonPressedEventHandler ButtonClick;

        [Browsable(true)]
        public override string Text { get => editor.Text; set => editor.Text = value; }

        private void AddButton(EditorButton button)
        {
            // Every button shows "..." whatever its Kind, whereas DevExpress draws a glyph for the
            // kind, such as a drop-down arrow for Combo.
            Button control = new Button { Text = "...", Dock = DockStyle.Right, Width = 24 };
            control.Click += (sender, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            Controls.Add(control);
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private readonly ComboBox owner;

        public RepositoryItemComboBox(ComboBox owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Nothing reads these buttons, so none is drawn or raises an event, unlike DevExpress,
        /// which shows the buttons added here.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public ComboBox.ObjectCollection Items => owner.Items;

        public TextEditStyles TextEditStyle
        {
            get => owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard;
            set => owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }

    /// <summary>A drop-down list; an index outside the list selects nothing.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        // The drop-down arrow is the only button drawn, so nothing raises this.
        public event ButtonPressedEventHandler ButtonClick { add { } remove { } }

        public override int SelectedIndex
        {
            get => base.SelectedIndex;
            set => base.SelectedIndex = value >= 0 && value < Items.Count ? value : -1;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly Control owner;

        public RepositoryItemCheckEdit(Control owner)
        {
            this.owner = owner;
        }

        public string Caption { get => owner.Text; set => owner.Text = value; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBar owner;

        public RepositoryItemProgressBar(ProgressBar owner)
        {
            this.owner = owner;
        }

        public int Maximum { get => owner.Maximum; set => owner.Maximum = value; }
        /// <summary>
        /// ShowTitle is only stored; DevExpress draws the progress text when it is true.
        /// </summary>
        public bool ShowTitle { get; set; }
    }

    /// <summary>A progress bar whose Position and Increment raise PositionChanged.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; }
        public event EventHandler PositionChanged;

        public int Position
        {
            get => Value;
            set
            {
                Value = Math.Max(Minimum, Math.Min(Maximum, value));
                PositionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public new void Increment(int step)
        {
            Position = Value + step;
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage { get => (XtraTabPage)SelectedTab; set => SelectedTab = value; }
        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
