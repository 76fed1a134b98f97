/*
 * Builds the termination card for a legal subject with three extra tabs: general financial
 * information, balance, and the financial results report. It keeps the balance and report frames
 * in step with the subject type picked on the general tab. When that tab raises
 * ViewDictionaryStateChanged, ShowWarning decides whether to accept the new type, which may mean
 * asking the user and clearing entered data. On acceptance it switches column headers between bank
 * and default layouts, pushes the type id and report types to all three frames, and refreshes them
 * from ParamSet. Two ParamSet flags steer it: "ImportDataFromEdrRk" suppresses the prompt, and
 * "LocalUpdateFinView" forces acceptance without clearing and is consumed by ShowWarning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Extends the legal-subject card base; tabControl, tabPageLegalSubject and
    /// frameBlankLegalSubjectBase used below are inherited from it.
    /// </summary>
    public class FrameInitLSubjectTerminateFIN : FrameCardBaseLSubject
    {

        #region AUTO CODE

        private System.Windows.Forms.TabPage tabPageBalance;
        private System.Windows.Forms.TabPage tabPageReport;
        private FrameBlankFinBalance frameBlankFinBalance;
        private FrameBlankFinReport frameBlankFinReport;
        private System.Windows.Forms.TabPage tabPageCommonParams;
        private FrameBlankCommonFinParams frameBlankCommonFinParams;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public FrameInitLSubjectTerminateFIN()
        {
            // SetDefaultControlProperties must follow InitializeComponent because it reaches into
            // the child frames' report lists, which exist only after designer setup; the card
            // therefore starts in the non-bank layout.
            InitializeComponent();
            this.SetDefaultControlProperties();
            // Every subject-type change on the general tab is routed through ShowWarning via
            // frameBlankFin_ViewDictionaryStateChanged.
            frameBlankCommonFinParams.ViewDictionaryStateChanged += new FrameBlankCommonFinParams.ViewDictionaryStateChangedHandler(frameBlankFin_ViewDictionaryStateChanged);

            this.AddFrameData(frameBlankFinBalance);
            this.AddFrameData(frameBlankFinReport);
            this.AddFrameData(frameBlankCommonFinParams);

            // Passes the wanted tab order: legal subject first, then general information, balance
            // and report.
            FormUtils.ReorderTabs(this.tabControl, new TabPage[] { this.tabPageLegalSubject, this.tabPageCommonParams, this.tabPageBalance, this.tabPageReport });
        }

        #region CONTROLS


        public override void ApplyToControls()
        {
            base.ApplyToControls();

            // Runs on every apply after the base call, so the legal-subject frame is left
            // read-only.
            this.ManageControls();
            // The import flag is removed only after ImportDataFromEdrRk returns, because
            // ShowWarning checks it during that call to skip the confirmation prompt; removing it
            // makes the import run once per flag.
            if (this.ParamSet.Exists("ImportDataFromEdrRk"))
            {
                this.ImportDataFromEdrRk();
                this.ParamSet.Remove("ImportDataFromEdrRk");
            }
        }

        protected void ManageControls()
        {
            frameBlankLegalSubjectBase.AllowEdit = false;
        }

        #endregion

        #region Operation processing

        /// <summary>
        /// Forces a switch to the enterprise layout: setting "LocalUpdateFinView" makes ShowWarning
        /// accept without a prompt and without clearing entered balance and report data.
        /// </summary>
        public void ImportDataFromEdrRk()
        {
            // Any earlier entry is dropped first so the key is added once with the value true.
            if (this.ParamSet.Exists("LocalUpdateFinView"))
            {
                this.ParamSet.Remove("LocalUpdateFinView");
            }
            this.ParamSet.Add("LocalUpdateFinView", true);
            // The boolean result is ignored because the flag set above makes ShowWarning accept.
            this.ShowWarning("підприємства");
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// Sets SelectedItemId property for each FinReport frame and setups controls properties
        /// </summary>
        /// <param name="id">id - type of subject</param>
        private bool ShowWarning(string id)
        {
            // Returns true when the type change is applied and false when the user answers No, in
            // which case no frame or layout is touched.
            DialogResult dialogResult;

            // Passed to both UpdateView calls; it is true whenever either frame is enabled, even
            // after a No or when the import flag skipped the prompt, unless "LocalUpdateFinView"
            // resets it below.
            bool isClearTabs;
            // With both frames disabled there is nothing entered to lose, so the change is
            // accepted without asking and without clearing.
            if (!this.frameBlankFinBalance.Enabled && !this.frameBlankFinReport.Enabled)
            {
                dialogResult = DialogResult.Yes;
                isClearTabs = false;
            }
            else
            {
                if (!this.ParamSet.Exists("ImportDataFromEdrRk"))
                {
                  
                    // Only a Yes clears the report and balance controls; a No leaves them as they
                    // are and leads to the false return at the end.
                    dialogResult = Question.Show("При зміні типу підприємства усі введені \r\nдані на закладках 'Баланс' та \r\n'Звіт про фінансові результати' буде скасовано. Продовжити?");
                    if (dialogResult == DialogResult.Yes)
                    {

                        this.frameBlankFinReport.ClearControlValues();
                        this.frameBlankFinBalance.ClearControlValues();
                    }
                }
                else
                {
                    dialogResult = DialogResult.Yes;
                }
                isClearTabs = true;
            }
            
            // Checked last so it overrides both branches: e.g. during ImportDataFromEdrRk with
            // enabled frames, isClearTabs is first set true, then reset to false here, and the
            // flag is consumed.
            if (this.ParamSet.Exists("LocalUpdateFinView"))
            {
                dialogResult = DialogResult.Yes;
                isClearTabs = false;
                this.ParamSet.Remove("LocalUpdateFinView");
            }

            if (dialogResult == DialogResult.Yes)
            {
                // Only the exact id "банку" selects the bank headers; every other id, including
                // ones matching no case below, gets the default headers.
                if (id == "банку")
                {
                    this.SetBankControlProperties();
                }
                else
                {
                    this.SetDefaultControlProperties();
                }

                // All three frames receive the id; frameBlankFinReport.SelectedItemId is also what
                // the event handler uses later to undo a rejected selection.
                this.frameBlankCommonFinParams.SelectedItemId = id;
                this.frameBlankFinReport.SelectedItemId = id;
                this.frameBlankFinBalance.SelectedItemId = id;

                // An id matching no case leaves the report types from the previous selection in
                // place.
                switch (id)
                { 
                    case "підприємства":
                        this.frameBlankFinBalance.PassiveReportType = Mileren.Edr.Client.FinSubReportTypes.Passive;
                        this.frameBlankFinBalance.ActiveReportType = Mileren.Edr.Client.FinSubReportTypes.Active;
                        this.frameBlankFinReport.ResultReportType = Mileren.Edr.Client.FinSubReportTypes.Result; 
                        break;
                    case "суб’єкта малого підприємництва":
                        this.frameBlankFinReport.ResultReportType = Mileren.Edr.Client.FinSubReportTypes.Result_m;
                        this.frameBlankFinBalance.PassiveReportType = Mileren.Edr.Client.FinSubReportTypes.Passive_m;
                        this.frameBlankFinBalance.ActiveReportType = Mileren.Edr.Client.FinSubReportTypes.Active_m;
                        break;
                    case "банку":
                        this.frameBlankFinReport.ResultReportType = Mileren.Edr.Client.FinSubReportTypes.Result_b;
                        this.frameBlankFinBalance.PassiveReportType = Mileren.Edr.Client.FinSubReportTypes.Passive_b;
                        this.frameBlankFinBalance.ActiveReportType = Mileren.Edr.Client.FinSubReportTypes.Active_b;
                        break;
                }

                // Keys are built from the base Active and Passive enum values whatever subtype was
                // chosen above; the balance frame is refreshed from the id1 entry and the report
                // frame from the id2 entry, each only if that entry exists.
                string id1 = "FIN_REPORT" + (int)Mileren.Edr.Client.FinSubReportTypes.Active;
                string id2 = "FIN_REPORT" + (int)Mileren.Edr.Client.FinSubReportTypes.Passive;
                if (this.ParamSet.Exists(id1))
                {
                    this.frameBlankFinBalance.UpdateView(this.ParamSet[id1].Value as IDataClass, isClearTabs);
                }
                if (this.ParamSet.Exists(id2))
                {
                    this.frameBlankFinReport.UpdateView(this.ParamSet[id2].Value as IDataClass, isClearTabs);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the non-bank layout: headers for the results list and both balance lists, Bank
        /// flags off, and the balance date caption. It sets the same properties as
        /// SetBankControlProperties, so switching either way overwrites the whole previous layout.
        /// </summary>
        private void SetDefaultControlProperties()
        {
            Mileren.Edr.Client.Controls.ListOfFinReports control = this.frameBlankFinReport.listOfResult;

            control.HeaderOfColCode = "Код рядка";
            control.HeaderOfColValue1 = "За звітній період";
            control.HeaderOfColValue2 = "За попередній період";

             control.Bank = false;

            this.frameBlankFinBalance.FinDate.Caption = "Баланс на ";

            Mileren.Edr.Client.Controls.ListOfFinReports Fcontrol = this.frameBlankFinBalance.listOfFinActiveReports;
            Fcontrol.HeaderOfColCode = "Код рядка";
            Fcontrol.HeaderOfColValue1 = "На початок звітнього періоду";
            Fcontrol.HeaderOfColValue2 = "На кінець звітнього періоду";

            Fcontrol.Bank = false;

            Mileren.Edr.Client.Controls.ListOfFinReports Pcontrol = this.frameBlankFinBalance.listOfFinPassiveReports;
            Pcontrol.HeaderOfColCode = "Код рядка";
            Pcontrol.HeaderOfColValue1 = "На початок звітнього періоду";
            Pcontrol.HeaderOfColValue2 = "На кінець звітнього періоду";

            Pcontrol.Bank = false;

        }

        /// <summary>
        /// Bank counterpart of SetDefaultControlProperties, with year-based headers, Bank flags on
        /// and its own date caption.
        /// </summary>
        private void SetBankControlProperties()
        {
            Mileren.Edr.Client.Controls.ListOfFinReports control = this.frameBlankFinReport.listOfResult;
            control.HeaderOfColCode = "Рядок";
            control.HeaderOfColValue1 = "Звітний рік";
            control.HeaderOfColValue2 = "Попередній рік";

            control.Bank = true;

            this.frameBlankFinBalance.FinDate.Caption = "Станом на";

            Mileren.Edr.Client.Controls.ListOfFinReports Fcontrol = this.frameBlankFinBalance.listOfFinActiveReports;
            Fcontrol.HeaderOfColCode = "Рядок";
            Fcontrol.HeaderOfColValue1 = "Звітний рік";
            Fcontrol.HeaderOfColValue2 = "Попередній рік";

            Fcontrol.Bank = true;

            Mileren.Edr.Client.Controls.ListOfFinReports Pcontrol = this.frameBlankFinBalance.listOfFinPassiveReports;
            Pcontrol.HeaderOfColCode = "Рядок";
            Pcontrol.HeaderOfColValue1 = "Звітний рік";
            Pcontrol.HeaderOfColValue2 = "Попередній рік";

            Pcontrol.Bank = true;
        }
        #endregion

        /// <summary>
        /// When ShowWarning rejects the change, the general tab's selection is rolled back to the
        /// id still held by the report frame, which ShowWarning leaves unchanged on rejection.
        /// </summary>
        private void frameBlankFin_ViewDictionaryStateChanged(object sender, string id)
        {
            if (!this.ShowWarning(id))
            {
                this.frameBlankCommonFinParams.UndoItemIdSelection(this.frameBlankFinReport.SelectedItemId);
            }
        }

        #region AUTO CODE

        /// <summary>
        /// Only the balance and report tabs need their columns reordered when shown; selecting any
        /// other tab does nothing.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tabPageBalance)
            {
                this.frameBlankFinBalance.ReorderColumns();
            }
            else if (this.tabControl.SelectedTab == this.tabPageReport)
            {
                this.frameBlankFinReport.ReorderColumns();
            }
        }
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageBalance = new System.Windows.Forms.TabPage();
            this.frameBlankFinBalance = new Mileren.Edr.Client.Frames.FrameBlankFinBalance();
            this.frameBlankFinReport = new Mileren.Edr.Client.Frames.FrameBlankFinReport();
            this.tabPageReport = new System.Windows.Forms.TabPage();
            this.tabPageCommonParams = new System.Windows.Forms.TabPage();
            this.frameBlankCommonFinParams = new Mileren.Edr.Client.Frames.FrameBlankCommonFinParams();
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageBalance.SuspendLayout();
            this.tabPageReport.SuspendLayout();
            this.tabPageCommonParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageLegalSubject
            // 
            this.tabPageLegalSubject.Size = new System.Drawing.Size(914, 533);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.Size = new System.Drawing.Size(908, 527);
            this.frameBlankLegalSubjectBase.VisibleIncludeOLF = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageBalance);
            this.tabControl.Controls.Add(this.tabPageReport);
            this.tabControl.Controls.Add(this.tabPageCommonParams);
            this.tabControl.Size = new System.Drawing.Size(922, 559);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Controls.SetChildIndex(this.tabPageCommonParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageReport, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageBalance, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
            // 
            // tabPageBalance
            // 
            this.tabPageBalance.Controls.Add(this.frameBlankFinBalance);
            this.tabPageBalance.Location = new System.Drawing.Point(4, 22);
            this.tabPageBalance.Name = "tabPageBalance";
            this.tabPageBalance.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBalance.Size = new System.Drawing.Size(914, 705);
            this.tabPageBalance.TabIndex = 2;
            this.tabPageBalance.Text = "Баланс";
            this.tabPageBalance.UseVisualStyleBackColor = true;
            // 
            // frameBlankFinBalance
            // 
            this.frameBlankFinBalance.ActiveReportType = Mileren.Edr.Client.FinSubReportTypes.Active;
            this.frameBlankFinBalance.BackColor = System.Drawing.Color.Transparent;
            this.frameBlankFinBalance.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.frameBlankFinBalance.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.frameBlankFinBalance.CaptionFrame = "Баланс";
            this.frameBlankFinBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankFinBalance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankFinBalance.Location = new System.Drawing.Point(3, 3);
            this.frameBlankFinBalance.Name = "frameBlankFinBalance";
            this.frameBlankFinBalance.PassiveReportType = Mileren.Edr.Client.FinSubReportTypes.Passive;
            this.frameBlankFinBalance.Size = new System.Drawing.Size(908, 699);
            this.frameBlankFinBalance.SubjRole = Mileren.Edr.Client.SubjectRole.None;
            this.frameBlankFinBalance.TabIndex = 0;
            this.frameBlankFinBalance.Tag = "FIN_REPORT1";
            // 
            // frameBlankFinReport
            // 
            this.frameBlankFinReport.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.frameBlankFinReport.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.frameBlankFinReport.CaptionFrame = "Звіт про фінансові результати";
            this.frameBlankFinReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankFinReport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankFinReport.Location = new System.Drawing.Point(3, 3);
            this.frameBlankFinReport.MarginReportType = Mileren.Edr.Client.FinSubReportTypes.Margin;
            this.frameBlankFinReport.Name = "frameBlankFinReport";
            this.frameBlankFinReport.OperationSpendReportType = Mileren.Edr.Client.FinSubReportTypes.OperationSpend;
            this.frameBlankFinReport.ResultReportType = Mileren.Edr.Client.FinSubReportTypes.Result;
            this.frameBlankFinReport.Size = new System.Drawing.Size(475, 290);
            this.frameBlankFinReport.SubjRole = Mileren.Edr.Client.SubjectRole.None;
            this.frameBlankFinReport.TabIndex = 0;
            this.frameBlankFinReport.Tag = "FIN_REPORT2";
            // 
            // tabPageReport
            // 
            this.tabPageReport.Controls.Add(this.frameBlankFinReport);
            this.tabPageReport.Location = new System.Drawing.Point(4, 40);
            this.tabPageReport.Name = "tabPageReport";
            this.tabPageReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageReport.Size = new System.Drawing.Size(481, 296);
            this.tabPageReport.TabIndex = 3;
            this.tabPageReport.Text = "Звіт про фінансові результати";
            this.tabPageReport.UseVisualStyleBackColor = true;
            // 
            // tabPageCommonParams
            // 
            this.tabPageCommonParams.Controls.Add(this.frameBlankCommonFinParams);
            this.tabPageCommonParams.Location = new System.Drawing.Point(4, 22);
            this.tabPageCommonParams.Name = "tabPageCommonParams";
            this.tabPageCommonParams.Size = new System.Drawing.Size(914, 533);
            this.tabPageCommonParams.TabIndex = 4;
            this.tabPageCommonParams.Text = "Загальна інформація";
            this.tabPageCommonParams.UseVisualStyleBackColor = true;
            // 
            // frameBlankCommonFinParams
            // 
            this.frameBlankCommonFinParams.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.frameBlankCommonFinParams.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.frameBlankCommonFinParams.CaptionFrame = "Загальна інформація";
            this.frameBlankCommonFinParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankCommonFinParams.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankCommonFinParams.Location = new System.Drawing.Point(0, 0);
            this.frameBlankCommonFinParams.Name = "frameBlankCommonFinParams";
            this.frameBlankCommonFinParams.Size = new System.Drawing.Size(914, 533);
            this.frameBlankCommonFinParams.SubjRole = Mileren.Edr.Client.SubjectRole.None;
            this.frameBlankCommonFinParams.TabIndex = 0;
            this.frameBlankCommonFinParams.Tag = "COMMON_FIN_PARAMS";
            // 
            // FrameInitLSubjectTerminateFIN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameInitLSubjectTerminateFIN";
            this.Size = new System.Drawing.Size(922, 559);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageBalance.ResumeLayout(false);
            this.tabPageReport.ResumeLayout(false);
            this.tabPageCommonParams.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
