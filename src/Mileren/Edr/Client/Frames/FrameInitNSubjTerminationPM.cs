/*
 * Adds a property-manager tab to the natural-subject termination card and moves its data between
 * that frame and ParamSet. The subject data object is kept in ParamSet under subjTag, which the
 * constructor takes from the frame's Tag. getDC creates that object on first use with the
 * property-manager role, so loading in ApplyToControls and saving in ApplyToParameters work on the
 * same instance. Controls are loaded after the base call, which has already made the
 * natural-subject frame read-only.
 */
using System;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Frames
{
    public class FrameInitNSubjTerminationPM : FrameInitNSubjectTerminate
    {

        #region AUTO CODE
        private System.Windows.Forms.TabPage tabPagePropertyManager;
        private FrameBlankPropertyManager frameBlankPropertyManager;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Fallback key, replaced in the constructor by the frame's Tag, which the designer also
        /// sets to "SUBJECT6".
        /// </summary>
        string subjTag = "SUBJECT6";

        public FrameInitNSubjTerminationPM()
        {
            InitializeComponent();
            // In the designer the constructor stops here, so the frame is not registered and
            // subjTag keeps its fallback value.
            if (Mileren.Edr.Client.DesignerDetector.IsComponentInDesignMode(this)) { return; }

            this.AddFrameData(frameBlankPropertyManager);
            FormUtils.ReorderTabs(this.tabControl, new TabPage[] { this.tabPageNaturalSubject, this.tabPagePropertyManager });
            this.subjTag = frameBlankPropertyManager.Tag as string;
            // Editing is enabled for the property manager, while the inherited natural-subject
            // frame is made read-only by the base card.
            this.frameBlankPropertyManager.AllowEdit = true;
        }

        #region CONTROLS

        public override void ApplyToControls()
        {
            base.ApplyToControls();

            this.frameBlankPropertyManager.IsAvailable = true;
            IDataClass dc = this.getDC();
            // The condition reduces to: no OPERATION_ID entry, or one whose value is null. The
            // flag goes into the child frame's own ParamSet before LoadFromDataClass runs.
            if (!this.ParamSet.Exists("OPERATION_ID") || (this.ParamSet.Exists("OPERATION_ID") && this.ParamSet["OPERATION_ID"].Value == null))
                this.frameBlankPropertyManager.ParamSet.Add("IncludeCheck", true);
            this.frameBlankPropertyManager.LoadFromDataClass(dc);
        }

        /// <summary>
        /// Lazily creates subject data with role PropertyManager and stores it under subjTag; later
        /// calls return the stored object.
        /// </summary>
        private IDataClass getDC()
        {
            IDataClass dc;
            if (!this.ParamSet.Exists(this.subjTag))
            {
                dc = Mileren.Edr.Client.DataObjects.DataClassFactory.CreateSubjectData();
                dc["Sbj_role"] = (int)Mileren.Edr.Client.SubjectRole.PropertyManager;
                this.ParamSet.Add(this.subjTag, dc);
            }
            else
            {
                dc = this.ParamSet[this.subjTag].Value as IDataClass;
            }
            return dc;
        }

        public override void ApplyToParameters()
        {
            base.ApplyToParameters();

            // Saves into the same object that getDC handed to ApplyToControls, or into a new one
            // if controls were never applied.
            IDataClass dc = this.getDC();

            this.frameBlankPropertyManager.SaveToDataClass(dc);
        }

        #endregion

        #region AUTO CODE

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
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
            this.tabPagePropertyManager = new System.Windows.Forms.TabPage();
            this.frameBlankPropertyManager = new Mileren.Edr.Client.Frames.FrameBlankPropertyManager();
            this.tabPageNaturalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPagePropertyManager.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageNaturalSubject
            // 
            this.tabPageNaturalSubject.Size = new System.Drawing.Size(533, 332);
            // 
            // frameBlankNaturalSubject
            // 
            this.frameBlankNaturalSubject.ShowAddress = true;
            this.frameBlankNaturalSubject.ShowCitizenship = true;
            this.frameBlankNaturalSubject.Size = new System.Drawing.Size(527, 326);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPagePropertyManager);
            this.tabControl.Size = new System.Drawing.Size(541, 358);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Controls.SetChildIndex(this.tabPagePropertyManager, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageNaturalSubject, 0);
            // 
            // tabPagePropertyManager
            // 
            this.tabPagePropertyManager.Controls.Add(this.frameBlankPropertyManager);
            this.tabPagePropertyManager.Location = new System.Drawing.Point(4, 22);
            this.tabPagePropertyManager.Name = "tabPagePropertyManager";
            this.tabPagePropertyManager.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePropertyManager.Size = new System.Drawing.Size(533, 332);
            this.tabPagePropertyManager.TabIndex = 2;
            this.tabPagePropertyManager.Text = "Управитель майна";
            this.tabPagePropertyManager.UseVisualStyleBackColor = true;
            // 
            // frameBlankPropertyManager
            // 
            this.frameBlankPropertyManager.AllowEditAddress = true;
            this.frameBlankPropertyManager.AllowEditCitizenship = false;
            this.frameBlankPropertyManager.AllowEditPassport = true;
            this.frameBlankPropertyManager.AllowEditPIB = true;
            this.frameBlankPropertyManager.BackColor = System.Drawing.Color.Gainsboro;
            this.frameBlankPropertyManager.BackgroundFrame = System.Drawing.Color.Gainsboro;
            this.frameBlankPropertyManager.BorderColorFrame = System.Drawing.Color.DimGray;
            this.frameBlankPropertyManager.CaptionATU = "Місцезнаходження";
            this.frameBlankPropertyManager.CaptionFrame = "Управитель майна";
            this.frameBlankPropertyManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankPropertyManager.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankPropertyManager.IsAvailable = true;
            this.frameBlankPropertyManager.IsReligion = false;
            this.frameBlankPropertyManager.Location = new System.Drawing.Point(3, 3);
            this.frameBlankPropertyManager.Name = "frameBlankPropertyManager";
            this.frameBlankPropertyManager.ShowAddress = true;
            this.frameBlankPropertyManager.ShowCitizenship = false;
            this.frameBlankPropertyManager.Size = new System.Drawing.Size(527, 326);
            this.frameBlankPropertyManager.SubjRole = Mileren.Edr.Client.SubjectRole.PropertyManager;
            this.frameBlankPropertyManager.TabIndex = 0;
            this.frameBlankPropertyManager.Tag = "SUBJECT6";
            // 
            // FrameInitNSubjTerminationPM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameInitNSubjTerminationPM";
            this.Size = new System.Drawing.Size(541, 358);
            this.tabPageNaturalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPagePropertyManager.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
