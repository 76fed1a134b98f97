/*
 * Shows one selected activity kind as a read-only text summary and lets the user replace it
 * through a selection dialog or clear it with Back or Delete. The dialog is built once and reused;
 * before it opens, this control's own ParamSet is handed to the dialog's frame, and on OK the
 * result is read back from that same collection under SELECTED_ACTIVITIES and assigned to
 * ActivityKind. AllowEdit controls the select button, the text box's read-only state, its colours
 * and whether the control is in the tab order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Mileren.MELREZA.Common;
using Parameters = Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Controls
{
	/// <summary>
	/// Single-value picker for an activity kind: a read-only text summary and a button that opens
	/// the selection dialog.
	/// </summary>
	public class SubjectActivity : ControlBaseDict
	{
		/// <summary>
		/// Backing field for the form property; it stays null until the dialog is first needed and
		/// is then reused for later selections.
		/// </summary>
		private Forms.DialogOkCancel _form;

		private bool allowEdit = false;
		/// <summary>
		/// Backing field for ActivityKind; null means nothing is selected and the text box is
		/// empty.
		/// </summary>
		private IDataClass activityKind;

		#region Constructor

		/// <summary>
		/// Конструктор.
		/// </summary>
		public SubjectActivity()
		{
			InitializeComponent();

			// The handler is attached after InitializeComponent because regularTextBox is created
			// there.
			regularTextBox.KeyDown += new KeyEventHandler(regularTextBox_KeyDown);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The dialog is created once and reused, but ActualityDate is copied to it on every access
		/// so a changed date is used.
		/// </summary>
		private Forms.DialogOkCancel form
		{
			get
			{
				if (_form == null)
				{
					// Форма
					_form = new Forms.DialogOkCancel("Види діяльності", string.Empty, "Оберіть один елемент зі списку");
					_form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;

					_form.VisibleLeftPanel = false;
					_form.AttachFrame = new FrameActivitiesSelection(ActualityDate);
					// The initial size becomes the minimum, so the sizable dialog can only grow.
					_form.MinimumSize = _form.Size;
				}
				ConversionUtils.SetProperty(_form.AttachFrame, "ActualityDate", ActualityDate);
				return _form;
			}
		}

		/// <summary>
		/// Доступность редактирования.
		/// </summary>
		public override bool AllowEdit
		{
			get
			{
				return allowEdit;
			}
			set
			{
				// The field is set before updateButtons, because that method reads allowEdit
				// rather than the new value.
				allowEdit = value;
				updateButtons();

				regularTextBox.ReadOnly = !value;
				regularTextBox.TabStop = value;
				// With value false, both the text box and the control itself leave the tab order.
				base.TabStop = value;
				// Without a parent the disabled colour falls back to SystemColors.Control.
				ControlBase.SetBackColorSilent(regularTextBox, value ? SystemColors.Window : (base.Parent == null) ? SystemColors.Control : Parent.BackColor);
				regularTextBox.ForeColor = (value ? SystemColors.ControlText : SystemColors.ControlDark);
			}
		}

		private void updateButtons()
		{
			buttonSelect.Enabled = allowEdit;
		}
		/// <summary>
		/// Выбранный элемент.
		/// </summary>
		public IDataClass ActivityKind
		{
			get
			{
				return activityKind;
			}

			set
			{
				activityKind = value;

				// Assigning null clears the text in the box.
				if (value == null)
				{
					regularTextBox.Text = string.Empty;
				}
				else
				{
					// Example: code "A1" and name "B" give "Код - A1, Назва - B"; with code null
					// the text begins with ", Назва - B", and with both null it is empty.
					StringBuilder text = new StringBuilder();
					if (activityKind["code"] != null)
					{
						text.Append("Код - ");
						text.Append(activityKind["code"]);
					}

					if (activityKind["name"] != null)
					{
						text.Append(", Назва - ");
						text.Append(activityKind["name"]);
					}

					regularTextBox.Text = text.ToString();
				}
			}
		}

		#endregion

		#region Handlers

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			using (CursorStack cursorStack = new CursorStack())
			{
				// коллекция с всключениями
				IDataClassCollection excludeItems = DCFactory.CreateDataClassCollection();

				if (ActualityDate != null)
				{
					form.AttachFrame.ParamSet.Add("ACTUALITY_DATE", ActualityDate, false, true);
				}

				// The exclusion list is always empty here and is cleared again after OK.
				ParamSet.Add("EXCLUDE_ITEMS", excludeItems, false, true);

				// The frame uses this control's ParamSet itself, replacing the ACTUALITY_DATE
				// collection set on the line above.
				form.AttachFrame.ParamSet = ParamSet;

				if (form.ShowDialog() == DialogResult.OK)
				{
					excludeItems.Clear();

					// If the frame returned no SELECTED_ACTIVITIES, the previous ActivityKind
					// stays, but a state change is still fired.
					if (form.AttachFrame.ParamSet.Exists("SELECTED_ACTIVITIES"))
					{
						IDataClass selected_items = form.AttachFrame.ParamSet["SELECTED_ACTIVITIES"].Value as IDataClass;

						// A value that is not an IDataClass becomes null here, which clears the
						// selection and the text.
						ActivityKind = selected_items;
					}

					FireStateChanged();
				}

				// Button state is reapplied from allowEdit whether the dialog ended with OK or
				// not.
				updateButtons();
			}
		}
		#endregion


		void regularTextBox_KeyDown(object sender, KeyEventArgs args)
		{
			// Typing is blocked; only Back and Delete get through when editing is allowed, and they clear the selection.
			args.SuppressKeyPress = true;
			// When editing is not allowed, handleControlKey returns false and every key stays
			// suppressed.
			if (handleControlKey(args))
				args.SuppressKeyPress = false;
		}

		private bool handleControlKey(KeyEventArgs args)
		{
			bool result = false;
			if (!allowEdit)
				return result;
			// KeyData includes modifier keys, so only plain Back or Delete match; for example,
			// Shift+Delete falls through and is suppressed.
			switch (args.KeyData)
			{
				case Keys.Back:
				case Keys.Delete:
					regularTextBox.SelectAll();

					// The selection and its text are cleared and a state change is fired.
					ActivityKind = null;
					FireStateChanged();

					result = true;
					break;
			}
			return result;
		}


		#region Instagator's generated methods

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private Mileren.MELREZA.Common.RegularTextBox regularTextBox;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Button buttonSelect;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.regularTextBox = new Mileren.MELREZA.Common.RegularTextBox();
            this.label = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel.Controls.Add(this.buttonSelect, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.regularTextBox, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.label, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(496, 26);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonSelect.Location = new System.Drawing.Point(429, 3);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(64, 21);
            this.buttonSelect.TabIndex = 4;
            this.buttonSelect.Text = "Вибрати";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // regularTextBox
            // 
            this.regularTextBox.AdditionalPattern = "";
            this.regularTextBox.AllowEdit = true;
            this.regularTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.regularTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.regularTextBox.Location = new System.Drawing.Point(90, 3);
            this.regularTextBox.Name = "regularTextBox";
            this.regularTextBox.Pattern = "^.*$";
            this.regularTextBox.Size = new System.Drawing.Size(333, 20);
            this.regularTextBox.TabIndex = 2;
            this.regularTextBox.WordWrap = false;
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label.Location = new System.Drawing.Point(5, 7);
            this.label.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(81, 13);
            this.label.TabIndex = 3;
            this.label.Text = "Вид діяльності";
            // 
            // SubjectActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SubjectActivity";
            this.Size = new System.Drawing.Size(496, 26);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion
		#endregion

	}
}
