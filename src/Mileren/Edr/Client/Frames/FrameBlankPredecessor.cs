/*
 * Panel for the predecessor legal entity, built on the legal-subject frame with beige styling and
 * a hidden "?" button. It fills the subject code from the loaded data, or else from the "REQUEST"
 * parameter's nested "SUBJECT". On save it marks the role as Predecessor and adds an "UPDATE"
 * parameter. A fixed set of inherited controls follows the frame's AllowEdit.
 */
namespace Mileren.Edr.Client.Frames {
    using System;
    using System.Windows.Forms;

	public class FrameBlankPredecessor : FrameBlankLegalSubject {
        /// <summary>
        /// Inherited controls switched together by the AllowEdit setter.
        /// </summary>
        Control[]  ctrls;
		/// <summary>
		/// Operation type read from the "REQUEST" parameter during LoadFromDataClass.
		/// </summary>
		int  opType;
        
        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            set
            {
                base.AllowEdit = value;
                // Controls derived from ControlBase get AllowEdit and stay enabled, presumably
                // still readable; other controls such as the checkbox are disabled outright.
                foreach (Control  ctrl in  ctrls)
                {
                    if (ctrl is Mileren.MELREZA.Common.ControlBase)
                    {
                        (ctrl as Mileren.MELREZA.Common.ControlBase).AllowEdit = value;
                    }
                    else
                    {
                        ctrl.Enabled = value;
                    }
                }
            }
        }

        public FrameBlankPredecessor() {
            this.BackColor = System.Drawing.Color.Beige;
            // Filled before InitializeComponent. These controls come from the base frame, whose
            // constructor has already created them.
            this.ctrls = new Control[]
                                {
                                    this.editSubjCode, this.editSubjName, this.editSubjATU, this.dictSubjOlf, this.editFullName,
                                    this.checkBoxOPF,
                                    this.comboOwnType
                                };
            this.InitializeComponent();
            // Runs after InitializeComponent so the designer settings cannot switch the
            // ownership-form dictionary back to editable.
            this.dictSubjOlf.AllowEdit = false;
            this.VisibleButtonFind = false;
        }
        /// <summary>
        /// Loads whatever IDataClass sits in the clicked menu item's Tag. Senders that are not
        /// ToolStripItem are ignored.
        /// </summary>
        private void menuSubject_Click(object sender, EventArgs e) {
            ToolStripItem  item = sender as ToolStripItem;
            if (item == null) {
                return ;
            }
            this.LoadFromDataClass(item.Tag as Mileren.MELREZA.Common.IDataClass);
        }

		#region ICommonDataControl interface
        public override void SaveToDataClass(Mileren.MELREZA.Common.IDataClass dc) {
            // The "UPDATE" parameter is added before the base save so that the base save sees it.
            ParamSet.Add("UPDATE", true, false, true);
			// Role is stored as an int before the base save writes the rest of the subject.
			dc["Sbj_role"] = (int)Mileren.Edr.Client.SubjectRole.Predecessor;
            base.SaveToDataClass(dc);
        }
		
		/// <summary>
		/// The base load runs first; the code field is then overwritten from the data or from the
		/// request.
		/// </summary>
		public override void LoadFromDataClass(Mileren.MELREZA.Common.IDataClass subj_data) {
			base.LoadFromDataClass(subj_data);
			// A "Code" in the supplied data wins; the request is consulted only when that is
			// missing.
			if (subj_data != null && subj_data["Code"] != null) {
				this.editSubjCode.Text = subj_data["Code"].ToString();
            } else if (this.ContainerParamCollection != null && this.ContainerParamCollection.Exists("REQUEST")) {
                Mileren.MELREZA.Common.IDataClass  operation = this.ContainerParamCollection["REQUEST"].Value as Mileren.MELREZA.Common.IDataClass;

				if (operation != null && operation["op_type"] != null)
				{
				    // Parsed as a double before the int cast, so "3" gives 3 and "2.7" gives 2.
				    // double.Parse follows the current culture.
				    this.opType = (int)double.Parse(operation["op_type"].ToString());

				    // The variable is reused to step into the request's nested "SUBJECT" object.
				    operation = operation["SUBJECT"] as Mileren.MELREZA.Common.IDataClass;

				    if (operation != null && operation["Code"] != null) {
					    this.editSubjCode.Text = operation["Code"].ToString();
				    }
				}
			}
            // Runs on every load, so the code stays editable whatever the base load or designer
            // settings did.
            this.editSubjCode.AllowEdit = true;
		}

		/// <summary>
		/// True only when internal data exists, is not empty and carries an "Sbj_id".
		/// </summary>
		internal bool isSetSubject() {
			return this.InternalData != null && !this.InternalData.IsEmpty && this.InternalData["Sbj_id"] != null;
		}
		#endregion

        #region Visual Studio .Net Generated Control
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden button anchored top-right; the designer sets it up, but nothing here wires a
        /// click.
        /// </summary>
        private Button btnFindOld;
        #endregion

        #region Component Designer generated code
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

		/// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///</summary>
		private void InitializeComponent()
		{
            this.btnFindOld = new Button();
            this.SuspendLayout();
            // 
            // FrameBlankPredecessor
            // 
            this.AllowEditAddress = false;
            this.AllowEditEDRPOU = true;
            this.AllowEditFullName = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundFrame = System.Drawing.Color.Beige;
            this.BorderColorFrame = System.Drawing.Color.DarkKhaki;
            this.CaptionFrame = "Попередник";
            this.Name = "FrameBlankPredecessor";
            this.SubjRole = Mileren.Edr.Client.SubjectRole.Predecessor;
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            //
            // btnFindOld
            //
            this.btnFindOld.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.btnFindOld.Location = new System.Drawing.Point(367, 3);
            this.btnFindOld.Name = "btnFindOld";
            this.btnFindOld.Size = new System.Drawing.Size(24, 23);
            this.btnFindOld.TabIndex = 4;
            this.btnFindOld.Text = "?";
            this.btnFindOld.Visible = false;
            this.btnFindOld.UseVisualStyleBackColor = true;
            this.shapeRectCaption.BackColor = System.Drawing.Color.Beige;
            this.shapeRectCaption.Background = System.Drawing.Color.Beige;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.DarkKhaki;
            this.shapeRectCaption.Caption = "Попередник";
            this.Controls.Add(this.btnFindOld);
            this.Controls.SetChildIndex(this.btnFindOld, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
