/*
 * Change flags for a legal-entity subject whose data lives in the subject's PARAMSET rather than
 * on the subject itself. The first three flags are plain attributes of the SUBJECT parameter. The
 * boss, signer and branch flags are derived on load from the MEMBERS and BRANCHES collections.
 * Loading, saving and the first three flags all need a REQUEST parameter holding a data object.
 * Saving also rebuilds a CHECK_LIST entry recording which list-type changes were requested.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
    public class ListLSubjectChanges : ListChanges
    {
        #region Изменяющиеся параметры
        /// <summary>
        /// These indexes match positions in the name and caption arrays, so they must stay in step
        /// with getAttributeNames.
        /// </summary>
        public const int CHANGE_LSUBJ_IDX_ADDRESS = 0;          // запрошены сведения об изменении МЕСТОНАХОЖДЕНИЯ
        public const int CHANGE_LSUBJ_IDX_ACTIVITYTYPE = 1;     // запрошены сведения об изменении вида деятельности
        public const int CHANGE_LSUBJ_IDX_INFO = 2;             // запрошены сведения об изменении дополнительной информации
        // for ЧП
        public const int CHANGE_LSUBJ_IDX_BOSS = 3;             // изменения руководителя предпринимателя
        public const int CHANGE_LSUBJ_IDX_SIGNERS = 4;          // изменения лиц, которым выданы лицензии
        // for ЮЛ
        public const int CHANGE_LSUBJ_IDX_STANDALONEBRANCH = 5;          // изменения выделенного подразделения
        #endregion

        const string is_change_boss = "is_change_boss";
        const string is_change_signers = "is_change_signers";
        const string is_change_standalonebranch = "is_change_standalonebranch";

        private System.ComponentModel.IContainer components;

        public ListLSubjectChanges()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Six names in the order of the index constants; the last three use the shared constants
        /// above.
        /// </summary>
        protected override string[] getAttributeNames()
        {
            return new string[] { 
                "is_change_address", 
                "is_change_activity_kind", 
                "is_change_additional", 
                is_change_boss,
                is_change_signers, 
                is_change_standalonebranch
            };
        }
        
        /// <summary>
        /// Captions line up one to one with the names, and the list shows them in this order.
        /// </summary>
        protected override string[] getAttributeCaptions()
        {
            return new string[] { 
                "Зміна місцезнаходження",
                "Зміна видів діяльності", 
                "Зміна додаткової інформації",
                "Зміна керівника юридичної особи",
                "Зміна відомостей про підписантів",
                "Зміна відокремлених підрозділів"
            };
        }

        // Atрибуты, проверка на которые является списком
        public override bool IsListAttribute(int idx)
        {
            // Marks activity types, signers and branches as list-type changes; unknown indexes
            // fall back to the base answer of false.
            switch (idx)
            {
                case CHANGE_LSUBJ_IDX_ADDRESS:
                    return false; // no val
                case CHANGE_LSUBJ_IDX_ACTIVITYTYPE:
                    return true;
                case CHANGE_LSUBJ_IDX_INFO:
                    return false; // no val
                case CHANGE_LSUBJ_IDX_BOSS:
                    return false; // no val
                case CHANGE_LSUBJ_IDX_SIGNERS:
                    return true;
                case CHANGE_LSUBJ_IDX_STANDALONEBRANCH:
                    return true;
                default:
                    return base.IsListAttribute(idx);
            }
        }

        // override
        protected override void ApplyFromSubjectData()
        {
            if (mSubjectData != null)
            {
                ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
                if (subject == null) return;
                IDataClass param = subject["REQUEST"].Value as IDataClass;
                if (param == null) return;

                bool readOnly; // Сохраняем флаг, чтобы не нарушить общую логику работы с readonly и eventlock
    
                param = subject["SUBJECT"].Value as IDataClass;
                if (param != null)
                {
                    // ReadOnly is cleared because setting the list's state directly raises
                    // ItemCheck, and in read-only mode the handler would revert it. With ReadOnly
                    // cleared, the handler also runs Changed, FireStateChanged and ListItemCheck.
                    readOnly = ReadOnly;
                    ReadOnly = false;
                    try
                    {
                        // attrib.Length / 2 is 6 / 2 = 3, so only address, activity kind and
                        // additional info (indexes 0 to 2) are read from SUBJECT; a missing value
                        // is first stored as "0".
                        for (int i = 0; i < attrib.Length / 2; i++)
                        {
                            if (attrib[i] != "")
                            {
                                if (param[attrib[i]] == null)
                                {
                                    param[attrib[i]] = "0";
                                }
                                cbChanges.SetItemCheckState(i, param[attrib[i]].ToString() == "1" ? CheckState.Checked : CheckState.Unchecked);
                            }
                        }
                    }
                    finally { ReadOnly = readOnly; }
                }

                // This block runs even when SUBJECT is missing, so the flags derived from the
                // collections still load.
                readOnly = ReadOnly;
                ReadOnly = false;
                try
                {
                    IDataClassCollection coll = getCollection("MEMBERS");
                    if (coll != null)
                    {
                        // The boss flag is checked only when the first Boss member has Change_type
                        // Change; any other type, or no Boss member, clears it.
                        cbChanges.SetItemCheckState(CHANGE_LSUBJ_IDX_BOSS,
                            getMemberChanged(coll, SubjectRole.Boss) == ChangeTypes.Change ? CheckState.Checked : CheckState.Unchecked);

                        // Signers count as changed when any signer has a change type other than
                        // All and NoChange.
                        cbChanges.SetItemCheckState(CHANGE_LSUBJ_IDX_SIGNERS,
                            getMembersChanged(coll, SubjectRole.SIGNER) ? CheckState.Checked : CheckState.Unchecked);
                    }

                    coll = getCollection("BRANCHES");
                    if (coll != null)
                    {
                        // The branch flag is checked when at least one branch has Change_type
                        // equal to Change, compared as a double.
                        cbChanges.SetItemCheckState(CHANGE_LSUBJ_IDX_STANDALONEBRANCH,
                            coll.Find("Change_type", (double)ChangeTypes.Change).Count > 0 ? CheckState.Checked : CheckState.Unchecked);
                    }
                }
                finally { ReadOnly = readOnly; }
            }
        }

        protected override void ApplyToSubjectData()
        {
            if (mSubjectData == null) return;
            ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
            if (subject == null) return;
            IDataClass param = subject["REQUEST"].Value as IDataClass;
            if (param == null) return;

            // A missing PARAMSET or REQUEST ends the save early, but a missing SUBJECT only skips
            // the flag loop, and CHECK_LIST is still rebuilt.
            param = subject["SUBJECT"].Value as IDataClass;
            // As on load, only indexes 0 to 2 are written to SUBJECT; the other three flags are
            // not stored as attributes.
            if (param != null)
                for (int i = 0; i < attrib.Length / 2; i++)
                {
                    if (attrib[i] != "")
                    {
                        param[attrib[i]] =
                            cbChanges.GetItemChecked(i) ? "1" : "0";
                    }
                }
            // CHECK_LIST is rebuilt from scratch on every save from the current flags.
            if (subject.Exists("CHECK_LIST"))
                subject.Remove("CHECK_LIST");

            IDataClass check = DataClassFactory.CreateHashtable();
            // Activity types read the stored SUBJECT value, while signers and branches read the
            // checkboxes; the last two keys append the role's integer value to CHECK_LIST.
            check["CHECK_LIST_AK"] = GetItemChecked(CHANGE_LSUBJ_IDX_ACTIVITYTYPE);
            check["CHECK_LIST" + ((int)SubjectRole.SIGNER).ToString()] = GetItemChecked(CHANGE_LSUBJ_IDX_SIGNERS);
            check["CHECK_LIST" + ((int)SubjectRole.StandaloneBranch).ToString()] = GetItemChecked(CHANGE_LSUBJ_IDX_STANDALONEBRANCH);
            subject.Add("CHECK_LIST", check);
        }

        // override
        protected override void Changed(int index, bool value)
        {
            // Boss, signer and branch clicks go to the member and branch handlers and never touch
            // SUBJECT attributes.
            switch (index)
            {
                case CHANGE_LSUBJ_IDX_BOSS:
                    setMemberChanged(getCollection("MEMBERS"), SubjectRole.Boss, value);
                    return;
                case CHANGE_LSUBJ_IDX_SIGNERS:
                    setMemberChanged(getCollection("MEMBERS"), SubjectRole.SIGNER, value);
                    return;
                case CHANGE_LSUBJ_IDX_STANDALONEBRANCH:
                    setBranchesChanged(getCollection("BRANCHES"), value);
                    return;
                default:
                    if (mSubjectData != null)
                    {
                        ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
                        if (subject == null) return;
                        IDataClass param = subject["REQUEST"].Value as IDataClass;
                        if (param == null) return;
                        param = subject["SUBJECT"].Value as IDataClass;
                        if (param == null) return;
                        // mSubjectData is pointed at SUBJECT so the base writes the flag there,
                        // then put back; the base writes only when the attribute name is not
                        // empty.
                        IDataClass saved = mSubjectData;
                        mSubjectData = param;
                        base.Changed(index, value);
                        mSubjectData = saved;
                    }
                    return;
            }
        }

        private void setBranchesChanged(IDataClassCollection coll, bool value)
        {
        }
            
        private void setMemberChanged(IDataClassCollection coll, SubjectRole subjRole, bool value)
        {
        }

        public override bool GetItemChecked(int idx)
        {
            // Boss, signers and branches are not kept in SUBJECT, so their state is the checkbox
            // itself.
            switch (idx)
            {
                case CHANGE_LSUBJ_IDX_BOSS:
                case CHANGE_LSUBJ_IDX_SIGNERS:
                case CHANGE_LSUBJ_IDX_STANDALONEBRANCH:
                    return cbChanges.GetItemChecked(idx);
                default:
                    if (mSubjectData == null)
                        return false;
                    ParamCollection subject = mSubjectData["PARAMSET"] as ParamCollection;
                    if (subject == null)
                        return false;
                    IDataClass param = subject["REQUEST"].Value as IDataClass;
                    if (param == null) return false;
                    param = subject["SUBJECT"].Value as IDataClass;
                    if (param == null) return false;
                    // The finally block restores the outer data object even if the base read
                    // throws.
                    IDataClass saved = mSubjectData;
                    mSubjectData = param;
                    try { return base.GetItemChecked(idx); }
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
