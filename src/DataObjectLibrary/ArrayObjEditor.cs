/*
 * A dialog that lists each row of a DataTable as a checkable entry and returns a table holding
 * only the checked rows. Setting ParamValue stores the table and fills the list through SetData.
 * Reading it calls GetData, which rebuilds a table from the stored one. ParamValue must therefore
 * be set before it is read, because GetData copies the stored table. The OK and Cancel buttons
 * only set the dialog result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataObjectLibrary
{
	public class ArrayObjEditor : System.Windows.Forms.Form, IParamEditor
	{
		private System.Windows.Forms.Panel pnlButton;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.CheckedListBox chlbxData;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ArrayObjEditor()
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

		/// <summary>
		/// PUBLIC
		///   Разрешено иключительно тип System.Data.DataTable
		/// </summary>
		public object ParamValue
		{
			get 
			{
				return this.GetData();
			}
			set 
			{
				// A value that is not a DataTable makes this cast throw InvalidCastException. A
				// null passes the cast and then fails inside SetData when it reads the rows.
				this.SetData((System.Data.DataTable)value);
			}
		}

		/// <summary>
		/// Description параметра
		/// </summary>
		public string ParamDescription
		{
			get 
			{
				return lblHeader.Text;
			}
			set
			{
				lblHeader.Text = value;
			}
		}

		#region Windows Form Designer generated code
		private System.Data.DataTable table = null;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlButton = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblHeader = new System.Windows.Forms.Label();
			this.chlbxData = new System.Windows.Forms.CheckedListBox();
			this.pnlButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.Add(this.btnOk);
			this.pnlButton.Controls.Add(this.btnCancel);
			this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButton.DockPadding.All = 8;
			this.pnlButton.Location = new System.Drawing.Point(4, 254);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new System.Drawing.Size(256, 40);
			this.pnlButton.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(173, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Отмена";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOk.Location = new System.Drawing.Point(98, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ok";
			// 
			// lblHeader
			// 
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Location = new System.Drawing.Point(4, 4);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(256, 23);
			this.lblHeader.TabIndex = 2;
			this.lblHeader.Text = "Header";
			// 
			// chlbxData
			// 
			this.chlbxData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chlbxData.Location = new System.Drawing.Point(4, 27);
			this.chlbxData.Name = "chlbxData";
			this.chlbxData.Size = new System.Drawing.Size(256, 214);
			this.chlbxData.TabIndex = 3;
			// 
			// ArrayObjEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 294);
			this.Controls.Add(this.chlbxData);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.pnlButton);
			this.DockPadding.Left = 4;
			this.DockPadding.Right = 4;
			this.DockPadding.Top = 4;
			this.Name = "ArrayObjEditor";
			this.Text = "ArrayObjEditor";
			this.Load += new System.EventHandler(this.ArrayObjEditor_Load);
			this.pnlButton.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void ArrayObjEditor_Load(object sender, System.EventArgs e)
		{
				
		}

		private System.Data.DataTable GetData()
		{
			// Copy brings over the columns and the rows, and clearing the rows keeps only the
			// schema, so the checked rows can be re-added from their values. With nothing checked,
			// the result has the columns but no rows.
			System.Data.DataTable res = table.Copy();
			res.Rows.Clear();
			foreach(SimpleEntry item in chlbxData.CheckedItems)
			{
				res.Rows.Add(((System.Data.DataRow)item.Data).ItemArray);
			}
			return res;
		}

		private void SetData(System.Data.DataTable Table)
		{
			table = Table;
			foreach(System.Data.DataRow row in this.table.Rows)
			{
				// Each row must have a column named Description. Items are appended without
				// clearing the list, so setting the value twice lists every row twice.
				chlbxData.Items.Add(new SimpleEntry(row["Description"], row, row["Description"].ToString()));				
			}
		}
	}
}
