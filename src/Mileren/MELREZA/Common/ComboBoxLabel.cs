/*
 * A composite control that pairs a caption label docked on the left with a combo box filling the
 * rest. Changes in the combo's selected index raise the base StateChanged event. Closing the
 * drop-down raises StateChangeCommit, but only when the index differs from the last committed one.
 * Setting Value loads list items and default text from a ParamCollection, while reading Value
 * returns the combo's current text. With ValidateText on, leaving the combo with text that matches
 * no list item clears it and shows a warning dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
    public class ComboBoxLabel : ControlBase, IValueSupport
    {
        IContainer components;
        Label label;
        ComboBox combo;

        #region Properties (delegates)

        public int LabelWidth
        {
            get { return label.Width; }
            set
            {
                label.Width = value;
                // The combo is placed 24 pixels past the label and shrunk so its right edge stays
                // at the control's width: with a width of 330 and a label width of 100, the combo
                // starts at x 124 and is 206 wide.
                combo.Location = new Point(value + 24, combo.Location.Y);
                combo.Size = new Size(Width - value - 24, combo.Size.Height);
            }
        }

        [Browsable(true)]
        public Label Label { get { return label; } }
        public ComboBoxStyle DropDownStyle
        {
            get { return combo.DropDownStyle; }
            set { combo.DropDownStyle = value; }
        }
        public AutoCompleteMode AutoComplete
        {
            get { return combo.AutoCompleteMode; }
            set { combo.AutoCompleteMode = value; }
        }
        [Browsable(true)]
        public string Caption
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
        [Browsable(true)]
        public ComboBox ComboBox { get { return combo; } }
        #endregion

        /// <summary>
        /// SelectedIndex is never -2, so the first drop-down close always counts as a committed
        /// change, even when nothing is selected (-1).
        /// </summary>
        int prevSelectionId = -2;

        #region Custom Events

        public event EventHandler StateChangeCommit;
        protected void FireStateChangeCommit()
        {
            if (StateChangeCommit != null) StateChangeCommit(this, EventArgs.Empty);
        }

        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            set
            {
                // Only a real change recolours the combo and resets tab stops, so setting the same
                // value again does nothing.
                if(AllowEdit != value)
                {
                    base.AllowEdit = value;
                    combo.TabStop = value;
                    TabStop = value;

                    // When editing is off, the combo takes the parent's back colour, or the system
                    // Control colour if there is no parent. If that assignment throws,
                    // SetBackColorSilent reassigns the combo's current colour.
                    ControlBase.SetBackColorSilent(combo,value ? SystemColors.Window : this.Parent == null ? SystemColors.Control : Parent.BackColor);
                    combo.ForeColor = value ? SystemColors.ControlText : SystemColors.ControlDark;
                }
            }
        }


        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }

        #endregion

        public ComboBoxLabel()
        {
            InitializeComponent();
        }
        #region skin

        void ComboBoxLabel_Load(object sender, EventArgs e)
        {
            // Only the right padding changes, to the shared LabelRightPadding; the other sides
            // keep their padding.
            label.Padding = new Padding(label.Padding.Left, label.Padding.Top, ControlBase.LabelRightPadding, label.Padding.Bottom);
        }

        public override string ToString()
        {
            // Gives "Caption: text", for example "City: Lviv".
            return Caption + ": " + ComboBox.Text;
        }

        #endregion

        #region Validation

        bool mValidateText;
        public bool ValidateText
        {
            get { return mValidateText; }
            set
            {
                mValidateText = value;
            }
        }

        #endregion

        #region IValueSupport implementation
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public object Value
        {
            get
            {
                return ComboBox.Text;
            }
            set
            {
                // A null value leaves the list as it is, but any other type that is not a
                // ParamCollection throws.
                if (value == null)
                    return;

                ParamCollection pc = value as ParamCollection;
                if (pc == null)
                    throw new ArgumentException("Для встановлення значення ComboBoxLabel необхідний ParamCollection");

                // The "items" entry must hold a Hashtable; only its keys are used, in Hashtable
                // enumeration order. They are appended to the existing items, and the "def" entry
                // must be a string.
                Hashtable items = (Hashtable)pc["items"].Value;
                if (items == null)
                    return;

                foreach (DictionaryEntry de in items)
                    ComboBox.Items.Add(de.Key);
                ComboBox.Text = (string)pc["def"].Value;
            }
        }
        #endregion

        private void combo_Leave(object sender, EventArgs e)
        {
            // Validation applies only when ValidateText is set, no list item is selected and the
            // typed text is non-empty.
            if (mValidateText && ComboBox.SelectedItem == null && !string.IsNullOrEmpty(ComboBox.Text))
            {
                ComboBox.Text = "";
		        MessageOk mess = new MessageOk("Невірно визначена назва об'єкта '" + label.Text + "'", "Попередження");
		        mess.ShowDialog();
            }
        }

        private void combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Compared with the last committed index rather than the previous index, so reopening
            // and closing on the same item raises nothing.
            if (prevSelectionId != combo.SelectedIndex)
            {
                prevSelectionId = combo.SelectedIndex;
                FireStateChangeCommit();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Leave, SelectedIndexChanged and DropDownClosed; DropDownClosed is the event that
        /// drives the commit handler.
        /// </summary>
        private void InitializeComponent()
        {
            label = new Label();
            combo = new ComboBox();
            SuspendLayout();
            // 
            // label
            // 
            label.Dock = DockStyle.Left;
            label.Location = new Point(0, 0);
            label.Name = "label";
            label.Size = new Size(97, 21);
            label.TabIndex = 8;
            label.Text = "label";
            label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // combo
            // 
            combo.AutoCompleteMode = AutoCompleteMode.Suggest;
            combo.AutoCompleteSource = AutoCompleteSource.ListItems;
            combo.BackColor = SystemColors.Window;
            combo.Dock = DockStyle.Fill;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.FormattingEnabled = true;
            combo.Location = new Point(97, 0);
            combo.Margin = new Padding(1);
            combo.Name = "combo";
            combo.Size = new Size(233, 21);
            combo.TabIndex = 7;
            combo.Leave += new EventHandler(combo_Leave);
            combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
            combo.DropDownClosed += new EventHandler(combo_SelectionChangeCommitted);
            // 
            // ComboBoxLabel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(combo);
            Controls.Add(label);
            Name = "ComboBoxLabel";
            Size = new Size(330, 21);
            Load += new EventHandler(ComboBoxLabel_Load);
            ResumeLayout(false);
        }
    }
}
