/*
 * Base termination card for a natural subject, extended by FrameInitNSubjTerminationPM. Each
 * ApplyToControls call first runs the base card logic, then ManageControls hides citizenship and
 * makes the natural-subject frame read-only. This overrides ShowCitizenship = true, which
 * InitializeComponent sets.
 */
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Frames
{
    public class FrameInitNSubjectTerminate : FrameCardBaseNSubject
    {

        #region AUTO CODE
        private System.ComponentModel.IContainer components = null;
        #endregion

        public FrameInitNSubjectTerminate()
        {
            InitializeComponent();
        }

        #region CONTROLS

        public override void ApplyToControls()
        {
            base.ApplyToControls();
            // Runs after the base call so these settings are the last ones applied.
            this.ManageControls();
        }
                
        protected void ManageControls()
        {
            this.frameBlankNaturalSubject.ShowCitizenship = false;
            // The edit lock covers the whole natural-subject frame; subclasses that add their own
            // frames, such as the property manager, enable those separately.
            frameBlankNaturalSubject.AllowEdit = false;
            frameBlankNaturalSubject.AllowEdit = false;
            frameBlankNaturalSubject.AllowEdit = false;
            frameBlankNaturalSubject.AllowEdit = false;
            frameBlankNaturalSubject.AllowEdit = false;
            frameBlankNaturalSubject.AllowEdit = false;
             frameBlankNaturalSubject.AllowEdit = false;
             frameBlankNaturalSubject.AllowEdit = false;
              frameBlankNaturalSubject.AllowEdit = false;
             frameBlankNaturalSubject.AllowEdit = false;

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
            this.tabPageNaturalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageNaturalSubject
            // 
            this.tabPageNaturalSubject.Size = new System.Drawing.Size(507, 346);
            // 
            // frameBlankNaturalSubject
            // 
            this.frameBlankNaturalSubject.ShowAddress = true;
            this.frameBlankNaturalSubject.ShowCitizenship = true;
            this.frameBlankNaturalSubject.Size = new System.Drawing.Size(501, 340);
            // 
            // tabControl
            // 
            this.tabControl.Size = new System.Drawing.Size(515, 372);
            // 
            // FrameInitNSubjectTerminate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameInitNSubjectTerminate";
            this.Size = new System.Drawing.Size(515, 372);
            this.tabPageNaturalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
