/*
 * Lists founder subjects in a grid on top of ListSubjects, reporting the FOUNDER role and opening
 * a frame built by name for editing. Outside the designer, the constructor adds one read-only
 * numeric authorized_capital column after InitializeComponent has run.
 */
namespace Mileren.Edr.Client.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Mileren.MELREZA.Common;
    using System.ComponentModel;

    public class FounderList : ListSubjects
    {
        private IContainer components;

        public FounderList()
        {
            this.InitializeComponent();
            // In the designer the extra column is skipped, so the grid shows only what the base
            // sets up.
            if (DesignerDetector.IsComponentInDesignMode(this))
            {
                return;
            }
            this.customizeColumns();
        }

        protected override FrameBase getEditingFrame()
        {
            return (FrameBase)Builder.CreateFrame("FrameFounder");
        }


        /// <summary>
        /// Builds a read-only Double column named "col" plus the property name and inserts it at
        /// colIndex, shifting later columns right; Insert throws if colIndex is greater than the
        /// current column count.
        /// </summary>
        private void addColumn(string dataPropertyName, string headerText, int colIndex)
        {
            DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
            dataGridViewColumn.Name = "col" + dataPropertyName;
            dataGridViewColumn.HeaderText = headerText;
            dataGridViewColumn.ReadOnly = true;
            dataGridViewColumn.DataPropertyName = dataPropertyName;
            dataGridViewColumn.ValueType = typeof(Double);

            gridView.Columns.Insert(colIndex, dataGridViewColumn);
        }

        private void customizeColumns()
        {
            addColumn("authorized_capital", "Статутний фонд, усього", 2);
        }

        protected override SubjectRole subjectRole
        {
            get { return SubjectRole.FOUNDER; }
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
            this.SuspendLayout();
            // 
            // FounderList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FounderList";
            this.Tag = "MEMBERS";
            this.ResumeLayout(false);
        }
    }
}
