
namespace Mileren.Edr.Client.Controls
{
    partial class ListOfFinReports
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle nameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle centerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle valueCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNotes = new DataGridViewNotesColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFValue1 = new DataGridViewNumberColumn();
            this.colFValue2 = new DataGridViewNumberColumn();
            this.colFrpId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormat1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormat2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colName,
                this.colNotes,
                this.colCode,
                this.colFValue1,
                this.colFValue2,
                this.colFrpId,
                this.colFormat1,
                this.colFormat2,
                this.colValue1,
                this.colValue2});
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(774, 479);
            this.gridView.TabIndex = 4;
            this.gridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);
            this.gridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridView_DataBindingComplete);
            this.gridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyUp);
            this.gridView.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.gridView_CellParsing);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            nameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colName.DefaultCellStyle = nameCellStyle;
            this.colName.FillWeight = 300F;
            this.colName.HeaderText = "Name";
            this.colName.MinimumWidth = 300;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colNotes
            // 
            this.colNotes.AdditionalPattern = null;
            this.colNotes.DataPropertyName = "notes";
            centerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colNotes.DefaultCellStyle = centerCellStyle;
            this.colNotes.HeaderText = "Notes";
            this.colNotes.Name = "colNotes";
            // 
            // colCode
            // 
            this.colCode.DataPropertyName = "Code";
            this.colCode.DefaultCellStyle = centerCellStyle;
            this.colCode.FillWeight = 70F;
            this.colCode.HeaderText = "Code";
            this.colCode.MinimumWidth = 70;
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            this.colCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCode.Width = 70;
            // 
            // colFValue1
            // 
            this.colFValue1.AdditionalPattern = null;
            this.colFValue1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFValue1.DataPropertyName = "FValue1";
            valueCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            valueCellStyle.NullValue = null;
            this.colFValue1.DefaultCellStyle = valueCellStyle;
            this.colFValue1.HeaderText = "FValue1";
            this.colFValue1.Name = "colFValue1";
            // 
            // colFValue2
            // 
            this.colFValue2.AdditionalPattern = null;
            this.colFValue2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFValue2.DataPropertyName = "FValue2";
            this.colFValue2.DefaultCellStyle = valueCellStyle;
            this.colFValue2.HeaderText = "FValue2";
            this.colFValue2.Name = "colFValue2";
            // 
            // colFrpId
            // 
            this.colFrpId.DataPropertyName = "frp_id";
            this.colFrpId.HeaderText = "FRP_ID";
            this.colFrpId.Name = "colFrpId";
            this.colFrpId.ReadOnly = true;
            this.colFrpId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFrpId.Visible = false;
            // 
            // colFormat1
            // 
            this.colFormat1.DataPropertyName = "format1";
            this.colFormat1.HeaderText = "Format1";
            this.colFormat1.Name = "colFormat1";
            this.colFormat1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFormat1.Visible = false;
            // 
            // colFormat2
            // 
            this.colFormat2.DataPropertyName = "format2";
            this.colFormat2.HeaderText = "Format2";
            this.colFormat2.Name = "colFormat2";
            this.colFormat2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFormat2.Visible = false;
            // 
            // colValue1
            // 
            this.colValue1.DataPropertyName = "value1";
            this.colValue1.HeaderText = "Value1";
            this.colValue1.Name = "colValue1";
            this.colValue1.ReadOnly = true;
            this.colValue1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValue1.Visible = false;
            // 
            // colValue2
            // 
            this.colValue2.DataPropertyName = "value2";
            this.colValue2.HeaderText = "Value2";
            this.colValue2.Name = "colValue2";
            this.colValue2.ReadOnly = true;
            this.colValue2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValue2.Visible = false;
            // 
            // ListOfFinReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gridView);
            this.Name = "ListOfFinReports";
            this.Size = new System.Drawing.Size(774, 479);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private DataGridViewNotesColumn colNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private DataGridViewNumberColumn colFValue1;
        private DataGridViewNumberColumn colFValue2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFrpId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormat1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormat2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue2;
    }
}
