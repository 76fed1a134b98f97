/*
 * Editing card for a standalone branch, with seven sub-frames on tabs registered with the
 * container. ApplyToControls reads SHOW_CHANGES_CTRL, VIEW_ONLY and CHANGE_TYPE from ParamSet and
 * runs the base pass. It then calls ManageControls, which decides which sub-frames may be edited.
 * When the changes checklist is shown, ticking its items switches editing of the matching
 * sub-frames on or off through changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public partial class FrameCardStandaloneBranchEdit : FrameEdrContainer
    {
        /// <summary>
        /// Whether the changes checklist is shown. It is set from SHOW_CHANGES_CTRL in
        /// ApplyToControls and decides whether ManageControls takes edit rights from the checks.
        /// </summary>
        private bool showChangesCtrl;

        public FrameCardStandaloneBranchEdit()
        {
            InitializeComponent();

            //Это надо для того, чтобы дезигнер нормально работал.
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            showChangesCtrl = false;

            // Registering each sub-frame, the checklist frame included, lets the container's load
            // and apply passes reach it.
            AddFrameData(frameBlankLegalSubject);
            AddFrameData(frameBlankStandaloneBranch);
            AddFrameData(frameBlankSubjectActivities);
            AddFrameData(frameBlankSigners);
            AddFrameData(frameBlankContactInfo);
            AddFrameData(frameBlankBoss);

            AddFrameData(frameBlankChanges);

            frameBlankChanges.ListItemCheck += new ListItemCheckDelegate(listChanges_ListItemCheck);

        }

        private void listChanges_ListItemCheck(object sender, ItemCheckEventArgs e)
        {
            changed(e.Index, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Maps a checklist position to edit rights. SIGNERS (3) and BOSS (2) use the passed flag.
        /// Any other index, including -1 from ManageControls, ignores the flag and re-reads the
        /// FULL_NAME, ADDRESS, ACTIVITIES and ADDITIONAL items. For example, ticking item 1
        /// recomputes all four from GetItemChecked.
        /// </summary>
        private void changed(int idx, bool allowEdit)
        {
            switch (idx)
            {
                case SIGNERS:
                    frameBlankSigners.AllowEdit = allowEdit; //Чекбокс Підписанти
                    break;
                case BOSS:
                    frameBlankBoss.AllowEditPassport = allowEdit;//Чекбокс Керівник
                    frameBlankBoss.AllowEditPIB = allowEdit;//Чекбокс Керівник
                    frameBlankBoss.AllowEdit = allowEdit;
                    break;
                default:
                    frameBlankStandaloneBranch.AllowEditName = frameBlankChanges.GetItemChecked(FULL_NAME);
                    frameBlankStandaloneBranch.AllowEditAddress = frameBlankChanges.GetItemChecked(ADDRESS);
                    frameBlankSubjectActivities.AllowEdit = frameBlankChanges.GetItemChecked(ACTIVITIES);
                    frameBlankContactInfo.AllowEdit = frameBlankChanges.GetItemChecked(ADDITIONAL);
                    break;
            }
        }

        private bool allowEdit = true;
        /// <summary>
        /// Setting it pushes the value to five sub-frames but leaves the legal-subject frame and
        /// the checklist alone. ManageControls later narrows these rights item by item.
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                return this.allowEdit;
            }
            set
            {
                allowEdit = value;
                frameBlankSigners.AllowEdit = value;//Чекбокс Підписанти
                frameBlankBoss.AllowEdit = value;//Чекбокс Керівник
                frameBlankStandaloneBranch.AllowEdit = value;
                frameBlankSubjectActivities.AllowEdit = value;//Чекбокс Види діяльності
                frameBlankContactInfo.AllowEdit = value;//Чекбокс Інформація про зв'зок

            }
        }

        /// <summary>
        /// Positions in the changes checklist, used with GetItemChecked and compared with the index
        /// from the check event.
        /// </summary>
        private const int FULL_NAME = 0;
        private const int ADDRESS = 1;
        private const int BOSS = 2;
        private const int SIGNERS = 3;
        private const int ACTIVITIES = 4;
        private const int ADDITIONAL = 5;

        /// <summary>
        /// Only when the checklist is shown and editing is allowed do the checks decide edit
        /// rights. Otherwise the optional ALLOWED_ACTIONS parameter limits the activity list.
        /// </summary>
        public void ManageControls()
        {
            if (showChangesCtrl && AllowEdit)
            {
                frameBlankSigners.AllowEdit = frameBlankChanges.GetItemChecked(SIGNERS); //Чекбокс Підписанти
                frameBlankBoss.AllowEdit = frameBlankChanges.GetItemChecked(BOSS); //Чекбокс Керівник

                //проставим состояние чекбоксов
                changed(-1, AllowEdit);

                // Operation 17 keeps the branch EDRPOU read-only while other fields stay editable.
                if (OperationType == 17)
                {
                    this.frameBlankStandaloneBranch.AllowEditEDRPOU = false;
                }
            }
            else
            {
                if (ParamSet.Exists("ALLOWED_ACTIONS"))
                    this.frameBlankSubjectActivities.listOfSubjectActivities.AllowedActions =
                        (AllowedActions)ParamSet["ALLOWED_ACTIONS"].Value;
            }

            // Operation 19 only adds new branches, which are edited without the checklist.
            if (OperationType == 19 && AllowEdit)
            {
                //Разрешаем добавлять виды деятельности и подписантов
                this.frameBlankSubjectActivities.listOfSubjectActivities.AllowedActions = AllowedActions.Add;
                this.frameBlankSigners.listSigners.AllowedActions = AllowedActions.Add;
            }

            // The parent legal subject is always read-only here, whatever the other rights.
            this.frameBlankLegalSubject.AllowEdit = false;
        }

        /// <summary>
        /// Order matters here. showChangesCtrl and AllowEdit are set before the base pass and
        /// ManageControls, which read them. ManageControls runs last among these, so its edit
        /// rights are the final ones.
        /// </summary>
        public override void ApplyToControls()
        {
            //метим фрейм меняний
            if (ParamSet.Exists("SHOW_CHANGES_CTRL")) 
                this.showChangesCtrl = (bool)this.ParamSet["SHOW_CHANGES_CTRL"].Value;

            if (ParamSet.Exists("VIEW_ONLY")) 
                this.AllowEdit = !(bool)this.ParamSet["VIEW_ONLY"].Value;
            
            this.frameBlankChanges.Visible = showChangesCtrl;

            if (!showChangesCtrl)
                this.frameBlankLegalSubject.Dock = DockStyle.Fill;
            else
                this.frameBlankLegalSubject.Dock = DockStyle.None;
    
            // The checklist's ReadOnly is lifted only while base.ApplyToControls runs, and finally
            // restores the saved value even if that call throws.
            bool readonlyState = frameBlankChanges.listStandaloneBranchChanges.ReadOnly;

            this.frameBlankChanges.listStandaloneBranchChanges.ReadOnly = false;

            try {
                //применяем тошо
                base.ApplyToControls();
            }
            finally
            {
                this.frameBlankChanges.listStandaloneBranchChanges.ReadOnly = readonlyState;
            }
                     
            //управляем внутренностями формы
            ManageControls();

            //добавим поддержку параметра CHANGE_TYPE
            if (ParamSet.Exists("CHANGE_TYPE"))
                this.frameBlankSigners.ChangeFilter = (ChangeTypes)this.ParamSet["CHANGE_TYPE"].Value;
        }
    }
}
