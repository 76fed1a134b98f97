/*
 * Lists assignee subjects by reusing the generic subject list with the assignee role and the
 * assignee editing frame.
 */
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
    public class ListAssignees : ListSubjects
    {
        private System.ComponentModel.IContainer components;

        public ListAssignees()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each non-null item is stamped as a legal-entity subject before the base list takes it; a
        /// null item is passed on unchanged.
        /// </summary>
        public override void AddItem(IDataClass dc)
        {
            if (dc != null)
            {
                dc["sbj_type"] = SubjectTypes.Legal;
            }
            base.AddItem(dc);
        }

        protected override FrameBase getEditingFrame()
        {
            // The frame is built by name through Builder and cast to FrameBase.
            return (FrameBase)Builder.CreateFrame("FrameAssignee");
        }

        protected override SubjectRole subjectRole
        {
            get { return SubjectRole.Assignee; }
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
