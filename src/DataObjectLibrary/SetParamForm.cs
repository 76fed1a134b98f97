/*
 * A modal dialog that shows one ParamObjCollection in a ParamGrid, with OK and Cancel buttons
 * docked in a bottom panel. SetParamList binds the collection, shows the dialog and, only when the
 * result is not Cancel, pushes the grid's edits back with RefreshCollection.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for SetParamForm.
	/// </summary>
	public class SetParamForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private DataObjectLibrary.ParamGrid paramGrid;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetParamForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.paramGrid = new DataObjectLibrary.ParamGrid();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.DockPadding.All = 8;
			this.panel1.Location = new System.Drawing.Point(0, 230);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(472, 40);
			this.panel1.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOk.Location = new System.Drawing.Point(314, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ок";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(389, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Отмена";
			// 
			// paramGrid
			// 
			this.paramGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paramGrid.KeyFieldName = "Назва";
			this.paramGrid.Location = new System.Drawing.Point(0, 0);
			this.paramGrid.Name = "paramGrid";
			this.paramGrid.ParamCollection = null;
            this.paramGrid.ParamCollections = new ParamObjCollection[] { null };
			this.paramGrid.Size = new System.Drawing.Size(472, 230);
			this.paramGrid.TabIndex = 0;
			this.paramGrid.ValueFieldName = "Значення";
			// 
			// SetParamForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 270);
			this.Controls.Add(this.paramGrid);
			this.Controls.Add(this.panel1);
			this.Name = "SetParamForm";
			this.Text = "SetParamForm";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void SetParamList(ParamObjCollection paramsColl)
		{
			paramGrid.ParamCollection = paramsColl;

			// Closing the window with its close box also yields Cancel, so edits are then not
			// pushed back through RefreshCollection.
			if (ShowDialog() == DialogResult.Cancel)
				return;

			paramGrid.RefreshCollection();
		}
	}
}
