/*
 * A WinForms frame for editing a financial-results report, made of a year field, an 'empty'
 * checkbox and three ListOfFinReports grids on tabs. UpdateView fills the grids either from a data
 * object's sub-report collection or from a template fetched through DataAdapter. It then shows or
 * hides the operation-spend and margin tabs according to the id given to SetSelectedItemId.
 * SaveToDataClass writes the year, the checkbox and each grid's documents back into the
 * sub-reports, matched by numeric Type_Id. SetSelectedItemId should come before UpdateView,
 * because both tab layout and result-grid editing depend on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public class FrameBlankFinZvit : FrameSubjectData
    {
        /// <summary>
        /// Nesting counter that is above zero while values are loaded in code; the checkbox handler
        /// only shows dialogs when it is 0.
        /// </summary>
        private int eventLock;
        private IContainer components;
        private TabPage tabPageFinResult;
        private TabPage tabPageOperationSpend;
        private TabPage tabPageMargin;
        protected TabControlEx tabControl;
        protected ListOfFinReports listOfResult;
        protected ListOfFinReports listOfOperationSpend;
        protected ListOfFinReports listOfMargin;
        private CheckBox chbEmpty;
        private EditYear FinYear;
		/// <summary>
		/// Starts empty, so until an id is set neither UpdateView case matches and the designer's
		/// tab layout is kept.
		/// </summary>
		private string selectedItemId = string.Empty;

        public FrameBlankFinZvit() {
            this.InitializeComponent();
            listOfResult.OnEditValue += new ListOfFinReports.ValueEditEventHandler(listOfResult_OnEditValue);
        }

        /// <summary>
        /// Only for the small-business id, values of the listed row codes are passed by ref through
        /// ListOfFinReports.Embrace; every other code, and every other id, leaves value unchanged.
        /// </summary>
        private void listOfResult_OnEditValue(string code, ref string value) {
            if (selectedItemId == "суб’єкта малого підприємництва") {
                switch (code) {
                    case "020":
                    case "090":
                    case "100":
                    case "110":
                    case "120":
                    case "130":
                    case "131":
                    case "140":
                    case "150":
                    case "160":
                    case "170":
                    case "180":
                        ListOfFinReports.Embrace(ref value);
                        break;
                }
            }
        }

        [Browsable(false)]
        public void SetSelectedItemId (string id) {
            this.selectedItemId = id;
        }

        [Browsable(false)]
        public FinSubReportTypes MarginReportType
        {
            get {
                return listOfMargin.ReportType;
            }
            set {
                listOfMargin.ReportType = value;
            }
        }

		[Browsable(false)]
		public FinSubReportTypes OperationSpendReportType
		{
			get
			{
				return listOfOperationSpend.ReportType;
			}
			set
			{
				listOfOperationSpend.ReportType = value;
			}
		}

		[Browsable(false)]
		public FinSubReportTypes ResultReportType
		{
			get
			{
				return listOfResult.ReportType;
			}
			set
			{
				listOfResult.ReportType = value;
			}
		}

		/// <summary>
		/// The getter reads only the base flag, while the setter pushes the same flag to the frame,
		/// all three grids and the year editor.
		/// </summary>
		public override bool AllowEdit
		{
			get
			{
				return base.AllowEdit;
			}
			set
			{
				base.AllowEdit = value;
				listOfResult.AllowEdit = value;
				listOfMargin.AllowEdit = value;
				listOfOperationSpend.AllowEdit = value;
				FinYear.AllowEdit = value;
			}
		}

		public void SetDocuments(IDataClassCollection coll)
		{
			listOfMargin.SetDocuments(coll);
			listOfOperationSpend.SetDocuments(coll);
			listOfResult.SetDocuments(coll);
		}

		/// <summary>
		/// With fGet true, values flow from the controls into dc; with false, from dc into the year
		/// and checkbox. In both modes the loop then copies grid documents into dc's
		/// FIN_SUBREPORTS. Type_Id is stored as a double, so 3.0 becomes 3 and takes listOfResult.
		/// Types 3 and 6 both take the result grid, while null and unlisted ids are skipped.
		/// </summary>
		private void FinData(IDataClass dc, bool fGet)
		{
			if (dc == null)
			{
				return;
			}
			if (fGet)
			{
				dc["FIN_DATE"] = FinYear.Value;
				dc["IS_EMPTY"] = chbEmpty.Checked;
			}
			else
			{
				FinYear.Value = dc["FIN_DATE"];
				chbEmpty.Checked = (bool)dc["IS_EMPTY"];
			}
			foreach (IDataClass dataClass in dc["FIN_SUBREPORTS"] as IDataClassCollection)
			{
				if (dataClass["Type_Id"] == null)
				{
					continue;
				}
				switch ((int)((double)dataClass["Type_Id"]))
				{
					case 3:
						dataClass["FIN_PARAMS"] = listOfResult.GetDocuments();
						continue;
					case 4:
						dataClass["FIN_PARAMS"] = listOfMargin.GetDocuments();
						continue;
					case 5:
						dataClass["FIN_PARAMS"] = listOfOperationSpend.GetDocuments();
						continue;
					case 6:
						dataClass["FIN_PARAMS"] = listOfResult.GetDocuments();
						continue;
					default:
						continue;
				}
			}
		}


		/// <summary>
		/// Any CheckStateChanged raised while the base fills the controls sees eventLock above
		/// zero, so it shows no prompts.
		/// </summary>
		public override void LoadFromDataClass(IDataClass dc)
		{
			disableEvents();
			base.LoadFromDataClass(dc);
			enableEvents();
		}

		/// <summary>
		/// The grids are tagged FIN_SUBREPORTS and receive their value as a document collection; a
		/// value that is not an IDataClassCollection reaches SetDocuments as null.
		/// </summary>
		protected override void SetControlValue(System.Windows.Forms.Control control, object value)
		{
			if (control is ListOfFinReports)
			{
				((ListOfFinReports)control).SetDocuments(value as IDataClassCollection);
				return;
			}
			base.SetControlValue(control, value);
		}

		/// <summary>
		/// Only FinData in write-out mode runs here; the base save is not called.
		/// </summary>
		public override void SaveToDataClass(IDataClass dc)
		{
			FinData(dc, true);
		}

		protected override void ActualityDateChanged()
		{
			listOfResult.ActualityDate = base.ActualityDate;
			listOfOperationSpend.ActualityDate = base.ActualityDate;
			listOfMargin.ActualityDate = base.ActualityDate;
		}

		/// <summary>
		/// For 'підприємства', missing tabs are re-added and then ordered result, operation spend,
		/// margin. For the small-business id both extra tabs are removed, and removing a page that
		/// is already absent does nothing.
		/// </summary>
		public void UpdateView(IDataClass data, bool useEmptyData)
		{
			using (new CursorStack())
			{
				if (!useEmptyData)
				{
					SetDocuments(data["fin_subreports"] as IDataClassCollection);
				}
				else
				{
					LoadEmptyFinZvit();
				}
				switch (selectedItemId)
				{
					case "підприємства":
						if (!tabControl.TabPages.Contains(tabPageOperationSpend)) {
							tabControl.TabPages.Add(tabPageOperationSpend);
						}
						if (!tabControl.TabPages.Contains(tabPageMargin)) {
							tabControl.TabPages.Add(tabPageMargin);
						}
						FormUtils.ReorderTabs(tabControl, new TabPage[] { tabPageFinResult, tabPageOperationSpend, tabPageMargin });
						break;
					case "суб’єкта малого підприємництва":
						tabControl.TabPages.Remove(tabPageOperationSpend);
						tabControl.TabPages.Remove(tabPageMargin);
						break;
				}
			}
		}

		private void enableEvents()
		{
			// Interlocked keeps the counter consistent, and each disableEvents must be matched by
			// one enableEvents.
			Interlocked.Decrement(ref eventLock);
		}

		private void disableEvents()
		{
			Interlocked.Increment(ref eventLock);
		}

		public void ClearControlValues()
		{
			FinYear.Value = null;
			chbEmpty.Checked = false;
		}

		private void LoadEmptyFinZvit()
		{
			// Looks up sub-report sets with type_Id 2 and uses the first match as the blank
			// template; with no match the grids keep their current data.
			IDataClassCollection item = DataAdapter.LoadFinSubReports(new double?(), null).Find("type_Id", (object)2);
			if (item.Count > 0)
			{
			    SetDocuments(item[0]["fin_subreports"] as IDataClassCollection);
			}
		}

		private void FrameBlankFinZvit_VisibleChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// When the user ticks the box without a year, a message is shown and the box is unticked,
		/// which runs this handler again through the AllowEdit = true branch. During loading
		/// (eventLock above 0) the Yes path runs without any question.
		/// </summary>
		private void chbEmpty_CheckStateChanged(object sender, EventArgs e)
		{
			if (chbEmpty.Checked)
			{
				DialogResult dialogResult = DialogResult.Yes;
				if (eventLock == 0 && FinYear.Value == null)
				{
					MessageOk messageOk = new MessageOk("Вибір параметру 'Пустий' можливий лише за наявності дійсного значення року у полі 'Звіт про фінансові результати за'", "Повідомлення");
					messageOk.ShowDialog();
					chbEmpty.Checked = false;
					return;
				}
				if (eventLock == 0)
				{
					dialogResult = Question.Show("При виборі параметру 'Пустий' усі введені дані\r\nу вкладці 'Звіт про фінансові результати' буде скасовано. Продовжити?");
				}
				if (dialogResult != DialogResult.Yes)
				{
					AllowEdit = true;
					chbEmpty.Checked = false;
				}
				else
				{
					LoadEmptyFinZvit();
					AllowEdit = false;
					// AllowEdit = false has locked everything, so this turns the frame back on
					// while the grids and year stay locked, and the checkbox stays enabled so it
					// can be cleared.
					base.AllowEdit = true;
					chbEmpty.Enabled = true;
				}
			}
			else
			{
				AllowEdit = true;
			}
		}

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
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
            this.chbEmpty = new System.Windows.Forms.CheckBox();
            this.FinYear = new Mileren.MELREZA.Common.EditYear();
            this.tabControl = new Mileren.Edr.Client.TabControlEx();
            this.tabPageFinResult = new System.Windows.Forms.TabPage();
            this.listOfResult = new Mileren.Edr.Client.Controls.ListOfFinReports();
            this.tabPageOperationSpend = new System.Windows.Forms.TabPage();
            this.listOfOperationSpend = new Mileren.Edr.Client.Controls.ListOfFinReports();
            this.tabPageMargin = new System.Windows.Forms.TabPage();
            this.listOfMargin = new Mileren.Edr.Client.Controls.ListOfFinReports();
            this.tabControl.SuspendLayout();
            this.tabPageFinResult.SuspendLayout();
            this.tabPageOperationSpend.SuspendLayout();
            this.tabPageMargin.SuspendLayout();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.Background = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.SeaGreen;
            this.shapeRectCaption.Caption = "Звіт про фінансові результати";
            this.shapeRectCaption.Size = new System.Drawing.Size(700, 500);
            // 
            // chbEmpty
            // 
            this.chbEmpty.AutoSize = true;
            this.chbEmpty.BackColor = System.Drawing.Color.Honeydew;
            this.chbEmpty.Location = new System.Drawing.Point(14, 45);
            this.chbEmpty.Name = "chbEmpty";
            this.chbEmpty.Size = new System.Drawing.Size(62, 17);
            this.chbEmpty.TabIndex = 1000003;
            this.chbEmpty.Tag = "IS_EMPTY";
            this.chbEmpty.Text = "Пустий";
            this.chbEmpty.UseVisualStyleBackColor = false;
            this.chbEmpty.CheckStateChanged += new System.EventHandler(this.chbEmpty_CheckStateChanged);
            // 
            // FinYear
            // 
            this.FinYear.AllowEdit = true;
            this.FinYear.BackColor = System.Drawing.Color.Honeydew;
            this.FinYear.Caption = "Звіт про фінансові результати за";
            this.FinYear.ConstraintTag = null;
            this.FinYear.Location = new System.Drawing.Point(82, 43);
            this.FinYear.Name = "FinYear";
            this.FinYear.Size = new System.Drawing.Size(310, 22);
            this.FinYear.TabIndex = 1000004;
            this.FinYear.Tag = "FIN_DATE";
            this.FinYear.Value = new System.DateTime(0L);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.SystemColors.Control;
            this.tabControl.Controls.Add(this.tabPageFinResult);
            this.tabControl.Controls.Add(this.tabPageOperationSpend);
            this.tabControl.Controls.Add(this.tabPageMargin);
            this.tabControl.ForeColor = System.Drawing.Color.Honeydew;
            this.tabControl.Location = new System.Drawing.Point(14, 75);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(672, 412);
            this.tabControl.TabIndex = 1000002;
            this.tabControl.UserStyle = false;
            // 
            // tabPageFinResult
            // 
            this.tabPageFinResult.BackColor = System.Drawing.Color.Transparent;
            this.tabPageFinResult.Controls.Add(this.listOfResult);
            this.tabPageFinResult.ForeColor = System.Drawing.Color.Transparent;
            this.tabPageFinResult.Location = new System.Drawing.Point(4, 22);
            this.tabPageFinResult.Name = "tabPageFinResult";
            this.tabPageFinResult.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFinResult.Size = new System.Drawing.Size(664, 386);
            this.tabPageFinResult.TabIndex = 0;
            this.tabPageFinResult.Text = "Фінансові результати";
            this.tabPageFinResult.UseVisualStyleBackColor = true;
            // 
            // listOfResult
            // 
            this.listOfResult.ActualityDate = null;
            this.listOfResult.AllowEdit = true;
            this.listOfResult.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listOfResult.ConstraintTag = null;
            this.listOfResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfResult.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfResult.HeaderOfColCode = "Код рядка";
            this.listOfResult.HeaderOfColName = "Стаття";
            this.listOfResult.HeaderOfColValue1 = "За звітній період";
            this.listOfResult.HeaderOfColValue2 = "За попередній період";
            this.listOfResult.Location = new System.Drawing.Point(3, 3);
            this.listOfResult.Name = "listOfResult";
            this.listOfResult.ReportType = Mileren.Edr.Client.FinSubReportTypes.Result;
            this.listOfResult.Size = new System.Drawing.Size(658, 380);
            this.listOfResult.TabIndex = 0;
            this.listOfResult.Tag = "FIN_SUBREPORTS";
            // 
            // tabPageOperationSpend
            // 
            this.tabPageOperationSpend.Controls.Add(this.listOfOperationSpend);
            this.tabPageOperationSpend.Location = new System.Drawing.Point(4, 22);
            this.tabPageOperationSpend.Name = "tabPageOperationSpend";
            this.tabPageOperationSpend.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOperationSpend.Size = new System.Drawing.Size(664, 386);
            this.tabPageOperationSpend.TabIndex = 1;
            this.tabPageOperationSpend.Text = "Елементи операційних витрат";
            this.tabPageOperationSpend.UseVisualStyleBackColor = true;
            // 
            // listOfOperationSpend
            // 
            this.listOfOperationSpend.ActualityDate = null;
            this.listOfOperationSpend.AllowEdit = true;
            this.listOfOperationSpend.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listOfOperationSpend.ConstraintTag = null;
            this.listOfOperationSpend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfOperationSpend.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfOperationSpend.HeaderOfColCode = "Код рядка";
            this.listOfOperationSpend.HeaderOfColName = "Найменування показника";
            this.listOfOperationSpend.HeaderOfColValue1 = "За звітній період";
            this.listOfOperationSpend.HeaderOfColValue2 = "За попередній період";
            this.listOfOperationSpend.Location = new System.Drawing.Point(3, 3);
            this.listOfOperationSpend.Name = "listOfOperationSpend";
            this.listOfOperationSpend.ReportType = Mileren.Edr.Client.FinSubReportTypes.OperationSpend;
            this.listOfOperationSpend.Size = new System.Drawing.Size(658, 380);
            this.listOfOperationSpend.TabIndex = 0;
            this.listOfOperationSpend.Tag = "FIN_SUBREPORTS";
            // 
            // tabPageMargin
            // 
            this.tabPageMargin.Controls.Add(this.listOfMargin);
            this.tabPageMargin.Location = new System.Drawing.Point(4, 22);
            this.tabPageMargin.Name = "tabPageMargin";
            this.tabPageMargin.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMargin.Size = new System.Drawing.Size(664, 386);
            this.tabPageMargin.TabIndex = 2;
            this.tabPageMargin.Text = "Розрахунок показників прибутковості акцій";
            this.tabPageMargin.UseVisualStyleBackColor = true;
            // 
            // listOfMargin
            // 
            this.listOfMargin.ActualityDate = null;
            this.listOfMargin.AllowEdit = true;
            this.listOfMargin.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listOfMargin.ConstraintTag = null;
            this.listOfMargin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfMargin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfMargin.HeaderOfColCode = "Код рядка";
            this.listOfMargin.HeaderOfColName = "Назва статті";
            this.listOfMargin.HeaderOfColValue1 = "За звітній період";
            this.listOfMargin.HeaderOfColValue2 = "За попередній період";
            this.listOfMargin.Location = new System.Drawing.Point(3, 3);
            this.listOfMargin.Name = "listOfMargin";
            this.listOfMargin.ReportType = Mileren.Edr.Client.FinSubReportTypes.Margin;
            this.listOfMargin.Size = new System.Drawing.Size(658, 380);
            this.listOfMargin.TabIndex = 0;
            this.listOfMargin.Tag = "FIN_SUBREPORTS";
            // 
            // FrameBlankFinZvit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.CaptionFrame = "Звіт про фінансові результати";
            this.Controls.Add(this.FinYear);
            this.Controls.Add(this.chbEmpty);
            this.Controls.Add(this.tabControl);
            this.Name = "FrameBlankFinZvit";
            this.Size = new System.Drawing.Size(700, 500);
            this.Tag = "";
            this.VisibleChanged += new System.EventHandler(this.FrameBlankFinZvit_VisibleChanged);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.chbEmpty, 0);
            this.Controls.SetChildIndex(this.FinYear, 0);
            this.tabControl.ResumeLayout(false);
            this.tabPageFinResult.ResumeLayout(false);
            this.tabPageOperationSpend.ResumeLayout(false);
            this.tabPageMargin.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
	}
}
