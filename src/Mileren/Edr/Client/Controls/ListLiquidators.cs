/*
 * A list of liquidators: each non-null item is stamped with a natural-person subject type before
 * the base list stores it, editing uses the liquidator frame, and the inherited edit and remove
 * buttons are hidden at construction.
 */
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// List of liquidators; added subjects are stamped as domestic and edit/remove buttons are
    /// hidden.
    /// </summary>
    public class ListLiquidators : ListSubjects
    {
        private System.ComponentModel.IContainer components;

        public ListLiquidators()
        {
            InitializeComponent();
        }

        public override void AddItem(Mileren.MELREZA.Common.IDataClass dc)
        {
            // A null item skips stamping but is still passed to the base list.
            if (dc != null)
            {
                // Set before the base call so the base list stores the typed item.
                dc["sbj_type"] = SubjectTypes.Natural;
            }
            base.AddItem(dc);
        }

        protected override Mileren.MELREZA.Common.FrameBase getEditingFrame()
        {
            // A non-null builder result that is not a FrameBase makes this cast throw.
            return (FrameBase)Builder.CreateFrame("FrameLiquidator");
        }

        protected override SubjectRole subjectRole
        {
            get { return SubjectRole.Liquidator; }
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
        /// Only inherited controls are changed; layout is suspended around the edits and resumed
        /// without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonEdit
            // 
            this.buttonEdit.Visible = false;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Visible = false;
            // 
            // ListLiquidators
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ListLiquidators";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
