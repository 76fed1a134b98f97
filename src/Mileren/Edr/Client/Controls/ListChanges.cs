/*
 * Base control that binds a checked list of change flags to named attributes of a subject data
 * object. Derived classes supply attribute names and captions in matching order, so checkbox i
 * stands for attrib[i]. Assigning SubjectData loads the checkboxes from the data, and reading it
 * writes the checkboxes back first. A user click writes one flag at once through Changed.
 * SetItemCheckState changes a checkbox from code while an event counter is raised, so the click
 * handler ignores the change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using System.Threading;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Base for lists of changes
    /// </summary>
    public class ListChanges : ControlBase
    {
        protected IDataClass mSubjectData;
        protected System.Windows.Forms.Label label1;
        protected ParamCollection paramSet;
        public System.Windows.Forms.CheckedListBox cbChanges;
        protected string[] attrib;
        private System.ComponentModel.IContainer components;

        public void SetParamset(ParamCollection paramSet)
        {
            this.paramSet = paramSet;
        }

        public ListChanges()
        {
            // Этот вызов является обязательным для конструктора.
            this.InitializeComponent();

            this.readOnly = false;
            paramSet = null;

            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            // These virtual calls run inside the base constructor, before any derived constructor
            // body, so overrides can only use values that are ready by then, such as constants.
            attrib = getAttributeNames();
            cbChanges.Items.AddRange(getAttributeCaptions());
        }

        // Изменяющиеся атрибуты
        protected virtual string[] getAttributeNames()
        {
            return new string[] { };
        }

        // Названия для изменяющихся атрибутов
        protected virtual string[] getAttributeCaptions()
        {
            return new string[] { };
        }

        // Atрибуты, проверка на которые является списком
        public virtual bool IsListAttribute(int idx)
        {
            return false;
        }


        /// <summary>
        /// The getter first copies the current checkbox states into the data, so callers see the
        /// edited flags.
        /// </summary>
        public IDataClass SubjectData
        {
            get
            {
                ApplyToSubjectData();
                return mSubjectData;
            }
            set
            {
                mSubjectData = value;
                ApplyFromSubjectData();
            }
        }

        /// <summary>
        /// An item with an empty attribute name counts as checked; otherwise it is checked only
        /// when the stored value prints as "1", so a missing value or "0" reads as false.
        /// </summary>
        public virtual bool GetItemChecked(int idx)
        {
            return attrib[idx] == "" ||
                    (mSubjectData != null && mSubjectData[attrib[idx]] != null && mSubjectData[attrib[idx]].ToString() == "1");
        }

        /// <summary>
        /// Obtain data from SubjectData
        /// </summary>
        protected virtual void ApplyFromSubjectData()
        {
            if (mSubjectData != null)
            {
                // Only named attributes are loaded, and any value other than "1" shows as
                // unchecked. The helper suppresses events, so loading neither writes back nor
                // raises state changes.
                for (int i = 0; i < attrib.Length; i++)
                {
                    if (attrib[i] != "")
                    {
                        if (mSubjectData[attrib[i]] == null)
                        {
                            mSubjectData[attrib[i]] = 8;
                        }
                        if (mSubjectData[attrib[i]] != null)
                        {
                            SetItemCheckState(i, mSubjectData[attrib[i]].ToString() == "1" ? CheckState.Checked : CheckState.Unchecked);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Apply data to SubjectData
        /// </summary>
        protected virtual void ApplyToSubjectData()
        {
            if (mSubjectData != null)
            {
                for (int i = 0; i < attrib.Length; i++)
                {
                    if (attrib[i] != "")
                    {
                        // Flags are stored as the strings "1" and "0", the same form
                        // GetItemChecked and loading compare against.
                        mSubjectData[attrib[i]] =
                            cbChanges.GetItemChecked(i) ? "1" : "0";
                    }
                }
            }
        }

        /// <summary>
        /// Атрибут index был изменён
        /// </summary>
        /// <param name="index">Index of attrib</param>
        /// <param name="value">new value</param>
        protected virtual void Changed(int index, bool value)
        {
            if (attrib[index] != "")
            {
                mSubjectData[attrib[index]] = value ? "1" : "0";
            }
        }

        public event ListItemCheckDelegate ListItemCheck;

        private void cbChanges_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A positive counter means the change comes from code, so it is accepted without
            // writing data or raising events.
            if (eventLock > 0)
                return;

            if (readOnly)
            {
                // Restoring the current value cancels the user's click while the control is
                // read-only.
                e.NewValue = e.CurrentValue;
                return;
            }

            // ItemCheck fires before the list updates, so NewValue, not the list's own state,
            // carries the user's choice here.
            Changed(e.Index, e.NewValue == CheckState.Checked);
            this.FireStateChanged();
            if (ListItemCheck != null)
                ListItemCheck(sender, e);
        }

        protected bool getMembersChanged(IDataClassCollection coll, SubjectRole subjRole)
        {
            if (coll != null)
            {
                // Every member with the role is checked: any Change_type other than All and
                // NoChange marks the role as changed, and members without a Change_type are
                // skipped.
                IDataClassCollection idcc = coll.Find("Sbj_role", (int)subjRole);
                foreach (IDataClass idc in idcc)
                    if (idc["Change_type"] != null)
                    {
                        ChangeTypes change = (ChangeTypes)int.Parse(idc["Change_type"].ToString());
                        if (change != ChangeTypes.All && change != ChangeTypes.NoChange)
                            return true;
                    }
            }
            return false;
        }

        protected ChangeTypes getMemberChanged(IDataClassCollection coll, SubjectRole subjRole)
        {
            if (coll != null)
            {
                // Only the first member found with the role decides the result; no such member, or
                // a missing Change_type, gives NoChange.
                coll = coll.Find("Sbj_role", (int)subjRole);
                if (coll.Count > 0)
                {
                    if (coll[0]["Change_type"] == null)
                        return ChangeTypes.NoChange;
                    return (ChangeTypes)int.Parse(coll[0]["Change_type"].ToString());
                }
            }
            return ChangeTypes.NoChange;
        }

        protected IDataClassCollection getCollection(string paramName)
        {
            // A missing PARAMSET, parameter or parameter value returns an empty collection. The
            // final cast can still give null when the stored entry is not a collection, so callers
            // check for null.
            IDataClassCollection coll = DCFactory.CreateDataClassCollection();
            if (mSubjectData == null)
                return coll;

            // This local reads PARAMSET from the data and hides the paramSet field assigned by
            // SetParamset.
            ParamCollection paramSet = mSubjectData["PARAMSET"] as ParamCollection;
            if (paramSet == null)
                return coll;

            if (!paramSet.Exists(paramName))
                return coll;

            IDataClass param = paramSet[paramName].Value as IDataClass;
            if (param == null)
                return coll;

            return param[paramName] as IDataClassCollection;
        }

        private int eventLock;

        /// <summary>
        /// The counter lets suppression nest: events stay off until each DisableEvents is matched
        /// by EnableEvents.
        /// </summary>
        protected void DisableEvents()
        {
            Interlocked.Increment(ref eventLock);
        }

        protected void EnableEvents()
        {
            Interlocked.Decrement(ref eventLock);
        }

        protected void SetItemCheckState(int index, CheckState value)
        {
            DisableEvents();
            // The finally block keeps the counter balanced if setting the state throws, so later
            // clicks are not ignored for good.
            try
            {
                cbChanges.SetItemCheckState(index, value);
            }
            finally
            {
                EnableEvents();
            }
        }

        private bool readOnly;
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbChanges = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 33);
            this.label1.TabIndex = 5;
            this.label1.Text = "Перелік змін до відомостей";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbChanges
            // 
            this.cbChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbChanges.FormattingEnabled = true;
            this.cbChanges.HorizontalScrollbar = true;
            this.cbChanges.Location = new System.Drawing.Point(113, 3);
            this.cbChanges.Name = "cbChanges";
            this.cbChanges.Size = new System.Drawing.Size(208, 79);
            this.cbChanges.TabIndex = 4;
            this.cbChanges.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbChanges_ItemCheck);
            // 
            // ListChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbChanges);
            this.Name = "ListChanges";
            this.Size = new System.Drawing.Size(325, 87);
            this.ResumeLayout(false);
        }
    }
}
