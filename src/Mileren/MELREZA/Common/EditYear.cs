using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// A caption label docked left with a drop-down of years. The value is the last day of the
    /// chosen year (a report "for the year"), or null when no year is chosen; a loaded date keeps
    /// its own day and month.
    /// </summary>
    public class EditYear : ControlBase, IValueSupport, IConstraintSupport
    {
        /// <summary>
        /// Years offered back from the current one.
        /// </summary>
        const int YearsBack = 15;

        IContainer components;
        Label label;
        ComboBox combo;
        DateTime? date;
        bool filling;

        public EditYear()
        {
            InitializeComponent();
            FillYears(null);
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

        public override bool AllowEdit
        {
            get { return base.AllowEdit; }
            set
            {
                base.AllowEdit = value;
                combo.Enabled = value;
                TabStop = value;
            }
        }

        #endregion

        #region IValueSupport implementation

        /// <summary>
        /// A boxed DateTime or null. A date in year 1 (the designer's empty DateTime) counts as
        /// no year.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return date; }
            set
            {
                DateTime? d = value == null ? (DateTime?)null : Convert.ToDateTime(value);
                if (d.HasValue && d.Value.Year <= 1)
                    d = null;
                date = d;
                FillYears(d.HasValue ? d.Value.Year : (int?)null);
                combo.SelectedItem = d.HasValue ? (object)d.Value.Year : string.Empty;
            }
        }

        #endregion

        #region IConstraintSupport implementation

        /// <summary>
        /// Character and length rules do not apply: the year is only picked from the list.
        /// </summary>
        public void SetConstraint(ControlConstraint constraint)
        {
        }

        #endregion

        /// <summary>
        /// An empty entry, next year and the years back from this one, plus a loaded year outside
        /// that range.
        /// </summary>
        void FillYears(int? extraYear)
        {
            filling = true;
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.Items.Add(string.Empty);
            int top = DateTime.Today.Year + 1;
            if (extraYear.HasValue && extraYear.Value > top)
                combo.Items.Add(extraYear.Value);
            for (int y = top; y >= top - YearsBack; y--)
                combo.Items.Add(y);
            if (extraYear.HasValue && extraYear.Value < top - YearsBack)
                combo.Items.Add(extraYear.Value);
            combo.EndUpdate();
            filling = false;
        }

        public override string ToString()
        {
            return Caption + ": " + combo.Text;
        }

        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filling)
                return;
            object item = combo.SelectedItem;
            if (item is int)
            {
                int year = (int)item;
                if (date.HasValue && date.Value.Year == year)
                    return;
                // A changed year keeps the day and month of the loaded date, else the year's end.
                date = date.HasValue
                    ? new DateTime(year, date.Value.Month, Math.Min(date.Value.Day, DateTime.DaysInMonth(year, date.Value.Month)))
                    : new DateTime(year, 12, 31);
            }
            else
            {
                if (!date.HasValue)
                    return;
                date = null;
            }
            FireStateChanged();
        }

        private void EditYear_Load(object sender, EventArgs e)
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
            combo = new ComboBox();
            SuspendLayout();
            // 
            // label
            // 
            label.Dock = DockStyle.Left;
            label.Location = new Point(0, 0);
            label.Name = "label";
            label.Size = new Size(97, 22);
            label.TabIndex = 1;
            label.Text = "label";
            label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // combo
            // 
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(97, 0);
            combo.Name = "combo";
            combo.Size = new Size(70, 21);
            combo.TabIndex = 0;
            combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
            // 
            // EditYear
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(combo);
            Controls.Add(label);
            Name = "EditYear";
            Size = new Size(250, 22);
            Load += new EventHandler(EditYear_Load);
            ResumeLayout(false);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The list keeps a year-sized width right after the caption.
            combo.SetBounds(label.Right, 0, Math.Max(0, Math.Min(70, Width - label.Width)), combo.Height);
        }
    }
}
