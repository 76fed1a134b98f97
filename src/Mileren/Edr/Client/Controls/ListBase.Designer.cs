namespace Mileren.Edr.Client.Controls
{
	partial class ListBase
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
			this.pnlList = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pnlList
			// 
			this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlList.BackColor = System.Drawing.SystemColors.Window;
			this.pnlList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlList.Location = new System.Drawing.Point(0, 0);
			this.pnlList.Name = "pnlList";
			this.pnlList.Size = new System.Drawing.Size(150, 150);
			this.pnlList.TabIndex = 0;
			// 
			// ListBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlList);
			this.Name = "ListBase";
			this.ResumeLayout(false);
		}

		#endregion

		protected System.Windows.Forms.Panel pnlList;
	}


}
