/*
 * Shows an address as read-only text beside a caption, with a "..." button that opens an address
 * frame in an OK/Cancel dialog. The stored address lives in mAddr and is displayed through its
 * ToString. Space in the text box opens the dialog, and Backspace or Delete clear the address when
 * AllowEdit is on. Every text change outside design mode raises FireStateChanged, so both dialog
 * results and clears notify listeners.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Forms;

namespace Mileren.MELREZA.Common
{
	public partial class EditATU : ControlBase
	{
		/// <summary>
		/// The current address; the Address getter hides it when its ToString is empty.
		/// </summary>
		IDataClass mAddr;
		bool enableDenormalizedAddress;
		bool mUkraineOnly=true;

		#region properties

		public System.Drawing.Color EditColor
		{
			get {return textBox.BackColor;}
			set {textBox.BackColor = value;}
		}
		public bool EnableDenormalizedAddress
		{
			get {return enableDenormalizedAddress;}
			set {enableDenormalizedAddress = value;}
		}

		public bool UkraineOnly
		{
			get {return mUkraineOnly;}
			set {mUkraineOnly = value;}
		}

		public int LabelWidth
		{
			get {return labelAddress.Width;}
			set {labelAddress.Width = value;}
		}

		[Browsable(true)]
		public override bool AllowEdit
		{
			get {return base.AllowEdit;}
			set 
			{
				base.AllowEdit = value;

				textBox.TabStop=value;
				TabStop=value;
				textBox.TabStop=value;
				buttonOpenAddress.TabStop=false;
				// The text box is always read-only, so the dialog and the clear keys are the only
				// ways to change the address; the colour only signals whether editing is allowed.
				textBox.ForeColor=value?SystemColors.ControlText:SystemColors.ControlDark;
				textBox.ReadOnly=true;
				ControlBase.SetBackColorSilent(textBox, Color.AliceBlue);
			}
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonOpenAddress;

		[Bindable(true)]
		public EditATU()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			enableDenormalizedAddress = false;
		}

		public string Caption
		{
			get
			{
				return labelAddress.Text;
			}
			set
			{
				labelAddress.Text = value;
			}
		}

		public IDataClass Address
		{
			// An address whose ToString is empty, for example "", is reported as null even though
			// mAddr still holds it.
			get {return (mAddr==null || string.IsNullOrEmpty(mAddr.ToString()))? null : mAddr;}
			set 
			{
				// In design mode the assignment is ignored entirely.
				if (!DesignerDetector.IsComponentInDesignMode(this))
				{
					mAddr = value;
					// A null value clears mAddr but leaves the old text shown, which is why
					// ClearAddress also empties the text box.
					if (mAddr!=null)
					{
						textBox.Text = mAddr.ToString();
					}
				}
			}
		}

		public void ClearAddress()
		{
			Address=null;
			textBox.Text="";
		}

		private void buttonOpenAddress_Click(object sender, System.EventArgs e)
		{
			// The frame gets a clone, and mAddr is only reassigned on OK, so Cancel leaves mAddr
			// unchanged.
			IDataClass addr=mAddr==null?null:(IDataClass)((ICloneable)mAddr).Clone();

			FrameAddress frmAddress;
			DialogOkCancel dg;

			bool mCanEdit;

			using (CursorStack cs=new CursorStack())
			{
				// Editing needs a non-empty parameter set with neither a true VIEW_ONLY nor
				// ARCHIVE_OPERATION, and AllowEdit on.
				mCanEdit = (ParamSet.Count!=0 && !(ParamSet.Exists("VIEW_ONLY") && (bool)ParamSet["VIEW_ONLY"].Value) && !ParamSet.Exists("ARCHIVE_OPERATION") && AllowEdit);

				frmAddress = new FrameAddress(addr, !mUkraineOnly, enableDenormalizedAddress, AllowEdit,mCanEdit);

				dg = new DialogOkCancel(Caption, "Визначення адреси", "Рухаючись з верхньої області до нижньої, заповніть необхідні поля");
				dg.MaximizeBox=false;
				dg.AcceptButton=null;
				dg.VisibleLeftPanel=false;
				dg.FormBorderStyle=FormBorderStyle.Sizable;
				//------------ заполняем поля фрема в соотвествии с контекстом вызова  --------------\\
				dg.AttachFrame = frmAddress;
				// Taken after AttachFrame, so the dialog cannot be shrunk below its size with the
				// frame attached.
				dg.MinimumSize=dg.Size;
				frmAddress.Enabled=AllowEdit;

				// Without AllowEdit the dialog becomes a view with a single button and a disabled
				// frame.
				if (!AllowEdit) 
				{
					frmAddress.Enabled=false;
					dg.OnlyOneButton=true;
					dg.Description="";
					dg.Caption="Перегляд адреси";
				}
				else 
				{
					frmAddress.Enabled=true;
					dg.OnlyOneButton=false;
				}
			}

			if (dg.ShowDialog()==DialogResult.OK)
			{
				// On OK a null result still replaces the stored address and clears the shown text,
				// and the Address getter then returns null.
				mAddr=frmAddress.Address;
				if (mAddr!=null)
				{
					textBox.Text = mAddr.ToString();
				}
				else
				{
					textBox.Text = "";
				}
			}
		}

		private void textBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Space)
			{
				buttonOpenAddress_Click(sender,e);
			}
			// Character 8 is Backspace; this check is separate from the Space check above.
			if (e.KeyChar == (char)8 && AllowEdit)
			{
				ClearAddress();
			}
		}

		private void textBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && AllowEdit)
			{
				ClearAddress();
			}
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			if (!DesignerDetector.IsComponentInDesignMode(this))
				FireStateChanged();
		}

		private void EditATU_Load(object sender, System.EventArgs e)
		{
			// Only the right padding changes, leaving a 3-pixel gap between the right-aligned
			// caption and the text box.
			labelAddress.Padding=new Padding(labelAddress.Padding.Left,labelAddress.Padding.Top,3,labelAddress.Padding.Bottom);
		}
	}
}
