/*
 * Shows and edits a legal entity's capital, its governing executive body, its managing document
 * and its superior management inside a subject-data frame. The Allow* and Show* properties switch
 * Enabled and Visible on four group boxes and some of their fields. A disabled GroupBox disables
 * its children, so setters that enable a single capital field also keep the funds group enabled.
 * LoadFromDataClass may write a default "brought_date" into the data object before passing it to
 * the base loader. SetControlValue and GetControlValue handle the superior management combo box as
 * plain text and the two capital fields as parsed numbers, and pass every other control to the
 * base class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
	public class FrameLegalSubjectInfo : FrameSubjectData
	{
		/// <summary>
		/// Container released by Dispose, only when disposing and not null.
		/// </summary>
		private IContainer components;

		private EditLabel editGovUnit;
		/// <summary>
		/// Read back as a parsed number in GetControlValue, like editAuthCapital.
		/// </summary>
		private EditLabel editBroughtCapital;
		private EditLabel editAuthCapital;
		/// <summary>
		/// Tagged "brought_date", the key that LoadFromDataClass may fill with a default before the
		/// base load.
		/// </summary>
		private EditDate editDateFundCompletion;
		private EditLabel editGovUnitCode;
		private GroupBox groupBoxFunds;
		private GroupBox groupBoxGovUnit;
		private GroupBox groupBoxAdditional;
		/// <summary>
		/// Its value goes in and out as plain text through the overrides below, never through the
		/// base class.
		/// </summary>
		private ComboBoxDictionary editControlFacility;
		private GroupBox groupBoxManagingPaper;
		private EditLabel eManagingPaperName;
		private EditLabel eManagingPaperNum;
		private EditDate eManagingPaperDateCreate;
		private EditDate eManagingPaperDate;
		/// <summary>
		/// Single-column table with four auto-sized rows: funds in row 0, gov unit in row 1,
		/// managing paper in row 2 and additional in row 3.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;

		public FrameLegalSubjectInfo()
		{
			InitializeComponent();
			// The designer host has no dictionary data, so runtime-only setup is skipped there.
			if (DesignerDetector.IsComponentInDesignMode(this))
				return;
			// Lets the user type text that is not a dictionary entry, and GetControlValue then
			// returns that text as it is.
			editControlFacility.AllowFreeEditing = true;
			editControlFacility.Label.Text = "Вищий орган управління";
		}

		/// <summary>
		/// Setting the value it already has does nothing, so group states changed by the narrower
		/// Allow* setters survive a repeated assignment.
		/// </summary>
		public override bool AllowEdit
		{
			get { return base.AllowEdit; }
			set
			{
				// Group enabling is applied only when the value actually changes.
				if (base.AllowEdit != value)
				{
					CoreSetAllowEdit(value);
					// All four groups follow the overall edit flag, and the narrower setters can
					// adjust them afterwards.
					groupBoxFunds.Enabled = value;
					groupBoxAdditional.Enabled = value;
					groupBoxGovUnit.Enabled = value;
					groupBoxManagingPaper.Enabled = value;
				}
			}
		}

		/// <summary>
		/// »змен€ет доступность дл€ редактировани€ капитала.
		/// </summary>
		public bool AllowEditCapital
		{
			// Reports the group, not the fields. Example: after AllowEditCapital = false and then
			// AllowEditBroughtCapital = true, this reads true even though editAuthCapital is still
			// disabled.
			get { return groupBoxFunds.Enabled; }
			set
			{
				// The group and all three capital fields are set together.
				groupBoxFunds.Enabled = value;
			    editAuthCapital.Enabled = value;
				editDateFundCompletion.Enabled = value;
				editBroughtCapital.Enabled = value;
			}
		}

		/// <summary>
		/// –азрешение ректировать парметры об органе управлени€.
		/// </summary>
		public bool AllowEditGovUnit
		{
			get { return groupBoxGovUnit.Enabled; }
			set { groupBoxGovUnit.Enabled = value; }
		}

		/// <summary>
		/// –азрешение ректировать дополнительную информацию
		/// </summary>
		public bool AllowEditAdditional
		{
			get { return groupBoxAdditional.Enabled; }
			set { groupBoxAdditional.Enabled = value; }
		}

		/// <summary>
		/// »змен€ет доступность дл€ редактировани€ прошедшего в░тока капитала▒.
		/// </summary>
		public bool AllowEditBroughtCapital
		{
			// Reads the field's own Enabled, which in Windows Forms is also false while the funds
			// group is disabled.
			get { return editBroughtCapital.Enabled; }
			set
			{
			    // The group must stay enabled while capital editing is allowed. A disabled
			    // GroupBox disables every child, including the other capital fields.
			    groupBoxFunds.Enabled = value || AllowEditCapital;
				// Example: with AllowEditCapital false, setting true here enables the group, but
				// editAuthCapital and editDateFundCompletion keep their own disabled state, so
				// only this field becomes editable.
				editBroughtCapital.Enabled = value;
			}
		}

        /// <summary>
        /// Toggles only the managing paper group, and its four fields follow it.
        /// </summary>
        public bool AllowEditManagingPapers
	    {
	        get { return groupBoxManagingPaper.Enabled; }
	        set { groupBoxManagingPaper.Enabled = value; }
	    }

        /// <summary>
		/// »змен€ет доступность дл€ внесени€ произвольных изменений.
		/// </summary>
		public bool AllowChangeOther
		{
			// Reads the same field as AllowEditBroughtCapital, so both properties report the same
			// state.
			get { return editBroughtCapital.Enabled; }
			set
			{
				// A disabled group would block the field, so the group is enabled first. It is
				// never disabled here.
				if (value && !groupBoxFunds.Enabled)
					groupBoxFunds.Enabled = true;
				editBroughtCapital.Enabled = value;
			}
		}

		/// <summary>
        /// ѕоказывает или нет группу с дополнительной информацией.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowAdditional
		{
			// The group is hidden in InitializeComponent, which matches the DefaultValue.
			get { return groupBoxAdditional.Visible; }
			set { groupBoxAdditional.Visible = value; }
		}

		/// <summary>
		/// ѕоказывает или нет группу с информацией о руководстве.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowGovUnitInfo
		{
			get { return groupBoxGovUnit.Visible; }
			set
			{
				groupBoxGovUnit.Visible = value;
				// Fill docking is applied only when the group is shown. Hiding it leaves the dock
				// as it was.
				if (value)
					groupBoxGovUnit.Dock = DockStyle.Fill;
			}
		}

        /// <summary>
        /// ѕоказывает или нет группу с информацией о разпор€д. акте.
        /// </summary>
        [DefaultValue(false)]
	    public bool ShowManagingPapers
	    {
	        // Shows or hides the managing paper group in table row 2.
	        get { return groupBoxManagingPaper.Visible; }
	        set { groupBoxManagingPaper.Visible = value; }
	    }

		/// <summary>
		/// «аполн€ем данные начального фрейма на основе данных с объекта.
		/// </summary>
		public override void LoadFromDataClass(IDataClass dc)
		{
			// определ€ем значение "brought_date" по умолчанию дл€ Registering:
			//   Start OPERATION_DATE - дата операции.
			//   ≈сли OPERATION_DATE - не определено то берем тек. дату.
			if (dc["brought_date"] == null && ContainerParamCollection != null &&
				ContainerParamCollection.Exists("op_type") && ContainerParamCollection["op_type"].Value != null)
			{
				// op_type may arrive as a decimal string, so it is parsed as a double and then
				// truncated to long for the operation check.
				var op_type = double.Parse(ContainerParamCollection["op_type"].Value.ToString());
				// Only a registering operation gets the default, and other operation types leave
				// brought_date null.
				if (Operations.IsRegistering((long)op_type))
				{
					// Fallback when there is no REQUEST parameter: one year after today's date,
					// with no time part.
					var operStart = DateTime.Now.Date.AddYears(1);
					// REQUEST has to hold a data object, because its op_date is read below.
					if (ContainerParamCollection.Exists("REQUEST") && ContainerParamCollection["REQUEST"].Value != null)
					{
						var dcRequest = ContainerParamCollection["REQUEST"].Value as IDataClass;
						// op_date is parsed with the current culture. When it is missing or
						// unparsable, the date falls back to today plus one year. Example: op_date
						// 29.02.2016 becomes 28.02.2017, because AddYears clamps to the last day
						// of the month.
						if (dcRequest["op_date"] != null && DateTime.TryParse(dcRequest["op_date"].ToString(), out operStart))
							operStart = operStart.AddYears(1);
						else
							operStart = DateTime.Now.Date.AddYears(1);
					}
					// The default is written into the data object before base.LoadFromDataClass
					// runs, so the "brought_date" control shows it. An existing brought_date is
					// never overwritten.
					dc["brought_date"] = operStart;
				}
			}
			// This must stay after the default is set. Otherwise the control would load the empty
			// value.
			base.LoadFromDataClass(dc);
		}

		/// <summary>
		/// Replaces the base value push for the combo box only.
		/// </summary>
		protected override void SetControlValue(Control control, object value)
		{
			// The combo box is set through Text rather than a dictionary item, so free-edited
			// values that are not in the dictionary still show. A null value clears the text.
			if (control == editControlFacility)
			{
				if (value != null)
					control.Text = value.ToString();
				else
					control.Text = string.Empty;
			}
			else
				base.SetControlValue(control, value);
		}


		/// <summary>
		/// Mirror of SetControlValue: the combo box and both capital fields are read here, and
		/// every other control goes to the base class.
		/// </summary>
		protected override object GetControlValue(Control control)
		{
			if (control == editControlFacility)
			{
				// Text equal to the empty item is stored as null, not as its caption.
				if (editControlFacility.EmptyItem != null &&
					string.Compare(editControlFacility.EmptyItem.ToString(), control.Text) == 0)
					return null;
				// Free-edited text is returned as typed, even when it matches no dictionary item.
				return control.Text;

			}
			// Both capital fields accept up to 13 integer digits and up to 2 decimals, with either
			// '.' or ',' as the separator. They are stored as parsed numbers, not as text.
			if (control == editAuthCapital)
				return CommonUtils.ParseDouble(editAuthCapital.Text);
			if (control == editBroughtCapital)
				return CommonUtils.ParseDouble(editBroughtCapital.Text);
			return base.GetControlValue(control);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is released only on the managed path, and base disposal runs in both
			// cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.editGovUnit = new EditLabel();
			this.editBroughtCapital = new EditLabel();
			this.editAuthCapital = new EditLabel();
			this.editDateFundCompletion = new EditDate();
			this.editGovUnitCode = new EditLabel();
			this.groupBoxFunds = new System.Windows.Forms.GroupBox();
			this.groupBoxGovUnit = new System.Windows.Forms.GroupBox();
			this.groupBoxAdditional = new System.Windows.Forms.GroupBox();
			this.editControlFacility = new ComboBoxDictionary();
			this.groupBoxManagingPaper = new System.Windows.Forms.GroupBox();
			this.eManagingPaperDateCreate = new Mileren.MELREZA.Common.EditDate();
			this.eManagingPaperDate = new Mileren.MELREZA.Common.EditDate();
			this.eManagingPaperNum = new Mileren.MELREZA.Common.EditLabel();
			this.eManagingPaperName = new Mileren.MELREZA.Common.EditLabel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxFunds.SuspendLayout();
			this.groupBoxGovUnit.SuspendLayout();
			this.groupBoxAdditional.SuspendLayout();
			this.groupBoxManagingPaper.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// shapeRectCaption
			// 
			this.shapeRectCaption.Size = new System.Drawing.Size(627, 395);
			// 
			// editGovUnit
			// 
			this.editGovUnit.AllowContent = "";
			this.editGovUnit.AllowEdit = true;
			this.editGovUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right)));
			this.editGovUnit.Caption = "Назва";
			this.editGovUnit.ConstraintTag = null;
			this.editGovUnit.EditColor = System.Drawing.SystemColors.Window;
			this.editGovUnit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
			this.editGovUnit.IsPassword = false;
			this.editGovUnit.LabelWidth = 160;
			this.editGovUnit.Location = new System.Drawing.Point(2, 20);
			this.editGovUnit.MaxLength = null;
			this.editGovUnit.MinLength = null;
			this.editGovUnit.Name = "editGovUnit";
			this.editGovUnit.MultiLine = false;
			this.editGovUnit.ReadOnly = false;
			this.editGovUnit.RegExPattern = "";
			this.editGovUnit.Size = new System.Drawing.Size(611, 21);
			this.editGovUnit.TabIndex = 1;
			this.editGovUnit.Tag = "EXECUTIVE_POWER";
			this.editGovUnit.Value = "";
			// 
			// editBroughtCapital
			// 
			this.editBroughtCapital.AllowContent = "";
			this.editBroughtCapital.AllowEdit = true;
			this.editBroughtCapital.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                    | System.Windows.Forms.AnchorStyles.Right)));
			this.editBroughtCapital.Caption = "Сплачено (грн.)";
			this.editBroughtCapital.ConstraintTag = null;
			this.editBroughtCapital.EditColor = System.Drawing.SystemColors.Window;
			this.editBroughtCapital.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                       System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
			this.editBroughtCapital.IsPassword = false;
			this.editBroughtCapital.LabelWidth = 160;
			this.editBroughtCapital.Location = new System.Drawing.Point(2, 47);
			this.editBroughtCapital.MaxLength = null;
			this.editBroughtCapital.MinLength = null;
			this.editBroughtCapital.Name = "editBroughtCapital";
			this.editBroughtCapital.MultiLine = false;
			this.editBroughtCapital.ReadOnly = false;
		    this.editBroughtCapital.RegExPattern = @"^\d{0,13}(?:[\.\,]\d{0,2})?$";
			this.editBroughtCapital.Size = new System.Drawing.Size(609, 21);
			this.editBroughtCapital.TabIndex = 71;
			this.editBroughtCapital.Tag = "brought_capital";
			this.editBroughtCapital.Value = "";
			// 
			// editAuthCapital
			// 
			this.editAuthCapital.AllowContent = "";
			this.editAuthCapital.AllowEdit = true;
			this.editAuthCapital.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                 | System.Windows.Forms.AnchorStyles.Right)));
			this.editAuthCapital.Caption = "Усього (грн.)";
			this.editAuthCapital.ConstraintTag = null;
			this.editAuthCapital.EditColor = System.Drawing.SystemColors.Window;
			this.editAuthCapital.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                    System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
			this.editAuthCapital.IsPassword = false;
			this.editAuthCapital.LabelWidth = 160;
			this.editAuthCapital.Location = new System.Drawing.Point(2, 20);
			this.editAuthCapital.MaxLength = null;
			this.editAuthCapital.MinLength = null;
			this.editAuthCapital.Name = "editAuthCapital";
			this.editAuthCapital.MultiLine = false;
			this.editAuthCapital.ReadOnly = false;
            this.editAuthCapital.RegExPattern = @"^\d{0,13}(?:[\.\,]\d{0,2})?$";
			this.editAuthCapital.Size = new System.Drawing.Size(609, 21);
			this.editAuthCapital.TabIndex = 70;
			this.editAuthCapital.Tag = "authorized_capital";
			this.editAuthCapital.Value = "";
			// 
			// editDateFundCompletion
			// 
			this.editDateFundCompletion.AllowEdit = true;
			this.editDateFundCompletion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                        | System.Windows.Forms.AnchorStyles.Right)));
			this.editDateFundCompletion.BackColor = System.Drawing.Color.Transparent;
			this.editDateFundCompletion.Background = System.Drawing.Color.Transparent;
			this.editDateFundCompletion.Caption = "Дата закінчення формування";
			this.editDateFundCompletion.ConstraintTag = null;
			this.editDateFundCompletion.Date = null;
			this.editDateFundCompletion.DefaultDate = new System.DateTime(2007, 3, 21, 17, 26, 11, 267);
			this.editDateFundCompletion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                           System.Drawing.GraphicsUnit.Point,
			                                                           ((System.Byte) (204)));
			this.editDateFundCompletion.LabelWidth = 160;
			this.editDateFundCompletion.Location = new System.Drawing.Point(2, 74);
			this.editDateFundCompletion.Name = "editDateFundCompletion";
			this.editDateFundCompletion.Size = new System.Drawing.Size(609, 21);
			this.editDateFundCompletion.TabIndex = 72;
			this.editDateFundCompletion.Tag = "brought_date";
			this.editDateFundCompletion.Value = null;
			// 
			// editGovUnitCode
			// 
			this.editGovUnitCode.AllowContent = "";
			this.editGovUnitCode.AllowEdit = true;
			this.editGovUnitCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                | System.Windows.Forms.AnchorStyles.Right)));
			this.editGovUnitCode.Caption = "Код ЄДРПОУ";
			this.editGovUnitCode.ConstraintTag = null;
			this.editGovUnitCode.EditColor = System.Drawing.SystemColors.Window;
			this.editGovUnitCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                    System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
			this.editGovUnitCode.IsPassword = false;
			this.editGovUnitCode.LabelWidth = 160;
			this.editGovUnitCode.Location = new System.Drawing.Point(2, 47);
			this.editGovUnitCode.MaxLength = null;
			this.editGovUnitCode.MinLength = null;
			this.editGovUnitCode.Name = "editGovUnitCode";
			this.editGovUnitCode.MultiLine = false;
			this.editGovUnitCode.ReadOnly = false;
			this.editGovUnitCode.RegExPattern = "";
			this.editGovUnitCode.Size = new System.Drawing.Size(611, 21);
			this.editGovUnitCode.TabIndex = 74;
			this.editGovUnitCode.Tag = "EXECUTIVE_POWER_CODE";
			this.editGovUnitCode.Value = "";
			// 
			// groupBoxFunds
			// 
			this.groupBoxFunds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                               | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxFunds.AutoSize = true;
			this.groupBoxFunds.Controls.Add(this.editBroughtCapital);
			this.groupBoxFunds.Controls.Add(this.editAuthCapital);
			this.groupBoxFunds.Controls.Add(this.editDateFundCompletion);
			this.groupBoxFunds.Location = new System.Drawing.Point(3, 3);
			this.groupBoxFunds.MinimumSize = new System.Drawing.Size(400, 0);
			this.groupBoxFunds.Name = "groupBoxFunds";
			this.groupBoxFunds.Size = new System.Drawing.Size(621, 115);
			this.groupBoxFunds.TabIndex = 75;
			this.groupBoxFunds.TabStop = false;
			this.groupBoxFunds.Text = "Статутний або складений капітал (статутний фонд)";
			// 
			// groupBoxGovUnit
			// 
			this.groupBoxGovUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxGovUnit.AutoSize = true;
			this.groupBoxGovUnit.Controls.Add(this.editGovUnit);
			this.groupBoxGovUnit.Controls.Add(this.editGovUnitCode);
			this.groupBoxGovUnit.Location = new System.Drawing.Point(3, 124);
			this.groupBoxGovUnit.MinimumSize = new System.Drawing.Size(400, 0);
			this.groupBoxGovUnit.Name = "groupBoxGovUnit";
			this.groupBoxGovUnit.Size = new System.Drawing.Size(621, 88);
			this.groupBoxGovUnit.TabIndex = 76;
			this.groupBoxGovUnit.TabStop = false;
			this.groupBoxGovUnit.Text = "Центральний чи місцевий орган виконавчої влади, до сфери управління якого належить юридична особа";
			// 
			// groupBoxAdditional
			// 
			this.groupBoxAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                    | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxAdditional.AutoSize = true;
			this.groupBoxAdditional.Controls.Add(this.editControlFacility);
			this.groupBoxAdditional.Location = new System.Drawing.Point(3, 328);
			this.groupBoxAdditional.MinimumSize = new System.Drawing.Size(400, 0);
			this.groupBoxAdditional.Name = "groupBoxAdditional";
			this.groupBoxAdditional.Size = new System.Drawing.Size(621, 61);
			this.groupBoxAdditional.TabIndex = 77;
			this.groupBoxAdditional.TabStop = false;
			this.groupBoxAdditional.Text = "Вищий орган управління";
            this.groupBoxAdditional.Visible = false;
			// 
			// editControlFacility
			// 
			this.editControlFacility.ActualityDate = null;
			this.editControlFacility.AllowDrop = true;
			this.editControlFacility.AllowEdit = true;
			this.editControlFacility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                    | System.Windows.Forms.AnchorStyles.Right)));
			this.editControlFacility.CanBeEmpty = true;
			this.editControlFacility.ConstraintTag = null;
			this.editControlFacility.EditColor = System.Drawing.SystemColors.Window;
			this.editControlFacility.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                        System.Drawing.GraphicsUnit.Point,
			                                                        ((System.Byte) (204)));
			this.editControlFacility.LabelWidth = 160;
			this.editControlFacility.Location = new System.Drawing.Point(2, 20);
			this.editControlFacility.Name = "editControlFacility";
			this.editControlFacility.SelectedIndex = -1;
			this.editControlFacility.SelectedItem = null;
			this.editControlFacility.SelectedItemByName = null;
			this.editControlFacility.Size = new System.Drawing.Size(611, 21);
			this.editControlFacility.TabIndex = 74;
			this.editControlFacility.Tag = "SUPERIOR_MANAGEMENT";
			this.editControlFacility.VisibleCaption = true;
			this.editControlFacility.ZDictionary = "SUPERIOR_MANAGEMENT";
			// 
			// groupBoxManagingPaper
			// 
			this.groupBoxManagingPaper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                      | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxManagingPaper.AutoSize = true;
			this.groupBoxManagingPaper.Controls.Add(this.eManagingPaperDateCreate);
			this.groupBoxManagingPaper.Controls.Add(this.eManagingPaperDate);
			this.groupBoxManagingPaper.Controls.Add(this.eManagingPaperNum);
			this.groupBoxManagingPaper.Controls.Add(this.eManagingPaperName);
			this.groupBoxManagingPaper.Location = new System.Drawing.Point(3, 218);
			this.groupBoxManagingPaper.MinimumSize = new System.Drawing.Size(400, 0);
			this.groupBoxManagingPaper.Name = "groupBoxManagingPaper";
			this.groupBoxManagingPaper.Size = new System.Drawing.Size(621, 104);
			this.groupBoxManagingPaper.TabIndex = 1000000;
			this.groupBoxManagingPaper.TabStop = false;
			this.groupBoxManagingPaper.Text = "Дані про розпорядчий акт, на підставі якого внесено зміни до установчого документу органу державної влади, органу місцевого самоврядування";
			// 
			// eManagingPaperDateCreate
			// 
			this.eManagingPaperDateCreate.AllowEdit = true;
			this.eManagingPaperDateCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.eManagingPaperDateCreate.BackColor = System.Drawing.Color.Transparent;
			this.eManagingPaperDateCreate.Background = System.Drawing.Color.Transparent;
			this.eManagingPaperDateCreate.Caption = "Дата створення";
			this.eManagingPaperDateCreate.ConstraintTag = null;
			this.eManagingPaperDateCreate.Date = null;
			this.eManagingPaperDateCreate.DefaultDate = new System.DateTime(2007, 3, 21, 17, 26, 11, 267);
			this.eManagingPaperDateCreate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                             System.Drawing.GraphicsUnit.Point,
			                                                             ((System.Byte) (204)));
			this.eManagingPaperDateCreate.LabelWidth = 100;
			this.eManagingPaperDateCreate.Location = new System.Drawing.Point(381, 63);
			this.eManagingPaperDateCreate.Name = "eManagingPaperDateCreate";
			this.eManagingPaperDateCreate.Size = new System.Drawing.Size(232, 21);
			this.eManagingPaperDateCreate.TabIndex = 80;
			this.eManagingPaperDateCreate.Tag = "MANAGING_PAPER_DATE_CREATE";
			this.eManagingPaperDateCreate.Value = null;
			// 
			// eManagingPaperDate
			// 
			this.eManagingPaperDate.AllowEdit = true;
			this.eManagingPaperDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.eManagingPaperDate.BackColor = System.Drawing.Color.Transparent;
			this.eManagingPaperDate.Background = System.Drawing.Color.Transparent;
			this.eManagingPaperDate.Caption = "Дата";
			this.eManagingPaperDate.ConstraintTag = null;
			this.eManagingPaperDate.Date = null;
			this.eManagingPaperDate.DefaultDate = new System.DateTime(2007, 3, 21, 17, 26, 11, 267);
			this.eManagingPaperDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                       System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
			this.eManagingPaperDate.LabelWidth = 40;
			this.eManagingPaperDate.Location = new System.Drawing.Point(212, 63);
			this.eManagingPaperDate.Name = "eManagingPaperDate";
			this.eManagingPaperDate.Size = new System.Drawing.Size(163, 21);
			this.eManagingPaperDate.TabIndex = 79;
			this.eManagingPaperDate.Tag = "MANAGING_PAPER_DATE";
			this.eManagingPaperDate.Value = null;
			// 
			// eManagingPaperNum
			// 
			this.eManagingPaperNum.AllowContent = "";
			this.eManagingPaperNum.AllowEdit = true;
			this.eManagingPaperNum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                   | System.Windows.Forms.AnchorStyles.Right)));
			this.eManagingPaperNum.Caption = "Номер";
			this.eManagingPaperNum.ConstraintTag = null;
			this.eManagingPaperNum.EditColor = System.Drawing.SystemColors.Window;
			this.eManagingPaperNum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                      System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
			this.eManagingPaperNum.IsPassword = false;
			this.eManagingPaperNum.LabelWidth = 42;
			this.eManagingPaperNum.Location = new System.Drawing.Point(6, 63);
			this.eManagingPaperNum.MaxLength = null;
			this.eManagingPaperNum.MinLength = null;
			this.eManagingPaperNum.Name = "eManagingPaperNum";
			this.eManagingPaperNum.MultiLine = false;
			this.eManagingPaperNum.ReadOnly = false;
			this.eManagingPaperNum.RegExPattern = "";
			this.eManagingPaperNum.Size = new System.Drawing.Size(200, 21);
			this.eManagingPaperNum.TabIndex = 76;
			this.eManagingPaperNum.Tag = "MANAGING_PAPER_NUM";
			this.eManagingPaperNum.Value = "";
			// 
			// eManagingPaperName
			// 
			this.eManagingPaperName.AllowContent = "";
			this.eManagingPaperName.AllowEdit = true;
			this.eManagingPaperName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                   | System.Windows.Forms.AnchorStyles.Right)));
			this.eManagingPaperName.Caption = "Найменування розпорядчого акта";
			this.eManagingPaperName.ConstraintTag = null;
			this.eManagingPaperName.EditColor = System.Drawing.SystemColors.Window;
			this.eManagingPaperName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
			                                                       System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
			this.eManagingPaperName.IsPassword = false;
			this.eManagingPaperName.LabelWidth = 185;
			this.eManagingPaperName.Location = new System.Drawing.Point(5, 34);
			this.eManagingPaperName.MaxLength = null;
			this.eManagingPaperName.MinLength = null;
			this.eManagingPaperName.Name = "eManagingPaperName";
			this.eManagingPaperName.MultiLine = false;
			this.eManagingPaperName.ReadOnly = false;
			this.eManagingPaperName.RegExPattern = "";
			this.eManagingPaperName.Size = new System.Drawing.Size(611, 21);
			this.eManagingPaperName.TabIndex = 75;
			this.eManagingPaperName.Tag = "MANAGING_PAPER_NAME";
			this.eManagingPaperName.Value = "";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoScroll = true;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.groupBoxFunds, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupBoxGovUnit, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.groupBoxAdditional, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.groupBoxManagingPaper, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(627, 395);
			this.tableLayoutPanel1.TabIndex = 1000001;
			// 
			// FrameLegalSubjectInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "FrameLegalSubjectInfo";
			this.Size = new System.Drawing.Size(627, 395);
			this.Tag = "SUBJECT";
			this.Controls.SetChildIndex(this.shapeRectCaption, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.groupBoxFunds.ResumeLayout(false);
			this.groupBoxGovUnit.ResumeLayout(false);
			this.groupBoxAdditional.ResumeLayout(false);
			this.groupBoxManagingPaper.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
