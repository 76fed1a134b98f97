namespace Mileren.Edr.Client.Controls
{
    partial class FrameSettings
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewEx = new Mileren.Edr.Client.Controls.DataGridViewEx();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToOrderColumns = true;
            this.dataGridViewEx.Columns.AddRange
            (
                this.columnName,
                this.DisplayName,
                this.columnValue
            );
            this.dataGridViewEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEx.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.RowHeadersWidth = 20;
            this.dataGridViewEx.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewEx.RowTemplate.Height = 20;
            this.dataGridViewEx.Size = new System.Drawing.Size(496, 228);
            this.dataGridViewEx.TabIndex = 0;
            // 
            // columnName
            // 
            this.columnName.DataPropertyName = "key";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.columnName.DefaultCellStyle = dataGridViewCellStyle1;
            this.columnName.FillWeight = 50F;
            this.columnName.HeaderText = "Налаштування";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            this.columnName.Visible = false;
            this.columnName.Width = 50;
            // 
            // DisplayName
            // 
            this.DisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DisplayName.DataPropertyName = "name";
            this.DisplayName.FillWeight = 104.1009F;
            this.DisplayName.HeaderText = "Назва налаштувань";
            this.DisplayName.Name = "DisplayName";
            this.DisplayName.ReadOnly = true;
            // 
            // columnValue
            // 
            this.columnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnValue.DataPropertyName = "value";
            dataGridViewCellStyle2.Format = "*";
            dataGridViewCellStyle2.NullValue = null;
            this.columnValue.DefaultCellStyle = dataGridViewCellStyle2;
            this.columnValue.FillWeight = 107.3205F;
            this.columnValue.HeaderText = "Значення";
            this.columnValue.MinimumWidth = 100;
            this.columnValue.Name = "columnValue";
            // 
            // FrameSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.dataGridViewEx);
            this.Name = "FrameSettings";
            this.Size = new System.Drawing.Size(496, 228);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Mileren.Edr.Client.Controls.DataGridViewEx dataGridViewEx;
        private System.Windows.Forms.DataGridViewColumn columnName;
        private System.Windows.Forms.DataGridViewColumn DisplayName;
        private System.Windows.Forms.DataGridViewColumn columnValue;
    }
}
