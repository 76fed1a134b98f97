/*
 * Contact-information frame with six EditLabel fields, each tagged with a data field name. The
 * AllowEdit setter copies the flag to every field, so all of them switch together with the frame.
 */
using System.Windows.Forms;

namespace Mileren.Edr.Client.Frames
{
    public partial class FrameBlankContactInfo : FrameSubjectData
    {
        #region Auto

        public override bool AllowEdit
        {
            get { return base.AllowEdit; }
            set 
            {
                base.AllowEdit = value;
                editEMail.AllowEdit = value;
                editFax.AllowEdit = value;
                editOtherInfo.AllowEdit = value;
                editPhone1.AllowEdit = value;
                editPhone2.AllowEdit = value;
                editWebPage.AllowEdit = value;
            }
        }

        public FrameBlankContactInfo()
            : base()
        {
            InitializeComponent();
        }

        #endregion
    }
}
