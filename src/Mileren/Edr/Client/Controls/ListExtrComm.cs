/*
 * Lists extraction commission members by reusing the generic subject list with that role and its
 * own editing frame.
 */
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
    public class ListExtrComm : ListSubjects
    {
        private System.ComponentModel.IContainer components;

        public ListExtrComm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each non-null item is marked as a natural-person subject before the base list stores it;
        /// null is passed through untouched.
        /// </summary>
        public override void AddItem(Mileren.MELREZA.Common.IDataClass dc)
        {
            if (dc != null)
            {
                dc["sbj_type"] = SubjectTypes.Natural;
            }
            base.AddItem(dc);
        }
        
        protected override Mileren.MELREZA.Common.FrameBase getEditingFrame()
        {
            // The frame is created by name through Builder and cast to FrameBase.
            return (FrameBase)Builder.CreateFrame("FrameExtractionCommissionMember"); 
        }

        protected override SubjectRole subjectRole
        {
            get { return SubjectRole.ExtractionCommissionMember; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
