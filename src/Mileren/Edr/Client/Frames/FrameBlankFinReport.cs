/*
 * Shows a financial report as up to three tabbed lists of indicator rows, with a year field and an
 * "empty" check box above them, on top of the FrameSubjectData base. Data enters through
 * SetDocuments or UpdateView, which hand the same sub-report collection to all three lists. It
 * leaves through SaveToDataClass, which writes the year, the flag and each list's rows back into
 * the matching sub-report entries. While LoadFromDataClass runs, the eventLock counter is raised
 * so that the check box handler does not question the user about values set by loading. Edit
 * permission and actuality date set on the frame are pushed down to the child controls.
 */
namespace Mileren.Edr.Client.Frames
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Mileren.Edr.Client;
    using Mileren.Edr.Client.DataObjects;
    using Mileren.Edr.Client.Frames;
    using Mileren.Edr.Client.Controls;
    using Mileren.MELREZA.Common;

    /// <summary>
    /// Ïàíåëü äîêóìåíòà "Ôîðìà Ôèíàíñîâîé îò÷åòíîñòè" áëàíêà ðåã. äåëà
    /// </summary>
    public class FrameBlankFinReport : FrameSubjectData
    {
        /// <summary>
        /// Nesting counter for suppressed user prompts: zero means the check box handler may show
        /// dialogs, so DisableEvents and EnableEvents must be called in pairs to bring it back to
        /// zero.
        /// </summary>
        private int eventLock = 0;
        private IContainer components;
        private System.Windows.Forms.TabPage tabPageFinResult;
        private TabPage tabPageOperationSpend;
        private TabPage tabPageMargin;
        protected TabControlEx tabControl;
        public ListOfFinReports listOfResult;
        public ListOfFinReports listOfOperationSpend;
        public ListOfFinReports listOfMargin;
        private CheckBox chbEmpty;
        public EditYear FinYear;
        /// <summary>
        /// Chooses in UpdateView which tabs are shown; a value not matched there leaves the tab set
        /// unchanged.
        /// </summary>
        private string selectedItemId = string.Empty;

        public FrameBlankFinReport()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Âûáðàííûé ýëåìåíò
        /// </summary>
        [Browsable(false)]
        public string SelectedItemId
        {
            get { return this.selectedItemId; }
            set { this.selectedItemId = value; }
        }

        /// <summary>
        /// Èäåíòèôèêàòîð ñòðóêòóðû ïîêàçàòåëåé ïðèáûëüíîñòè
        /// </summary>
        [Browsable(false)]
        public FinSubReportTypes MarginReportType
        {
            // Passes straight through to listOfMargin with no copy kept in the frame, as do the
            // other two report type properties with their own lists.
            get
            {
                return this.listOfMargin.ReportType;
            }
            set
            {
                this.listOfMargin.ReportType = value;
            }
        }

        /// <summary>
        /// Èäåíòèôèêàòîð ñòðóêòóðû ðàñõîäîâ
        /// íà îáóñëóæèâàíèå è óïðàâëåíèå õîçÿéñòâîì
        /// </summary>
        [Browsable(false)]
        public FinSubReportTypes OperationSpendReportType
        {
            get
            {
                return this.listOfOperationSpend.ReportType;
            }
            set
            {
                this.listOfOperationSpend.ReportType = value;
            }
        }

        /// <summary>
        /// Èäåíòèôèêàòîð ñòðóêòóðû Ôèíàíñîâûõ ðåçóëüòàòîâ
        /// </summary>
        [Browsable(false)]
        public FinSubReportTypes ResultReportType
        {
            get
            {
                return this.listOfResult.ReportType;
            }
            set
            {
                this.listOfResult.ReportType = value;
            }
        }

        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            // Updates the base first, then the three lists and the year field; this setter does
            // not itself touch chbEmpty.
            set
            {
                base.AllowEdit = value;
                this.listOfResult.AllowEdit = value;
                this.listOfMargin.AllowEdit = value;
                this.listOfOperationSpend.AllowEdit = value;
                this.FinYear.AllowEdit = value;
            }
        }

        /// <summary>
        /// Óñòàíîâèòü öåïî÷êè ýëåìåíòîâ çíà÷åíèé ïîêàçàòåëåé
        /// Ôèí.ðåçóëüòàòîâ è ðàñõîäîâ
        /// </summary>
        public void SetDocuments(IDataClassCollection coll)
        {
            // All three lists receive the same collection; what each one shows from it is decided
            // inside ListOfFinReports.
            this.listOfMargin.SetDocuments(coll);
            this.listOfOperationSpend.SetDocuments(coll);
            this.listOfResult.SetDocuments(coll);
        }
        /// <summary>
        /// Ñîõðàíåíèå/âîññòàíîâëåíèå äàííûõ â ïàíåëü ñîõðàíåíèÿ
        /// </summary>
        /// <param name="dc">Íàáîð äàííûõ</param>
        /// <param name="fGet">true-èçâëå÷åíèÿ èç ïàíåëè äàííûõ,false- çàãðóçêè â ïàíåëü</param>
        private void FinData(IDataClass dc, bool fGet)
        {
            // A null data set is ignored in both directions.
            if (dc == null)
            {
                return;
            }
           
            if (fGet)
            {
                dc["FIN_DATE"] = this.FinYear.Value;
                dc["IS_EMPTY"] = this.chbEmpty.Checked;
            }
            else
            {
                // Load direction: IS_EMPTY is unboxed to bool, so it must hold a boolean here.
                this.FinYear.Value = dc["FIN_DATE"];
                this.chbEmpty.Checked = (bool)dc["IS_EMPTY"];
            }

            // In both directions each sub-report entry gets the current rows of the list matching
            // its type.
            foreach (IDataClass subReportsDC in dc["FIN_SUBREPORTS"] as IDataClassCollection)
            {
                // Entries without a type are skipped.
                if (subReportsDC["Type_Id"] == null)
                {
                    continue;
                }

                // Type_Id is stored boxed as a double, so it is unboxed to double, truncated to
                // int and only then cast to the enum; 3.0 becomes the member whose value is 3.
                switch ((FinSubReportTypes)(int)(double)subReportsDC["Type_Id"])
                {
                    case FinSubReportTypes.Margin:
                        subReportsDC["FIN_PARAMS"] = this.listOfMargin.GetDocuments();
                        break;
                    case FinSubReportTypes.OperationSpend:
                        subReportsDC["FIN_PARAMS"] = this.listOfOperationSpend.GetDocuments();
                        break;
                    // The three result variants share one list, so each such entry receives the
                    // same rows.
                    case FinSubReportTypes.Result:
                    case FinSubReportTypes.Result_m:
                    case FinSubReportTypes.Result_b:
                        subReportsDC["FIN_PARAMS"] = this.listOfResult.GetDocuments();
                        break;
                    // Entries of any other type keep their FIN_PARAMS as they were.
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Âîññòàíîâëåíèå äàííûõ â ïàíåëü
        /// </summary>
        /// <param name="dc">Íàáîð äàííûõ</param> 
        public override void LoadFromDataClass(IDataClass dc)
        {
            // If the base load sets chbEmpty, the handler sees a non-zero lock, so it skips the
            // year check and the confirmation question.
            this.DisableEvents();
            base.LoadFromDataClass(dc);
            this.EnableEvents();
        }
        /// <summary>
        /// Èçâëå÷åíèå äàííûõ èç ïàíåëè
        /// </summary>
        /// <param name="dc">Íàáîð äàííûõ</param> 
        public override void SaveToDataClass(IDataClass dc)
        {
            // Only the save direction goes through FinData; LoadFromDataClass relies on the base
            // class alone.
            this.FinData(dc, true);
        }

        protected override void ActualityDateChanged()
        {
            // All three lists get the same date as the base frame.
            this.listOfResult.ActualityDate = base.ActualityDate;
            this.listOfOperationSpend.ActualityDate = base.ActualityDate;
            this.listOfMargin.ActualityDate = base.ActualityDate;
        }

        /// <summary>
        /// useEmptyData chooses between the caller's data and a freshly loaded template, and then
        /// the tab set is adjusted to selectedItemId.
        /// </summary>
        public void UpdateView(IDataClass data, bool useEmptyData)
        {
            // The CursorStack is disposed when the block ends, also when an exception is thrown.
            using (new CursorStack())
            {
                if (!useEmptyData)
                {
                    // The lower-case key fin_subreports is read here; if its value is not a
                    // collection, the as cast yields null and that null is passed on.
                    this.SetDocuments(data["fin_subreports"] as IDataClassCollection);
                }
                else
                {
                    this.LoadEmptyFinReport();
                }

                switch (this.selectedItemId)
                {
                    // The two optional tabs are added only when absent, so repeated calls do not
                    // duplicate them, and ReorderTabs is then given the intended order.
                    case "підприємства":
                        if (!tabControl.TabPages.Contains(this.tabPageOperationSpend))
                        {
                            this.tabControl.TabPages.Add(this.tabPageOperationSpend);
                        }
                        if (!tabControl.TabPages.Contains(this.tabPageMargin))
                        {
                            this.tabControl.TabPages.Add(this.tabPageMargin);
                        }
                        FormUtils.ReorderTabs(this.tabControl, this.tabPageFinResult,
                            this.tabPageOperationSpend, this.tabPageMargin);
                        break;
                    // This case and the next both keep only the results tab; removing a page that
                    // is not in the collection does nothing.
                    case "суб’єкта малого підприємництва":
                        this.tabControl.TabPages.Remove(this.tabPageOperationSpend);
                        this.tabControl.TabPages.Remove(this.tabPageMargin);
                        break;
                    case "банку":
                        this.tabControl.TabPages.Remove(this.tabPageOperationSpend);
                        this.tabControl.TabPages.Remove(this.tabPageMargin);
                        break;
                }
            }
        }

        private void EnableEvents()
        {
            // Interlocked keeps the counter consistent across threads; each decrement must match
            // an earlier increment.
            Interlocked.Decrement(ref eventLock);
        }

        /// <summary>
        /// Îòêëþ÷åíèå ñîáûòèé, ïåðåäà÷à óïðàâëåíèÿ ìåòîäó
        /// </summary>
        private void DisableEvents()
        {
            Interlocked.Increment(ref eventLock);
        }

        /// <summary>
        /// Î÷èñòêà ïîëåé""Ãîä" è "Ïóñòîé"
        /// </summary>
        public void ClearControlValues()
        {
			// Only the year and the flag are reset; the lists keep their rows. If the box was
			// checked, unchecking it runs the CheckStateChanged handler, which turns editing back
			// on.
			this.FinYear.Value = null;
            this.chbEmpty.Checked = false;
        }

        private void LoadEmptyFinReport()
        {
            // Loads all sub-report templates with both arguments null, keeps those whose type_Id
            // equals 2 and uses the first; when none match, the lists stay as they were.
            IDataClassCollection coll = DataAdapter.LoadFinSubReports(null, null);
            coll = coll.Find("type_Id", 2);
            if (coll.Count > 0)
            {
                this.SetDocuments(coll[0]["fin_subreports"] as IDataClassCollection);
            }
        }

        private void FrameBlankFinReport_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void chbEmpty_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chbEmpty.Checked)
            {
                DialogResult answer = DialogResult.Yes;
                // Outside a load, checking the box without a year shows a message and reverts the
                // box; that revert runs this handler again with Checked false, which re-enables
                // editing.
                if (this.eventLock == 0 && this.FinYear.Value == null)
                {
                    MessageOk dlg = new MessageOk(string.Format(MessageConsts.NoYear, FinYear.Caption),
                        MessageConsts.Messages);
                    dlg.ShowDialog();
                    this.chbEmpty.Checked = false;
                    return;
                }
                // During a load the answer stays Yes, so no question is asked.
                if (this.eventLock == 0)
                {
                    answer = Question.Show(string.Format(MessageConsts.ClearResults, "Звіт про фінансові результати"));
                }
                // Declining reverts the box and re-enables editing.
                if (answer != DialogResult.Yes)
                {
                    this.AllowEdit = true;
                    this.chbEmpty.Checked = false;
                    return;
                }

                // Order matters: this.AllowEdit = false locks the lists, the year and the base,
                // and the next line re-enables only the base, so the frame stays editable while
                // its contents are locked; the check box is enabled so the user can uncheck it.
                this.LoadEmptyFinReport();
                this.AllowEdit = false;
                base.AllowEdit = true;
                this.chbEmpty.Enabled = true;

            }
            else
            {
                // Unchecking restores editing but does not reload the earlier rows.
                this.AllowEdit = true;
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on each tab switch so the newly shown list reorders its columns.
            this.ReorderColumns();
        }

        /// <summary>
        /// Ïåðåñòàíîâèòü ñòëáöû òàáëèö (ïî êîëè÷åñòâó)
        /// </summary>
        public void ReorderColumns()
        {
            // Only the list on the selected tab is reordered; if no known tab is selected, nothing
            // happens.
            if (this.tabControl.SelectedTab == this.tabPageFinResult)
            {
                this.listOfResult.ReorderColumns();
            }
            else if (this.tabControl.SelectedTab == this.tabPageMargin)
            {
                this.listOfMargin.ReorderColumns();
            }
            else if (this.tabControl.SelectedTab == this.tabPageOperationSpend)
            {
                this.listOfOperationSpend.ReorderColumns();
            }
        }

        /// <summary>
        /// Î÷èñòèòü ðåñóðñû.
        /// </summary>
        /// <param name="disposing">True åñëè íóæíî óäàëèòü óïðàâëÿåìûå ðåñóðñû.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only when called with disposing true; the base
            // then releases the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Ìåòîä ïîääåðæêè êîíñòðóêòîðà - íå èçìåíÿéòå
        /// åãî ñîäåðæèìîå ðåäàêòîðîì êîäà.
        /// </summary>
        private void InitializeComponent()
        {
            this.chbEmpty = new System.Windows.Forms.CheckBox();
            this.FinYear = new Mileren.MELREZA.Common.EditYear();
            this.tabControl = new TabControlEx();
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
            this.FinYear.LabelWidth = 180;
            this.FinYear.Location = new System.Drawing.Point(75, 42);
            this.FinYear.Name = "FinYear";
            this.FinYear.Size = new System.Drawing.Size(316, 22);
            this.FinYear.TabIndex = 1000004;
            this.FinYear.Tag = "FIN_DATE";
            this.FinYear.Value = new System.DateTime(((long)(0)));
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
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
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
            this.listOfResult.Bank = false;
            this.listOfResult.ConstraintTag = null;
            this.listOfResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfResult.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfResult.HeaderOfColCode = "Код рядка";
            this.listOfResult.HeaderOfColComment = "Примітки";
            this.listOfResult.HeaderOfColName = "Стаття";
            this.listOfResult.HeaderOfColValue1 = "За звітній період";
            this.listOfResult.HeaderOfColValue2 = "За попередній період";
            this.listOfResult.Location = new System.Drawing.Point(3, 3);
            this.listOfResult.Name = "listOfResult";
            this.listOfResult.ReportType = FinSubReportTypes.Result;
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
            this.listOfOperationSpend.Bank = false;
            this.listOfOperationSpend.ConstraintTag = null;
            this.listOfOperationSpend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfOperationSpend.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfOperationSpend.HeaderOfColCode = "Код рядка";
            this.listOfOperationSpend.HeaderOfColComment = "Примітки";
            this.listOfOperationSpend.HeaderOfColName = "Найменування показника";
            this.listOfOperationSpend.HeaderOfColValue1 = "За звітній період";
            this.listOfOperationSpend.HeaderOfColValue2 = "За попередній період";
            this.listOfOperationSpend.Location = new System.Drawing.Point(3, 3);
            this.listOfOperationSpend.Name = "listOfOperationSpend";
            this.listOfOperationSpend.ReportType = FinSubReportTypes.OperationSpend;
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
            this.listOfMargin.Bank = false;
            this.listOfMargin.ConstraintTag = null;
            this.listOfMargin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfMargin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfMargin.HeaderOfColCode = "Код рядка";
            this.listOfMargin.HeaderOfColComment = "Примітки";
            this.listOfMargin.HeaderOfColName = "Назва статті";
            this.listOfMargin.HeaderOfColValue1 = "За звітній період";
            this.listOfMargin.HeaderOfColValue2 = "За попередній період";
            this.listOfMargin.Location = new System.Drawing.Point(3, 3);
            this.listOfMargin.Name = "listOfMargin";
            this.listOfMargin.ReportType = FinSubReportTypes.Margin;
            this.listOfMargin.Size = new System.Drawing.Size(658, 380);
            this.listOfMargin.TabIndex = 0;
            this.listOfMargin.Tag = "FIN_SUBREPORTS";
            // 
            // FrameBlankFinReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.CaptionFrame = "Звіт про фінансові результати";
            this.Controls.Add(this.FinYear);
            this.Controls.Add(this.chbEmpty);
            this.Controls.Add(this.tabControl);
            this.Name = "FrameBlankFinReport";
            this.Size = new System.Drawing.Size(700, 500);
            this.Tag = "";
            this.VisibleChanged += new System.EventHandler(this.FrameBlankFinReport_VisibleChanged);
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
