/*
 * Natural-subject frame for a commission member that stamps its subject role into the data before
 * the base frame loads it.
 */
using System.Windows.Forms;

using Mileren.MELREZA.Common;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Controls;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Фрейм для создания/редактирования члена комиссии по выделу
    /// </summary>
    public partial class FrameBlankExtractionCommissionMember : FrameBlankNaturalSubject
    {
        //Роль субъекта
        private SubjectRole subjectRole = SubjectRole.ExtractionCommissionMember;
       
        public FrameBlankExtractionCommissionMember()
        {
            InitializeComponent();
            IsAvailable = true;
            chkInclude.Visible = false;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="subjRole">Роль субъекта</param>
        public FrameBlankExtractionCommissionMember(string subjRole) : this()
        {

            // Parses the role name into a SubjectRole after the parameterless constructor has run,
            // replacing the default member role.
            subjectRole = (SubjectRole)ConversionUtils.StringToEnum(subjRole, typeof(SubjectRole));

        }

        public override void LoadFromDataClass(Mileren.MELREZA.Common.IDataClass subj_data)
        {
            // Outside design mode the role is written as a double under the subject-role key
            // before the base load, so the base sees this frame's role whatever the incoming data
            // held.
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                subj_data[idSUBJECT.strSbj_role] = (double)subjectRole;
            }
            base.LoadFromDataClass(subj_data);
        }
        
    }
}
