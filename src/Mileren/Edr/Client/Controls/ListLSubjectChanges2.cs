/*
 * Change flags for a legal entity's registration data, with nine attributes stored on the SUBJECT
 * parameter inside PARAMSET. Loading, reading and clicking briefly point mSubjectData at SUBJECT
 * so the base logic works there, then restore the outer object. The founders flag is handled
 * differently: on load it comes from the MEMBERS collection, and reads and clicks use only the
 * checkbox. Saving writes all nine flags and rebuilds a CHECK_LIST entry for activity types and
 * founders.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Control for setting up members roles set
    /// </summary>
    public class ListLSubjectChanges2 : ListChanges
    {
        #region Изменяющиеся параметры
        /// <summary>
        /// Index 4 matches is_change_founders in the names array; the other positions are
        /// referenced only by number or in caption comments.
        /// </summary>
        private const int CHANGE_LSUBJ_IDX_FOUNDERS = 4;          // изменено содержимое списка учредителей
        #endregion

        protected bool allowEdit;
        private System.ComponentModel.IContainer components;

        public ListLSubjectChanges2()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        public override bool AllowEdit
        {
            get { return allowEdit; }
            // Editing and read-only are kept opposite, so AllowEdit false makes the click handler
            // revert user changes.
            set { allowEdit = value; ReadOnly = !value; }
        }

        protected override string[] getAttributeCaptions()
        {
            // Caption order must match getAttributeNames, since checkbox i is bound to attribute
            // i.
            return new string[] {
                "Зміна повного найменування",           // CHANGE_LSUBJ_IDX_FULLNAME = 0
                "Зміна скороченого найменування",       // CHANGE_LSUBJ_IDX_SHORT = 1
                "Зміни статутного або складеного капіталу",     // CHANGE_LSUBJ_IDX_CAPITAL = 2
                "Зміна органу, до сфери управління якого належить юр.особа державної форми власності чи юр.особа, в статутному фонді якої частка держави складає не менше 25%",
                "Зміна складу або інформації про засновників",          // CHANGE_LSUBJ_IDX_FOUNDERS = 4
                "Зміни мети установи(*)",               // CHANGE_LSUBJ_IDX_GOAL = 5
                "Зміни видів діяльності",   // CHANGE_LSUBJ_IDX_ACTIVITYTYPE = 6
                "Інші зміни(*)",                    // CHANGE_LSUBJ_IDX_OTHER = 7
                "Дані про розпорядчий акт, на підставі якого внесено зміни до установчого документу органу державної влади, органу місцевого самоврядування"      // CHANGE_LSUBJ_IDX_MANAGING_PAPERS = 8
            };
        }
        protected override string[] getAttributeNames()
        {
            return new string[] { 
                "is_change_name", 
                "is_change_short_name", 
                "is_change_authorized_capital", 
                "is_change_executive_power", 
                "is_change_founders", 
                "is_change_object_of_company",
                "is_change_activity_kind",
                "is_change_another",
                "is_change_managing_papers"
            };
        }

        protected override void ApplyFromSubjectData()
        {
            if (mSubjectData == null) return;
            IDataClass saved = mSubjectData;
            ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
            if (subject == null) return;
            IDataClass param = subject["REQUEST"].Value as IDataClass;
            if (param == null) return;
            // If SUBJECT is missing, the base load sees null and does nothing, and the outer
            // object is put back right after.
            mSubjectData = subject["SUBJECT"].Value as IDataClass;
            base.ApplyFromSubjectData(); mSubjectData = saved;
            if (mSubjectData != null)
            {
                IDataClassCollection coll = getCollection("MEMBERS"); // получаем состав с которым обращались
                if (coll != null)
                {
                    // This overwrites the founders checkbox the base just loaded from SUBJECT. It
                    // is checked unless the first founder's change type is NoChange, and no
                    // founders also gives NoChange. The helper suppresses events, so the overwrite
                    // does not call Changed.
                    SetItemCheckState(CHANGE_LSUBJ_IDX_FOUNDERS,
                        getMemberChanged(coll, SubjectRole.FOUNDER) == ChangeTypes.NoChange ? CheckState.Unchecked : CheckState.Checked);
                }
            }
        }

        protected override void ApplyToSubjectData()
        {
            if (mSubjectData == null) return;
            // Unlike loading, saving does not require REQUEST; a missing SUBJECT makes the base
            // write nothing, but CHECK_LIST is still rebuilt.
            ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
            if (subject == null) return;
            // The base writes the flags on SUBJECT, as loading and Changed do.
            IDataClass saved = mSubjectData;
            mSubjectData = subject["SUBJECT"].Value as IDataClass;
            try { base.ApplyToSubjectData(); }
            finally { mSubjectData = saved; }
            if (subject.Exists("CHECK_LIST"))
                subject.Remove("CHECK_LIST");
            IDataClass check = DataClassFactory.CreateHashtable();
            // Activity types (index 6) read the value just written to SUBJECT, while founders
            // (index 4) read the checkbox; the founders key appends the FOUNDER role's integer
            // value.
            check["CHECK_LIST_AK"] = GetItemChecked(6); // ListChanges6.CHANGE_LSUBJ_IDX_ACTIVITYTYPE
            check["CHECK_LIST" + ((int)SubjectRole.FOUNDER).ToString()] = GetItemChecked(4); // ListChanges4.CHANGE_LSUBJ_IDX_FOUNDERS
            subject.Add("CHECK_LIST", check);
        }

        public override bool GetItemChecked(int idx)
        {
            // The founders flag is answered by the checkbox alone. Other indexes read their
            // "1"/"0" value from SUBJECT and give false when PARAMSET, REQUEST or SUBJECT is
            // missing.
            switch (idx)
            {
                case CHANGE_LSUBJ_IDX_FOUNDERS:
                    return cbChanges.GetItemChecked(idx);
                default:
                    if (mSubjectData == null)
                        return false;
                    ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
                    if (subject == null)
                        return false;
                    IDataClass param = subject["REQUEST"].Value as IDataClass;
                    if (param == null)
                        return false;
                    param = subject["SUBJECT"].Value as IDataClass;
                    if (param == null)
                        return false;
                    IDataClass saved = mSubjectData;
                    mSubjectData = param;
                    try { return base.GetItemChecked(idx); }
                    finally { mSubjectData = saved; }
            }
        }

        protected override void Changed(int index, bool value)
        {
            // A founders click changes only the checkbox; the flag reaches the data on the next
            // save, when the base writes is_change_founders to SUBJECT.
            if (index != CHANGE_LSUBJ_IDX_FOUNDERS) // только флаг не зависит от данных REQUEST
                if (mSubjectData != null)
                {
                    ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
                    if (subject == null) return;
                    IDataClass param = subject["REQUEST"].Value as IDataClass;
                    if (param == null) return;
                    param = subject["SUBJECT"].Value as IDataClass;
                    if (param == null) return;
                    IDataClass saved = mSubjectData;
                    mSubjectData = param;
                    // The swap lets the base write the single flag to SUBJECT, and finally
                    // restores the outer object if that write throws.
                    try { base.Changed(index, value); }
                    finally { mSubjectData = saved; }
                }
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
