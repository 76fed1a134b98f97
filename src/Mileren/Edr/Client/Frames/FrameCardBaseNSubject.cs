/*
 * A tabbed card frame that adds a natural-person tab holding a FrameBlankNaturalSubject, registers
 * that frame with the base via AddFrameData and passes the tab to FormUtils.ReorderTabs. Before
 * values go to the controls during a registering operation, it reads the subject object stored in
 * ParamSet under the frame's Tag key ("SUBJECT") and fills an empty citizenship with a default.
 */
using Mileren.MELREZA.Common;
using System.ComponentModel;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Базовый класс
    /// </summary>
    public class FrameCardBaseNSubject : FrameCardBase
    {
        protected System.Windows.Forms.TabPage tabPageNaturalSubject;
        protected FrameBlankNaturalSubject frameBlankNaturalSubject;

        public FrameCardBaseNSubject()
        {
            InitializeComponent();
            // In the designer the frame is neither registered nor reordered; InitializeComponent
            // must run first because it creates both controls.
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;
            
            base.AddFrameData(frameBlankNaturalSubject);
            FormUtils.ReorderTabs(this.tabControl, tabPageNaturalSubject);
        }

        /// <summary>
        /// При регистрации подставить гражданство по умолчанию, затем перенести значения на контролы
        /// </summary>
        public override void ApplyToControls()
        {
            if (Operations.IsRegistering((long)this.OperationType))
            {
                if (frameBlankNaturalSubject.Tag != null &&
                    this.ParamSet.Exists(frameBlankNaturalSubject.Tag.ToString()))
                {
                    // A missing VIEW_ONLY counts as editable; when present, its Value must be a
                    // bool or the cast throws.
                    if (!this.ParamSet.Exists("VIEW_ONLY") || !(bool)this.ParamSet["VIEW_ONLY"].Value)
                    {
                        IDataClass naturalSubject = this.ParamSet[frameBlankNaturalSubject.Tag.ToString()].Value as IDataClass;

                        // Only a null citizenship is replaced, so an existing value is kept.
                        if (naturalSubject != null && naturalSubject["citizenship"] == null)
                            naturalSubject["citizenship"] = "УКРАЇНА";
                    }
                }
            }

            // Called last so the controls show the default just set.
            base.ApplyToControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tabPageNaturalSubject = new System.Windows.Forms.TabPage(); frameBlankNaturalSubject = new FrameBlankNaturalSubject();
            tabControl.SuspendLayout(); tabPageNaturalSubject.SuspendLayout();
            SuspendLayout(); tabControl.Controls.Add(tabPageNaturalSubject); tabControl.Size = new System.Drawing.Size(552, 292);
            tabControl.Controls.SetChildIndex(tabPageNaturalSubject, 0);
            tabPageNaturalSubject.Controls.Add(frameBlankNaturalSubject); tabPageNaturalSubject.Location = new System.Drawing.Point(4, 22); tabPageNaturalSubject.Name = "tabPageNaturalSubject"; tabPageNaturalSubject.Padding = new System.Windows.Forms.Padding(3); tabPageNaturalSubject.Size = new System.Drawing.Size(544, 266); tabPageNaturalSubject.TabIndex = 1; tabPageNaturalSubject.Text = "Відомості про физичну особу"; tabPageNaturalSubject.UseVisualStyleBackColor = true; frameBlankNaturalSubject.AllowEditAddress = false; frameBlankNaturalSubject.AllowEditCitizenship = true; frameBlankNaturalSubject.AllowEditPassport = false; frameBlankNaturalSubject.AllowEditPIB = false; frameBlankNaturalSubject.AllowForeignAddress = true; frameBlankNaturalSubject.BackColor = System.Drawing.Color.AliceBlue; frameBlankNaturalSubject.BackgroundFrame = System.Drawing.Color.AliceBlue; frameBlankNaturalSubject.BorderColorFrame = System.Drawing.Color.SteelBlue; frameBlankNaturalSubject.CaptionATU = "Місце проживання"; frameBlankNaturalSubject.CaptionFrame = "Фізична особа"; frameBlankNaturalSubject.Dock = System.Windows.Forms.DockStyle.Fill; frameBlankNaturalSubject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))); frameBlankNaturalSubject.IsAvailable = false; frameBlankNaturalSubject.IsReligion = false; frameBlankNaturalSubject.Location = new System.Drawing.Point(3, 3); frameBlankNaturalSubject.Name = "frameBlankNaturalSubject"; frameBlankNaturalSubject.ShowAddress = false; frameBlankNaturalSubject.ShowCitizenship = false; frameBlankNaturalSubject.Size = new System.Drawing.Size(538, 260); frameBlankNaturalSubject.SubjRole = Client.SubjectRole.FOUNDER; frameBlankNaturalSubject.TabIndex = 2; frameBlankNaturalSubject.Tag = "SUBJECT";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F); Name = "FrameCardBaseNSubject"; Size = new System.Drawing.Size(552, 292);
            tabControl.ResumeLayout(false); tabPageNaturalSubject.ResumeLayout(false); ResumeLayout(false);
        }
        #endregion
    }
}
