/*
 * Holds a SubjectRole on top of the EDR data frame, storing and returning it without any checks.
 * Its setup only creates a component container, and it keeps its own private container field,
 * separate from the base class's one, which its Dispose releases before the base cleanup runs.
 */
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Frame-контейнер для просмотра/редактирования данных по субъекту, должен быть
    /// связан с ролью.
    /// </summary>
    public class FrameSubjectData : FrameEdrData
    {
        private SubjectRole mSubjRole;
        private System.ComponentModel.IContainer components;

        public FrameSubjectData()
        {
            InitializeComponent();
        }

        public SubjectRole SubjRole
        {
            get { return mSubjRole; }
            set { mSubjRole = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
