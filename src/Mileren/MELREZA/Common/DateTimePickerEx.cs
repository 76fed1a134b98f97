/*
 * Date entry control that lays a borderless read-only text box and a check box over a WinForms
 * DateTimePicker. The text box shows the date formatted with mDateFormat, and Date parses that
 * text back using a uk-UA culture whose date patterns are set to the same format. PreviewKeyDown
 * writes each typed digit into the DateString buffer at the caret. KeyPress then swallows the
 * character, copies the buffer into the text box and moves the caret. The drop-down calendar is
 * seeded from the text when it opens and writes back only while isOpened is true. Validating marks
 * unparsable dates or dates before MinDate with the ErrorProvider and cancels the focus change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Summary description for DateTimePickerEx.
	/// </summary>
	public class DateTimePickerEx : ControlBase
	{
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox DateBox1;
		private string mDateFormat;
		/// <summary>
		/// Set by every Date assignment; used as the fallback when the text box holds an unparsable
		/// date.
		/// </summary>
		private DateTime LastValidDate;
		private System.Windows.Forms.ErrorProvider DateError;
		private int isCreated;
		/// <summary>
		/// Caret index chosen in PreviewKeyDown; KeyPress puts the caret at SelStart + 1, so -1
		/// means position 0.
		/// </summary>
		private int SelStart;
		/// <summary>
		/// Edit buffer that KeyPress copies into the text box; it is reset to the formatted text on
		/// each Date assignment.
		/// </summary>
		private string DateString;
		private bool isError;
		/// <summary>
		/// True between the calendar's DropDown and CloseUp; only then do calendar value changes
		/// write back into Date.
		/// </summary>
		private bool isOpened;
		private System.Drawing.Color mCheckedColor = Color.LightGray;

		private event EventHandler updateValue;

		public string CustomFormat
		{
			get
			{
				return mDateFormat;
			}
			set
			{
				// Reads the date under the old format before switching, then re-renders it.
				// Example: text "05.03.2024" with "dd.MM.yyyy" and new format "yyyy-MM-dd" gives
				// "2024-03-05". If the current text doesn't parse, LastValidDate is re-rendered
				// instead.
				DateTime da = System.DateTime.Now;
				try
				{
					DateTime dt = this.Date;
					da=this.Date;
				}
				catch(System.FormatException) {
					da=this.LastValidDate;
				}
				mDateFormat = value;
				this.Date=da;
			}
		}

		/// <summary>
		/// Occurs when calendar value changed.
		/// </summary>
		public event EventHandler ValueChanged
		{
			add
			{
				// Subscriptions are guarded by a lock on the instance, so concurrent add and
				// remove calls don't lose handlers.
				lock(this)
				{
					updateValue += value;
				}
			}
			remove
			{
				lock(this)
				{
					if (updateValue != null) updateValue -= value;
				}
			}
		}

		private void FireValueChanged()
		{
			if (updateValue != null)
			{
				updateValue(this, EventArgs.Empty);
			}
		}

		public Color CheckedColor
		{
			set
			{
				mCheckedColor = value;
			}
			get
			{
				return mCheckedColor;
			}
		}

		/// <summary>
		/// Used only by KeyPress and Validating, and kept apart from dateTimePicker2.MinDate.
		/// </summary>
		private DateTime mMinDate;
		/// <summary>
		/// Устанавливает минимальную допустимую дату.
		/// </summary>
		public DateTime MinDate
		{
			set
			{
				mMinDate = value;
			}
			get
			{
				return mMinDate;
			}
		}

		/// <summary>
		/// Присвоение/чтение даты в виде типа DateTime
		/// </summary>
		public DateTime Date
		{
			// Checking the box from EnableDateEdit raises CheckedChanged, which calls
			// EnableDateEdit again. Once isCreated is 1, the text change also raises ValueChanged
			// through DateBox1_TextChanged, so subscribers can see the event more than once per
			// set.
			set
			{
				DateTime d = value;
				this.LastValidDate=value;
				this.DateBox1.Text=d.ToString(mDateFormat);
				this.DateString = this.DateBox1.Text;
				this.EnableDateEdit();
				FireValueChanged(); 
			}
			// Parses the visible text, so it throws FormatException whenever the text is not a
			// valid date in the current format; callers catch that.
			get
			{
				DateTime d;
				System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("uk-UA");
				if (mDateFormat!=null) {
					ci.DateTimeFormat.LongDatePattern = mDateFormat.ToString();
					ci.DateTimeFormat.ShortDatePattern = mDateFormat.ToString();
				}
				d = Convert.ToDateTime(DateBox1.Text.ToString(),ci);
				return d;
			}
		}

		public bool Checked
		{
			set
			{
				// The check box's CheckedChanged handler enables or disables editing before the
				// layout is recomputed.
				checkBox2.Checked = value;
				SetLocation();
				DateTimePickerEx_SizeChanged(null, EventArgs.Empty);
			}
			get
			{
				return checkBox2.Checked;
			}
		}

		public override string Text
		{
			get
			{
				return DateBox1.Text;
			}
		}

		private bool mShowCheckBox;

		public bool ShowCheckBox
		{
			set
			{
				mShowCheckBox = value;
				this.checkBox2.Visible = this.mShowCheckBox;
				// A visible check box starts unchecked (text greyed). A hidden one forces Checked
				// true, so editing is always on.
				if (mShowCheckBox)
				{
					Checked = false;
				}
				else
				{
					Checked = true;
				}
			}
			get
			{
				return mShowCheckBox;
			}
		}

		public string DateStr
		{
			// Re-parses the text, so it throws the same FormatException as Date.
			get	
			{
				return Date.ToString(mDateFormat);
			}
		}

		private string mCaption;


		public string Caption
		{
			get	{return mCaption;}
			set	{mCaption = value; SetLocation();}
		}

		public int CalendarWidth
		{
			set
			{
				// Example: width 154 gives a panel of 131 and a text box of 107.
				this.dateTimePicker2.Width = value;
				panel1.Width = value - 23;
				DateBox1.Width = value - 47;
			}
			get
			{
				return this.dateTimePicker2.Width;
			}
		}

		/// <summary>
		/// isCreated stays 0 until the end, so the initial text set doesn't go through
		/// DateBox1_TextChanged. DisableDateEdit then undoes the checked state that the Date setter
		/// switched on.
		/// </summary>
		public DateTimePickerEx()
		{
			InitializeComponent();

			SetLocation();
			DateTimePickerEx_SizeChanged(null, EventArgs.Empty);

			mDateFormat = "dd.MM.yyyy";
			this.Date = System.DateTime.Today;
			DisableDateEdit();

			DateBox1.BackColor = Color.White;
			panel1.BackColor = Color.White;
			checkBox2.BackColor = Color.White;
			checkBox2.ForeColor = Color.Black;

			this.dateTimePicker2.CalendarMonthBackground = Color.White;


			this.DateError = new System.Windows.Forms.ErrorProvider();
			this.DateError.SetIconAlignment(this.DateBox1, ErrorIconAlignment.MiddleRight);
			this.DateError.SetIconPadding(this.DateBox1, 2);
			this.DateError.BlinkRate = 500;
			this.DateError.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
			this.isCreated = 1;
			this.isOpened = false;
			this.MinDate=DateTime.Parse("01.01.1000");
		}
		public DateTime Value
		{
			get
			{
				return this.Date;
			}
			set
			{
				this.Date=Convert.ToDateTime(value);
			}
		}
	
		private void EnableDateEdit()
		{
			DateBox1.ForeColor = Color.Black;
			if (!checkBox2.Checked)
				checkBox2.Checked = true;
			// Flags unparsable text at the moment editing is switched on.
			try
			{
				DateTime dt = this.Date;
			}
			catch(System.FormatException fe)
			{
				DateError.SetError(DateBox1, "Ви ввели неіснуючу дату!");
				isError = true;
			}
		}

		private void DisableDateEdit()
		{
			DateBox1.ForeColor = Color.DarkGray;
			if (checkBox2.Checked)
				checkBox2.Checked = false;
			RemoveError();
		}

		private void SetLocation()
		{
			// Offsets are relative to the picker; with the check box shown, the text box shifts 18
			// px right to clear it, otherwise 4 px.
			this.dateTimePicker2.Location = new Point(0, dateTimePicker2.Location.Y);

			Point pt = this.dateTimePicker2.Location;
			this.panel1.Location = new Point(pt.X + 2, pt.Y + 2);
			this.checkBox2.Location = new Point(pt.X + 4, pt.Y + 5);
			if (ShowCheckBox)
				this.DateBox1.Location = new Point(pt.X + 18, pt.Y + 2);
			else
				this.DateBox1.Location = new Point(pt.X + 4, pt.Y + 2);
		}


		private void DateTimePickerEx_SizeChanged(object sender, System.EventArgs e)
		{
			// Example: control width 208 gives picker 208, panel 188, and a text box of 151 with
			// the check box or 165 without it.
			this.dateTimePicker2.Size = new Size(this.Size.Width, dateTimePicker2.Size.Height);
			this.panel1.Size = new Size(dateTimePicker2.Size.Width - 19 - 1, panel1.Size.Height);
			if (ShowCheckBox)
				this.DateBox1.Size = new Size(dateTimePicker2.Size.Width - 47 - 10, DateBox1.Size.Height);
			else
				this.DateBox1.Size = new Size(dateTimePicker2.Size.Width - 31 - 12, DateBox1.Size.Height);
		}

		private void dateTimePicker2_ValueChanged(object sender, System.EventArgs e)
		{
			// Value assignments made in KeyPress while the calendar is closed don't come back into
			// Date.
			if (isOpened)
			{
				Date = dateTimePicker2.Value;
				RemoveError();
			}
		}

		private void RemoveError()
		{
			if (isError == true)
			{
				DateError.SetError(DateBox1, "");
				isError = false;
			}
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox2.Checked == true)
				EnableDateEdit();
			else
				DisableDateEdit();
		}

		private void dateTimePicker2_DropDown(object sender, System.EventArgs e)
		{
			// isOpened is set first, so the Value assignment below also passes through
			// dateTimePicker2_ValueChanged. The picker gets the typed date, LastValidDate if the
			// text is unparsable, or today if the candidate is below the picker's MinDate.
			isOpened = true;
			EnableDateEdit();
			try
			{
				if (Date >= dateTimePicker2.MinDate)
					this.dateTimePicker2.Value = Date;
				else
					this.dateTimePicker2.Value = System.DateTime.Today;
			}
			catch(System.FormatException fe)
			{
				if (LastValidDate >= dateTimePicker2.MinDate)
					dateTimePicker2.Value = LastValidDate;
				else
					this.dateTimePicker2.Value = System.DateTime.Today;
			}
		}

		private void DateTimePickerEx_EnabledChanged(object sender, System.EventArgs e)
		{
			this.dateTimePicker2.Enabled = this.Enabled;
			this.panel1.Enabled = this.Enabled;
			this.DateBox1.Enabled = this.Enabled;
			this.checkBox2.Enabled = this.Enabled;
            if (this.Enabled)
            {
                DateBox1.BackColor = Color.White;
                panel1.BackColor = Color.White;
                checkBox2.BackColor = Color.White;
                checkBox2.ForeColor = Color.Black;

                this.dateTimePicker2.CalendarMonthBackground = Color.White;
            }
            else
            {
                DateBox1.BackColor = Color.LightGray;
                panel1.BackColor = Color.LightGray;
                checkBox2.BackColor = Color.LightGray;
                checkBox2.ForeColor = Color.DarkGray;

                this.dateTimePicker2.CalendarMonthBackground = Color.LightGray;
            }
		}

		private void DateBox1_TextChanged(object sender, System.EventArgs e)
		{
			// Suppresses change notifications raised while the constructor is still running.
			if (this.isCreated == 1)
				FireValueChanged();
		}

		private void DateBox1_Enter(object sender, System.EventArgs e)
		{
			// Typing then overwrites from the first character of the date.
			DateBox1.SelectionStart = 0;
		}

		private void DateBox1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			bool isNum = false;
			char newChar = ' ';
			// Ctrl+V or Shift+Insert parses clipboard text with the same culture setup as Date. If
			// parsing fails, the text stays unchanged.
			if (e.KeyCode == Keys.V && e.Control || e.KeyCode == Keys.Insert && e.Shift)
			{
				string getDate;
				IDataObject iData = Clipboard.GetDataObject();
				getDate = iData == null ? "" : Convert.ToString(iData.GetData(DataFormats.Text));
				try
				{
					DateTime result;
					System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("uk-UA");
					if (mDateFormat!=null)
					{
						ci.DateTimeFormat.LongDatePattern = mDateFormat.ToString();
						ci.DateTimeFormat.ShortDatePattern = mDateFormat.ToString();
					}
					result = Convert.ToDateTime(getDate,ci);
					Date = result;
				}
				catch
				{
				}
			}
			if (e.KeyCode == Keys.C && e.Control || e.KeyCode == Keys.Insert && e.Control)
				DateBox1.Copy();
			if (this.Checked == true)
			{
				// Space switches editing off unless an error is shown; SelStart -1 returns the
				// caret to 0.
				if (e.KeyCode == Keys.Space && isError == false)
				{
					DisableDateEdit();
					SelStart = -1;
				}
				else
				{
					// Numpad key codes sit 48 above the digit row, e.g. NumPad5 KeyValue 101
					// becomes 53, '5'.
					if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
					{
						isNum = true;
						newChar = (char)(e.KeyValue - 48);
					}
					if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
					{
						isNum = true;
						newChar = (char)e.KeyValue;
					}
					SelStart = DateBox1.SelectionStart;
					// For non-digits or a caret past the format, decrementing cancels KeyPress's
					// +1 so the caret stays put. Space while in error restores LastValidDate.
					if (SelStart > mDateFormat.Length-1||isNum == false)
					{
						SelStart = SelStart - 1;
						if (isError == true && e.KeyCode == Keys.Space)
							Date = LastValidDate;
					}
					else
					{
						// A caret on a separator skips past it. Example: caret 0 and key '1' on
						// "05.03.2024" gives "15.03.2024", and KeyPress moves the caret to 1.
						if(mDateFormat.Substring(SelStart,1).Equals("."))
							SelStart = SelStart + 1;
						StringBuilder sb = new StringBuilder("");
						sb.Append(DateString.Substring(0,SelStart));
						sb.Append(newChar);
						sb.Append(DateString.Substring(SelStart+1));
						DateString = sb.ToString();
					}
				}
			}
			else
			{
				// While unchecked, space switches editing on.
				if (e.KeyCode == Keys.Space)
					EnableDateEdit();
				SelStart = -1;
			}
		}

		private void DateBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every character is swallowed; text changes come only from DateString.
			e.Handled = true;
			DateBox1.Text = DateString;
			if (SelStart<-1)
				SelStart = -1;
			DateBox1.SelectionStart = SelStart+1;
			try
			{
				// Keeps the closed calendar in sync with the typed date and clears the error once
				// the date reaches MinDate. Unparsable text sends the picker LastValidDate or
				// today instead.
				if (Date >= dateTimePicker2.MinDate)
					dateTimePicker2.Value = Date;
				else
					this.dateTimePicker2.Value = System.DateTime.Today;
				if (Date >= MinDate)
					RemoveError();
			}
			catch
			{
				if(LastValidDate >= dateTimePicker2.MinDate)
					dateTimePicker2.Value = LastValidDate;
				else
					dateTimePicker2.Value = System.DateTime.Today;
			}
		}

		private void checkBox2_Enter(object sender, System.EventArgs e)
		{
			// Highlights the check box while it has focus; Leave restores white.
			checkBox2.BackColor = this.mCheckedColor;
		}

		private void checkBox2_Leave(object sender, System.EventArgs e)
		{
			checkBox2.BackColor = Color.White;
		}

		private void DateTimePickerEx_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DateTime local = DateTime.Today;
			// The date is checked only when active: no check box, or the box is checked.
			if (!this.ShowCheckBox || (this.ShowCheckBox && this.Checked))
			{
				RemoveError();
				try
				{
					local = this.Date;
				}
				catch (System.FormatException exc)
				{
					DateError.SetError(DateBox1, "Ви ввели неіснуючу дату!");
					isError = true;
					e.Cancel = true;
				}
			}
			// local stays today when the date is inactive, so today is what gets compared with
			// MinDate. Example: MinDate 01.01.2000 and text "15.06.1999" shows the message and
			// cancels.
			if (!isError && local < this.MinDate)
			{
				DateError.SetError(DateBox1, "Введена дата меньше мінімальної! Введіть дату більшу за " + this.MinDate.ToShortDateString());
				isError = true;
				e.Cancel = true;
			}
		}

		private void dateTimePicker2_CloseUp(object sender, System.EventArgs e)
		{
			// Stops calendar value changes from writing back into Date.
			isOpened = false;
		}


		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.panel1 = new System.Windows.Forms.Panel();
			this.DateBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.checkBox2.FlatAppearance.BorderSize = 3;
			this.checkBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBox2.Location = new System.Drawing.Point(48, 5);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(12, 11);
			this.checkBox2.TabIndex = 2;
			this.checkBox2.TabStop = false;
			this.checkBox2.UseVisualStyleBackColor = false;
			this.checkBox2.Enter += new System.EventHandler(this.checkBox2_Enter);
			this.checkBox2.Leave += new System.EventHandler(this.checkBox2_Leave);
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.CalendarMonthBackground = System.Drawing.Color.White;
			this.dateTimePicker2.CustomFormat = "dd.MM.yyyy";
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker2.Location = new System.Drawing.Point(42, 0);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(154, 20);
			this.dateTimePicker2.TabIndex = 10;
			this.dateTimePicker2.TabStop = false;
			this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
			this.dateTimePicker2.DropDown += new System.EventHandler(this.dateTimePicker2_DropDown);
			this.dateTimePicker2.CloseUp += new System.EventHandler(this.dateTimePicker2_CloseUp);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel1.Controls.Add(this.DateBox1);
			this.panel1.Location = new System.Drawing.Point(46, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(132, 16);
			this.panel1.TabIndex = 11;
			// 
			// DateBox1
			// 
			this.DateBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.DateBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DateBox1.Location = new System.Drawing.Point(16, 1);
			this.DateBox1.Name = "DateBox1";
			this.DateBox1.ReadOnly = true;
			this.DateBox1.Size = new System.Drawing.Size(95, 13);
			this.DateBox1.TabIndex = 0;
			this.DateBox1.Enter += new System.EventHandler(this.DateBox1_Enter);
			this.DateBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.DateBox1_PreviewKeyDown);
			this.DateBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DateBox1_KeyPress);
			this.DateBox1.TextChanged += new System.EventHandler(this.DateBox1_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 13);
			this.label1.TabIndex = 6;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DateTimePickerEx
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePicker2);
			this.Name = "DateTimePickerEx";
			this.Size = new System.Drawing.Size(208, 22);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.DateTimePickerEx_Validating);
			this.EnabledChanged += new System.EventHandler(this.DateTimePickerEx_EnabledChanged);
			this.SizeChanged += new System.EventHandler(this.DateTimePickerEx_SizeChanged);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
