using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// A caption label docked left with a text box filling the rest. The typed text is checked by
    /// a RegularTextBox against the allowed characters (AllowContent) and a regular expression
    /// (RegExPattern); rejected input is rolled back.
    /// </summary>
    public class EditLabel : ControlBase, IValueSupport, IConstraintSupport
    {
        IContainer components;
        Label label;
        RegularTextBox textBox;
        ErrorProvider errorProvider;

        Color editColor = SystemColors.Window;
        string allowContent = "";
        string regExPattern = "";
        int? maxLength;
        int? minLength;
        bool readOnly;
        bool multiLine;

        /// <summary>
        /// Enter pressed in the text box (a single-line box only; a multi-line one takes Enter as
        /// a new line).
        /// </summary>
        public event KeyEventHandler EnterPressed;

        public EditLabel()
        {
            InitializeComponent();
            UpdatePattern();
        }

        #region Properties (delegates)

        public int LabelWidth
        {
            get { return label.Width; }
            set { label.Width = value; }
        }

        [Browsable(true)]
        public string Caption
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// The edited text; null is taken as empty.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value == null ? string.Empty : value; }
        }

        /// <summary>
        /// Background of the text box while it can be edited.
        /// </summary>
        public Color EditColor
        {
            get { return editColor; }
            set
            {
                editColor = value;
                AdjustVisuals();
            }
        }

        /// <summary>
        /// Characters that may be typed; empty allows any. Either the characters themselves
        /// ("0123456789") or groups of them in braces after a class letter ("d{0123456789}").
        /// </summary>
        public string AllowContent
        {
            get { return allowContent; }
            set
            {
                allowContent = value == null ? string.Empty : value;
                UpdatePattern();
            }
        }

        /// <summary>
        /// Regular expression the whole text must match; empty checks nothing.
        /// </summary>
        public string RegExPattern
        {
            get { return regExPattern; }
            set
            {
                regExPattern = value == null ? string.Empty : value;
                textBox.AdditionalPattern = regExPattern;
            }
        }

        /// <summary>
        /// Longest text that can be typed; null is no limit.
        /// </summary>
        public int? MaxLength
        {
            get { return maxLength; }
            set
            {
                maxLength = value;
                textBox.MaxLength = value.HasValue && value.Value > 0 ? value.Value : 32767;
            }
        }

        /// <summary>
        /// Shortest non-empty text; a shorter one is marked when the field is left. Null is no
        /// limit.
        /// </summary>
        public int? MinLength
        {
            get { return minLength; }
            set { minLength = value; }
        }

        public bool IsPassword
        {
            get { return textBox.PasswordChar != '\0'; }
            set { textBox.PasswordChar = value ? '*' : '\0'; }
        }

        public bool MultiLine
        {
            get { return multiLine; }
            set
            {
                multiLine = value;
                textBox.Multiline = value;
                textBox.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
                textBox.AcceptsReturn = value;
                label.TextAlign = value ? ContentAlignment.TopRight : ContentAlignment.MiddleRight;
                UpdatePattern();
            }
        }

        /// <summary>
        /// The text can be read and copied but not changed; unlike AllowEdit the field keeps its
        /// edit colour.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                textBox.ReadOnly = readOnly || !AllowEdit;
            }
        }

        public CharacterCasing CharacterCasing
        {
            get { return textBox.CharacterCasing; }
            set { textBox.CharacterCasing = value; }
        }

        public override bool AllowEdit
        {
            get { return base.AllowEdit; }
            set
            {
                base.AllowEdit = value;
                textBox.ReadOnly = readOnly || !value;
                textBox.TabStop = value;
                TabStop = value;
                AdjustVisuals();
            }
        }

        public TextBox GetTextBox()
        {
            return textBox;
        }

        #endregion

        #region IValueSupport implementation

        /// <summary>
        /// The text, or null when the field is empty; any value is set through its string form.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return textBox.Text.Length == 0 ? null : textBox.Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        #endregion

        #region IConstraintSupport implementation

        /// <summary>
        /// A rule left null in the constraint is not considered and keeps its current setting.
        /// </summary>
        public void SetConstraint(ControlConstraint constraint)
        {
            if (constraint == null)
                return;
            if (constraint.AllowedChars != null)
                AllowContent = constraint.AllowedChars;
            if (constraint.MaxLength != null)
                MaxLength = constraint.MaxLength;
            if (constraint.MinLength != null)
                MinLength = constraint.MinLength;
            if (constraint.TranslateToUppercase != null)
                CharacterCasing = constraint.TranslateToUppercase.Value ? CharacterCasing.Upper : CharacterCasing.Normal;
        }

        #endregion

        /// <summary>
        /// Turns AllowContent into the base pattern of the text box: any text when empty,
        /// otherwise only the allowed characters (and line breaks in a multi-line box).
        /// </summary>
        void UpdatePattern()
        {
            if (string.IsNullOrEmpty(allowContent))
            {
                textBox.Pattern = multiLine ? @"^[\s\S]*$" : @"^.*$";
                return;
            }
            string chars = allowContent;
            MatchCollection groups = Regex.Matches(allowContent, @"\w\{([^}]*)\}");
            if (groups.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Match m in groups)
                    sb.Append(m.Groups[1].Value);
                chars = sb.ToString();
            }
            StringBuilder set = new StringBuilder();
            foreach (char c in chars)
            {
                if (c == '\\' || c == ']' || c == '[' || c == '^' || c == '-')
                    set.Append('\\');
                set.Append(c);
            }
            if (multiLine)
                set.Append(@"\r\n");
            textBox.Pattern = "^[" + set.ToString() + "]*$";
        }

        protected override void AdjustVisuals()
        {
            // When read-only the box takes on the parent's background, or the system control colour
            // if there is no parent, so it looks like static text.
            if (AllowEdit)
                ControlBase.SetBackColorSilent(textBox, editColor, SystemColors.Window);
            else
                ControlBase.SetBackColorSilent(textBox, Parent == null ? SystemColors.Control : Parent.BackColor, SystemColors.Control);
            textBox.ForeColor = AllowEdit ? ForeColor : SystemColors.ControlDark;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            AdjustVisuals();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Height of one line of text; the width is left to the layout.
            return new Size(Width, Math.Max(textBox.PreferredHeight, label.PreferredHeight) + Padding.Vertical);
        }

        public override string ToString()
        {
            return Caption + ": " + Text;
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            errorProvider.SetError(textBox, string.Empty);
            FireStateChanged();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !multiLine && EnterPressed != null)
                EnterPressed(this, e);
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            if (minLength.HasValue && textBox.Text.Length > 0 && textBox.Text.Length < minLength.Value)
                errorProvider.SetError(textBox, string.Format("Мінімальна довжина значення: {0}", minLength.Value));
        }

        private void EditLabel_Load(object sender, EventArgs e)
        {
            // Only the right padding changes, keeping the caption a fixed distance from the box.
            label.Padding = new Padding(label.Padding.Left, label.Padding.Top, ControlBase.LabelRightPadding, label.Padding.Bottom);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            label = new Label();
            textBox = new RegularTextBox();
            errorProvider = new ErrorProvider(components);
            SuspendLayout();
            // 
            // label
            // 
            label.Dock = DockStyle.Left;
            label.Location = new Point(0, 0);
            label.Name = "label";
            label.Size = new Size(97, 21);
            label.TabIndex = 1;
            label.Text = "label";
            label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBox
            // 
            textBox.Dock = DockStyle.Fill;
            textBox.Location = new Point(97, 0);
            textBox.Name = "textBox";
            textBox.Size = new Size(233, 21);
            textBox.TabIndex = 0;
            textBox.TextChanged += new EventHandler(textBox_TextChanged);
            textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox.Leave += new EventHandler(textBox_Leave);
            // 
            // errorProvider
            // 
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            // The mark sits inside the right end of the box, within the control's bounds.
            errorProvider.SetIconAlignment(textBox, ErrorIconAlignment.MiddleRight);
            errorProvider.SetIconPadding(textBox, -20);
            // 
            // EditLabel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(textBox);
            Controls.Add(label);
            Name = "EditLabel";
            Size = new Size(330, 21);
            Load += new EventHandler(EditLabel_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
