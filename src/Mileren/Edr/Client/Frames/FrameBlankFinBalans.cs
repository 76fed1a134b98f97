/*
 * Edits a balance-sheet record through a date field, an 'empty' check box and two tabbed
 * ListOfFinReports grids, one for the Active and one for the Passive report type. Loading goes
 * through the base LoadFromDataClass while the eventLock counter is raised, and SetControlValue
 * hands each grid its collection through SetDocuments. Saving goes through FinData, which writes
 * the date and flag and stores each grid's GetDocuments into the matching FIN_SUBREPORTS entry.
 * Checking 'empty' replaces the grids with the template from LoadEmptyFinZvit and locks editing,
 * while unchecking it unlocks editing. AllowEdit and ActualityDate are passed down to the child
 * controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;


namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankFinBalans : FrameSubjectData
	{
        /// <summary>
        /// Nesting counter that is above zero while a load runs, which makes
        /// chbEmpty_CheckStateChanged skip its date check and its confirmation prompt.
        /// </summary>
        private int eventLock = 0;
		private IContainer components;
		protected Mileren.MELREZA.Common.EditDate FinDate;
        protected TabControlEx tabControl;
        private TabPage tabPageActive;
        private TabPage tabPagePassive;
        protected ListOfFinReports listOfFinActiveReports;
        protected ListOfFinReports listOfFinPassiveReports;
        private CheckBox chbEmpty;
        /// <summary>
        /// Set from outside through SetSelectedItemId; while it stays empty, no rule in the edit
        /// handler matches and values pass unchanged.
        /// </summary>
        private string selectedItemId = string.Empty;
        
		public FrameBlankFinBalans()
		{
			InitializeComponent();

            listOfFinActiveReports.OnEditValue += new ListOfFinReports.ValueEditEventHandler(listOfFinActiveReports_OnEditValue);
            // Both grids share one handler, so its code rules apply on either tab.
            listOfFinPassiveReports.OnEditValue += new ListOfFinReports.ValueEditEventHandler(listOfFinActiveReports_OnEditValue);
		}

        private void listOfFinActiveReports_OnEditValue(string code, ref string value)
        {
            // && binds tighter than ||, so each id is paired with its own code list: 360 and 370
            // for the first string, and 032, 037, 162 and 360 for the second. Any other id or code
            // leaves value as entered.
            if (selectedItemId == "підприємства" && (code == "360" || code == "370") ||
                selectedItemId == "суб’єкта малого підприємництва" && 
               (code == "032" || code == "037" || code == "162" || code == "360"))
            {
                ListOfFinReports.Embrace(ref value);
            }

        }

        [Browsable(false)]
        public void SetSelectedItemId(string id)
        {
            this.selectedItemId = id;
        }

        public override bool AllowEdit 
        { 
            get
            {
                return base.AllowEdit;
            }
            set
            {
                // The flag goes to both grids and the date field but not to chbEmpty, so
                // chbEmpty_CheckStateChanged re-enables the box itself.
                base.AllowEdit = value;
                listOfFinActiveReports.AllowEdit = value;
                listOfFinPassiveReports.AllowEdit = value;                
                FinDate.AllowEdit = value;
            }
        }

        [Browsable(false)]
        public FinSubReportTypes PassiveReportType
        {
            get
            {
                return listOfFinPassiveReports.ReportType;
            }
            set
            {
                listOfFinPassiveReports.ReportType = value;
            }
        }

        [Browsable(false)]
        public FinSubReportTypes ActiveReportType
        {
            get
            {
                return listOfFinActiveReports.ReportType;
            }
            set
            {
                listOfFinActiveReports.ReportType = value;
            }
        }

        public void SetDocuments(IDataClassCollection coll)
        {
            listOfFinPassiveReports.SetDocuments(coll);
            listOfFinActiveReports.SetDocuments(coll);
        }

        /// <summary>
        /// With fGet true, the date and 'empty' flag are copied into dc; with false, they are
        /// copied back to the controls. In both cases every FIN_SUBREPORTS entry then gets
        /// FIN_PARAMS from the grid of its type.
        /// </summary>
        private void FinData(IDataClass dc, bool fGet)
        {
            if (dc != null)
            {

                if (fGet)
                {
                    dc["FIN_DATE"] = FinDate.Value;
                    dc["IS_EMPTY"] = chbEmpty.Checked;
                }
                else
                {
                    FinDate.Value = dc["FIN_DATE"];
                    // Unboxing cast, so IS_EMPTY must hold a bool and not null.
                    chbEmpty.Checked = (bool)dc["IS_EMPTY"];
                }

                // Precondition: dc must hold FIN_SUBREPORTS as an IDataClassCollection.
                foreach (IDataClass cItem in (dc["FIN_SUBREPORTS"] as IDataClassCollection))
                {
                    if (cItem["Type_Id"] != null)
                    {
                        // Type_Id is stored as a double and truncated to int before the enum cast,
                        // so 2.0 becomes 2. Entries whose type is none of the four listed are left
                        // unchanged.
                        switch ((FinSubReportTypes)(int)(double)cItem["Type_Id"])
                        {
                            case FinSubReportTypes.Active:
                            case FinSubReportTypes.Active_m:
                                cItem["FIN_PARAMS"] = this.listOfFinActiveReports.GetDocuments();
                                break;
                            case FinSubReportTypes.Passive:
                            case FinSubReportTypes.Passive_m:
                                cItem["FIN_PARAMS"] = this.listOfFinPassiveReports.GetDocuments();
                                break;
                        }
                    }
                }
            }
        }

        public override void LoadFromDataClass(Mileren.MELREZA.Common.IDataClass dc)
        {
            // With eventLock raised, a loaded IS_EMPTY that checks the box loads the template and
            // locks editing without showing any dialog.
            disableEvents();
            base.LoadFromDataClass(dc);
            enableEvents();
        }

        protected override void SetControlValue(Control control, object value)
        {
            // A value that is not an IDataClassCollection reaches SetDocuments as null.
            if (control is ListOfFinReports)
            {
                (control as ListOfFinReports).SetDocuments(value as IDataClassCollection);
            }
            else
            {
                base.SetControlValue(control, value);
            }
        }

        public override void SaveToDataClass(Mileren.MELREZA.Common.IDataClass dc)
        {
            // Saving uses FinData only and does not call the base method.
            FinData(dc, true);
        }

        protected override void ActualityDateChanged()
        {
            listOfFinActiveReports.ActualityDate = ActualityDate;
            listOfFinPassiveReports.ActualityDate = ActualityDate;
        }

        public void UpdateView(IDataClass data, bool useEmptyData)
        {
            IDataClassCollection coll;
            // The CursorStack is disposed when the block ends, also on an exception.
            using (CursorStack w = new CursorStack())
            {
                if (!useEmptyData)
                {
                    SetDocuments(data["fin_subreports"] as IDataClassCollection);
                }
                else
                {
                    // The first collection found with type_Id 1 supplies the documents; if none is
                    // found, the grids keep their current contents.
                    coll = Mileren.Edr.Client.DataObjects.DataAdapter.LoadFinSubReports(null, null).Find("type_Id", 1);
                    if (coll.Count > 0)
                    {
                        this.SetDocuments(coll[0]["fin_subreports"] as IDataClassCollection);
                    }
                }
            }
        }

        private void FrameBlankFinBalans_VisibleChanged(object sender, System.EventArgs e)
        {
            // Runs on every visibility change, both showing and hiding, and replaces the
            // designer's default date with the current time.
            FinDate.DefaultDate = DateTime.Now;
        }

        public void ClearControlValues()
        {
            // Only the date and flag are reset, and the grids keep their documents. If the box was
            // checked, unchecking it fires its handler, which turns editing back on.
            FinDate.Value = null;
            FinDate.Checked = false;
            chbEmpty.Checked = false;
        }

        private void LoadEmptyFinZvit()
        {
            IDataClassCollection coll;
            coll = DataAdapter.LoadFinSubReports(null, null).Find("type_Id", 1);
            if (coll.Count > 0)
            {
                SetDocuments(coll[0]["fin_subreports"] as IDataClassCollection);
            }
        }

        private void enableEvents()
        {
            // Calls must pair with disableEvents so that eventLock returns to zero.
            System.Threading.Interlocked.Decrement(ref eventLock);
        }

        private void disableEvents()
        {
            System.Threading.Interlocked.Increment(ref eventLock);
        }

        private void chbEmpty_CheckStateChanged(object sender, EventArgs e)
        {
            if (chbEmpty.Checked)
            {
                // A check by the user without a date is refused. Setting Checked back to false
                // re-enters this handler through the else branch, which re-enables editing.
                if ((eventLock == 0) && (FinDate.Value == null))
                {
                    MessageOk a = new MessageOk("Вибір параметру 'Пустий' можливий лише " 
                                              + "за наявності дійсного значення дати у " 
                                              + "полі 'Баланс на'", "Повідомлення");
                    a.ShowDialog();
                    chbEmpty.Checked = false;
                    return;
                }

                DialogResult a2 = DialogResult.Yes;

                // During a load the prompt is skipped and a2 stays Yes.
                if (eventLock == 0)
                    a2 = Question.Show("При виборі параметру 'Пустий' усі введені дані" + "\r\n" +
                                       "у вкладці 'Баланс' буде скасовано. Продовжити?");

                if (a2 != DialogResult.Yes)
                {
                    AllowEdit = true;
                    chbEmpty.Checked = false;
                    return;
                }
                // Order matters: AllowEdit = false locks the grids, the date and the frame.
                // base.AllowEdit = true then reopens only the frame, and chbEmpty is enabled so
                // the flag can still be cleared.
                LoadEmptyFinZvit();
                AllowEdit = false;
                base.AllowEdit = true;
                chbEmpty.Enabled = true;
            }
            else
                AllowEdit = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tags FIN_DATE and IS_EMPTY match the keys FinData reads and writes, and both grids
        /// share FIN_SUBREPORTS. Each SetChildIndex(…, 0) brings a control to the front, so
        /// chbEmpty ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.FinDate = new Mileren.MELREZA.Common.EditDate();
            this.chbEmpty = new System.Windows.Forms.CheckBox();
            this.tabControl = new TabControlEx();
            this.tabPageActive = new System.Windows.Forms.TabPage();
            this.listOfFinActiveReports = new Mileren.Edr.Client.Controls.ListOfFinReports();
            this.tabPagePassive = new System.Windows.Forms.TabPage();
            this.listOfFinPassiveReports = new Mileren.Edr.Client.Controls.ListOfFinReports();
            this.tabControl.SuspendLayout();
            this.tabPageActive.SuspendLayout();
            this.tabPagePassive.SuspendLayout();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.Background = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.SeaGreen;
            this.shapeRectCaption.Caption = "Баланс";
            this.shapeRectCaption.Size = new System.Drawing.Size(700, 500);
            // 
            // FinDate
            // 
            this.FinDate.AllowEdit = true;
            this.FinDate.BackColor = System.Drawing.Color.Honeydew;
            this.FinDate.Background = System.Drawing.Color.Honeydew;
            this.FinDate.Caption = "Баланс на ";
            this.FinDate.ConstraintTag = null;
            this.FinDate.Date = null;
            this.FinDate.DefaultDate = new System.DateTime(2007, 6, 5, 15, 6, 27, 661);
            this.FinDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FinDate.LabelWidth = 70;
            this.FinDate.Location = new System.Drawing.Point(79, 41);
            this.FinDate.Name = "FinDate";
            this.FinDate.Size = new System.Drawing.Size(185, 24);
            this.FinDate.TabIndex = 0;
            this.FinDate.Tag = "FIN_DATE";
            this.FinDate.Value = null;
            // 
            // chbEmpty
            // 
            this.chbEmpty.AutoSize = true;
            this.chbEmpty.BackColor = System.Drawing.Color.Honeydew;
            this.chbEmpty.Location = new System.Drawing.Point(14, 45);
            this.chbEmpty.Name = "chbEmpty";
            this.chbEmpty.Size = new System.Drawing.Size(62, 17);
            this.chbEmpty.TabIndex = 1000004;
            this.chbEmpty.Tag = "IS_EMPTY";
            this.chbEmpty.Text = "Пустий";
            this.chbEmpty.UseVisualStyleBackColor = false;
            this.chbEmpty.CheckStateChanged += new System.EventHandler(this.chbEmpty_CheckStateChanged);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tabControl.BackColor = System.Drawing.Color.Honeydew;
            this.tabControl.Controls.Add(this.tabPageActive);
            this.tabControl.Controls.Add(this.tabPagePassive);
            this.tabControl.ForeColor = System.Drawing.Color.Honeydew;
            this.tabControl.Location = new System.Drawing.Point(14, 75);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(672, 412);
            this.tabControl.TabIndex = 1;
            this.tabControl.Tag = "";
            this.tabControl.UserStyle = false;
            // 
            // tabPageActive
            // 
            this.tabPageActive.BackColor = System.Drawing.Color.Transparent;
            this.tabPageActive.Controls.Add(this.listOfFinActiveReports);
            this.tabPageActive.Location = new System.Drawing.Point(4, 22);
            this.tabPageActive.Name = "tabPageActive";
            this.tabPageActive.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActive.Size = new System.Drawing.Size(664, 386);
            this.tabPageActive.TabIndex = 0;
            this.tabPageActive.Tag = "ACTIVE";
            this.tabPageActive.Text = "Актив";
            this.tabPageActive.UseVisualStyleBackColor = true;
            // 
            // listOfFinActiveReports
            // 
            this.listOfFinActiveReports.ActualityDate = null;
            this.listOfFinActiveReports.AllowEdit = true;
            this.listOfFinActiveReports.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listOfFinActiveReports.ConstraintTag = null;
            this.listOfFinActiveReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfFinActiveReports.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfFinActiveReports.HeaderOfColCode = "Код рядка";
            this.listOfFinActiveReports.HeaderOfColName = "Актив";
            this.listOfFinActiveReports.HeaderOfColValue1 = "На початок звітнього періоду";
            this.listOfFinActiveReports.HeaderOfColValue2 = "На кінець звітнього періоду";
            this.listOfFinActiveReports.Location = new System.Drawing.Point(3, 3);
            this.listOfFinActiveReports.Name = "listOfFinActiveReports";
            this.listOfFinActiveReports.ReportType = Mileren.Edr.Client.FinSubReportTypes.Active;
            this.listOfFinActiveReports.Size = new System.Drawing.Size(658, 380);
            this.listOfFinActiveReports.TabIndex = 0;
            this.listOfFinActiveReports.Tag = "FIN_SUBREPORTS";
            // 
            // tabPagePassive
            // 
            this.tabPagePassive.Controls.Add(this.listOfFinPassiveReports);
            this.tabPagePassive.Location = new System.Drawing.Point(4, 22);
            this.tabPagePassive.Name = "tabPagePassive";
            this.tabPagePassive.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePassive.Size = new System.Drawing.Size(664, 386);
            this.tabPagePassive.TabIndex = 1;
            this.tabPagePassive.Tag = "PASSIVE";
            this.tabPagePassive.Text = "Пасив";
            this.tabPagePassive.UseVisualStyleBackColor = true;
            // 
            // listOfFinPassiveReports
            // 
            this.listOfFinPassiveReports.ActualityDate = null;
            this.listOfFinPassiveReports.AllowEdit = true;
            this.listOfFinPassiveReports.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listOfFinPassiveReports.ConstraintTag = null;
            this.listOfFinPassiveReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfFinPassiveReports.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfFinPassiveReports.HeaderOfColCode = "Код рядка";
            this.listOfFinPassiveReports.HeaderOfColName = "Пасив";
            this.listOfFinPassiveReports.HeaderOfColValue1 = "На початок звітнього періоду";
            this.listOfFinPassiveReports.HeaderOfColValue2 = "На кінець звітнього періоду";
            this.listOfFinPassiveReports.Location = new System.Drawing.Point(3, 3);
            this.listOfFinPassiveReports.Name = "listOfFinPassiveReports";
            this.listOfFinPassiveReports.ReportType = Mileren.Edr.Client.FinSubReportTypes.Passive;
            this.listOfFinPassiveReports.Size = new System.Drawing.Size(658, 380);
            this.listOfFinPassiveReports.TabIndex = 0;
            this.listOfFinPassiveReports.Tag = "FIN_SUBREPORTS";
            // 
            // FrameBlankFinBalans
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.CaptionFrame = "Баланс";
            this.Controls.Add(this.chbEmpty);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.FinDate);
            this.Name = "FrameBlankFinBalans";
            this.Size = new System.Drawing.Size(700, 500);
            this.Tag = "";
            this.VisibleChanged += new System.EventHandler(this.FrameBlankFinBalans_VisibleChanged);
            this.Controls.SetChildIndex(shapeRectCaption, 0);
            this.Controls.SetChildIndex(FinDate, 0);
            this.Controls.SetChildIndex(tabControl, 0);
            this.Controls.SetChildIndex(chbEmpty, 0);
            this.tabControl.ResumeLayout(false);
            this.tabPageActive.ResumeLayout(false);
            this.tabPagePassive.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
