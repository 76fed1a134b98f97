using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// A caption label docked left with a date picker (dd.MM.yyyy, calendar drop-down) whose tick
    /// box tells whether a date is set, as in DateTimePickerEx. An unticked picker means no date
    /// (null) and shows DefaultDate greyed out. The framework's own picker is used because the
    /// overlay that DateTimePickerEx draws over it is not shown by Mono's Windows Forms.
    /// </summary>
    public class EditDate : ControlBase, IValueSupport, IConstraintSupport
    {
        IContainer components;
        Label label;
        DateTimePicker picker;
        DateTime defaultDate = DateTime.Today;

        public EditDate()
        {
            InitializeComponent();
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
                return picker.Value.Date;
            }
            set
            {
                DateTime shown = value.HasValue ? value.Value : defaultDate;
                if (shown < picker.MinDate)
                    shown = picker.MinDate;
                if (shown > picker.MaxDate)
                    shown = picker.MaxDate;
                picker.Value = shown;
                picker.Checked = value.HasValue;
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
        /// Character and length rules do not apply to a date: the picker takes only dates in its
        /// own fixed format.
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
            picker = new DateTimePicker();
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
            picker.CustomFormat = "dd.MM.yyyy";
            picker.Format = DateTimePickerFormat.Custom;
            picker.ShowCheckBox = true;
            picker.Location = new Point(97, 0);
            picker.Name = "picker";
            picker.Size = new Size(110, 20);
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
