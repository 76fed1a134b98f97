using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// A caption label docked left with a DateTimePickerEx whose tick box tells whether a date is
    /// set. An unticked picker means no date (null) and shows DefaultDate greyed out.
    /// </summary>
    public class EditDate : ControlBase, IValueSupport, IConstraintSupport
    {
        IContainer components;
        Label label;
        DateTimePickerEx picker;
        DateTime defaultDate = DateTime.Today;

        public EditDate()
        {
            InitializeComponent();
            picker.ShowCheckBox = true;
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
        /// Background of the caption area.
        /// </summary>
        public Color Background
        {
            get { return label.BackColor; }
            set { ControlBase.SetBackColorSilent(label, value, SystemColors.Control); }
        }

        /// <summary>
        /// Date shown, greyed out, while no date is set.
        /// </summary>
        public DateTime DefaultDate
        {
            get { return defaultDate; }
            set
            {
                defaultDate = value;
                if (!picker.Checked)
                    Date = null;
            }
        }

        /// <summary>
        /// Whether a date is set (the picker's tick box).
        /// </summary>
        public bool Checked
        {
            get { return picker.Checked; }
            set { picker.Checked = value; }
        }

        /// <summary>
        /// The chosen date, or null when none is set or the typed text is not a real date.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? Date
        {
            get
            {
                if (!picker.Checked)
                    return null;
                try
                {
                    return picker.Date;
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            set
            {
                // The picker's Date setter ticks the box, so for null the default is shown first
                // and the box unticked afterwards.
                picker.Date = value.HasValue ? value.Value : defaultDate;
                if (!value.HasValue)
                    picker.Checked = false;
            }
        }

        public override bool AllowEdit
        {
            get { return base.AllowEdit; }
            set
            {
                base.AllowEdit = value;
                picker.Enabled = value;
                TabStop = value;
            }
        }

        #endregion

        #region IValueSupport implementation

        /// <summary>
        /// A boxed DateTime or null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return Date; }
            set { Date = value == null ? (DateTime?)null : Convert.ToDateTime(value); }
        }

        #endregion

        #region IConstraintSupport implementation

        /// <summary>
        /// Character and length rules do not apply to a date: the picker accepts only digits in
        /// its own fixed format.
        /// </summary>
        public void SetConstraint(ControlConstraint constraint)
        {
        }

        #endregion

        public override string ToString()
        {
            return Caption + ": " + (Date.HasValue ? Date.Value.ToString("dd.MM.yyyy") : string.Empty);
        }

        private void picker_ValueChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }

        private void EditDate_Load(object sender, EventArgs e)
        {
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
            picker = new DateTimePickerEx();
            SuspendLayout();
            // 
            // label
            // 
            label.BackColor = Color.Transparent;
            label.Dock = DockStyle.Left;
            label.Location = new Point(0, 0);
            label.Name = "label";
            label.Size = new Size(97, 22);
            label.TabIndex = 1;
            label.Text = "label";
            label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // picker
            // 
            picker.Location = new Point(97, 0);
            picker.Name = "picker";
            picker.Size = new Size(110, 22);
            picker.TabIndex = 0;
            picker.ValueChanged += new EventHandler(picker_ValueChanged);
            // 
            // EditDate
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(picker);
            Controls.Add(label);
            Name = "EditDate";
            Size = new Size(207, 22);
            Load += new EventHandler(EditDate_Load);
            ResumeLayout(false);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The picker keeps a date-sized width right after the caption instead of filling the
            // whole row.
            picker.SetBounds(label.Right, 0, Math.Max(0, Math.Min(110, Width - label.Width)), picker.Height);
        }
    }
}
