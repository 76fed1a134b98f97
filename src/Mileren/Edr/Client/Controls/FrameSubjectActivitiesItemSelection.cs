/*
 * Extends an item grid with a read-only code column placed first. The constructor adds the column
 * once, outside the designer. Cell formatting then finds each row's object in the grid's data
 * source. The item column shows the object's text. The code column shows the Code of the row's
 * linked activity type, or a red placeholder when that type has no code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Controls
{
    public class FrameSubjectActivitiesItemSelection : FrameItemSelection
    {
        private DataGridViewTextBoxColumn clmnCode;
        private System.ComponentModel.IContainer components;

        public FrameSubjectActivitiesItemSelection()
        {
            InitializeComponent();

            // In the designer the code column is never created, so clmnCode stays null there.
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            // формирование дополнительных колонок
            this.clmnCode = new DataGridViewTextBoxColumn();
            this.clmnCode.HeaderText = "Код";
            this.clmnCode.ReadOnly = true;
            this.clmnCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmnCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // Inserting at position 0 shifts the existing columns right, which is why formatting
            // compares against each column's live Index rather than fixed numbers.
            this.dataGridView.Columns.Insert(0, this.clmnCode);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            IDataClassCollection dcc = dataGridView.DataSource as IDataClassCollection;
            // Rows outside the bound collection, including the header row at index -1, are left to
            // default formatting.
            if (dcc == null || e.RowIndex < 0 || e.RowIndex >= dcc.Count)
                return;

            IDataClass dc = dcc[e.RowIndex];
            if (dc == null)
                return;

            if (e.ColumnIndex == this.colItem.Index)
            {
                e.Value = dc.ToString();
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == this.clmnCode.Index)
            {
                // When a row has no linked activity type, the method returns without setting
                // FormattingApplied, so the code cell keeps its default formatting.
                dc = dc["EXTENDED", "activity_type"] as IDataClass;
                if (dc == null)
                    return;
                if(dc["Code"] != null)
                {
                    e.Value = dc["Code"].ToString();
                }
                else
                {
                    e.Value = "Не визначено";
                    // The style is cloned so the red text applies to this cell only, without
                    // changing the style object the event passed in.
                    DataGridViewCellStyle style = e.CellStyle.Clone();
                    style.ForeColor = Color.Red;
                    e.CellStyle = style;
                }
                e.FormattingApplied = true;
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
