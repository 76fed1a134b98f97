/*
 * Shows the report subtype combo and the subject-activity control for a subject's financial
 * reports. LoadFromDataClass reads the subtype from the child record of each FinReportTypes value.
 * SaveToDataClass writes the selection and the activity id back into those children. Combo changes
 * go out through ViewDictionaryStateChanged, except while a load or an undo holds the event lock.
 */
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Frames
{
    public partial class FrameBlankCommonFinParams : FrameSubjectData
    {
        /// <summary>
        /// The string argument is the name of the combo's newly selected item.
        /// </summary>
        public delegate void ViewDictionaryStateChangedHandler(object sender, string id);
        public event ViewDictionaryStateChangedHandler ViewDictionaryStateChanged;
        /// <summary>
        /// Read once, so load and save walk the same report types in the same order.
        /// </summary>
        private readonly Array finReptypes;
        /// <summary>
        /// Nesting counter: DisableEvents and EnableEvents calls must come in pairs, or suppression
        /// never ends.
        /// </summary>
        private int eventLock;

        public FrameBlankCommonFinParams() : base()
        {
            InitializeComponent();
            finReptypes = Enum.GetValues(typeof(FinReportTypes));
        }

        /// <summary>
        /// Sets the combo back to id without raising ViewDictionaryStateChanged, so a listener is
        /// not called again by its own reversal.
        /// </summary>
        public void UndoItemIdSelection(string id) { 
            DisableEvents();
            cbViewDictionary.SelectedItemByName = id;
            EnableEvents();
        }

        #region Auto

        [Browsable(false)]
        public string SelectedItemId {
            get { return cbViewDictionary.SelectedItemByName; }
            set { cbViewDictionary.SelectedItemByName = value; }
        }

        public override bool AllowEdit
        {
            get { return base.AllowEdit; }
            set { 
                // The combo handler can later turn subjectActivity off again when "банку" is
                // selected.
                base.AllowEdit = value;
                cbViewDictionary.AllowEdit = value;
                subjectActivity.AllowEdit = value;
            }
        }
        #endregion

        #region DataClass

        public override void LoadFromDataClass(IDataClass dc) {
            DisableEvents();
            base.LoadFromDataClass(dc);   
            IDataClass rep;
            // If several report children carry SUB_TYPE_ID, the last one in enum order sets the
            // combo.
            foreach (FinReportTypes t in finReptypes)
            {
                // The enum value is formatted as a double, so a value of 1 gives the key
                // "FIN_REPORT1".
                rep = dc[String.Format("FIN_REPORT{0}", (double)t)] as IDataClass;
                if (rep != null && rep["SUB_TYPE_ID"] != null) {
                    cbViewDictionary.SelectedItemByName = rep["SUB_TYPE_ID"].ToString();
                }
            }
            // Falls back to the literal "підприємства" when no child supplied a subtype.
            if (String.IsNullOrEmpty(cbViewDictionary.SelectedItemByName)) {
                cbViewDictionary.SelectedItemByName = "підприємства";
            }
            EnableEvents();
        }

        protected override object GetControlValue(Control control)
        {
            // The activity control exchanges its ActivityKind record rather than going through the
            // base value handling.
            if (control is SubjectActivity) {
                return subjectActivity.ActivityKind;
            }
            return base.GetControlValue(control);
        }

        protected override void SetControlValue(Control control, object value)
        {
            if (control is SubjectActivity)
            {
                // The cast throws unless value is an IDataClass or null.
                subjectActivity.ActivityKind = (IDataClass)value;
            }
            else {
                base.SetControlValue(control, value);
            }
        }

        public override void SaveToDataClass(IDataClass dc) {
            if (dc != null) {
                IDataClass rep;
                // Only children that already exist are updated; a missing FIN_REPORT key is not
                // created.
                foreach (FinReportTypes t in finReptypes)
                {
                    rep = dc[String.Format("FIN_REPORT{0}", (double)t)] as IDataClass;
                    if (rep != null)
                    {
                        rep["SUB_TYPE_ID"] = cbViewDictionary.SelectedItemByName;
                        // The activity id is stored only when a kind is chosen and the subtype is
                        // not "банку"; otherwise any stale id is cleared.
                        if (subjectActivity.ActivityKind != null && cbViewDictionary.SelectedItemByName != "банку")
                        {
                            rep["ak_ak_id"] = subjectActivity.ActivityKind["Id"];
                        }
                        else 
                        {
                            rep["ak_ak_id"] = null;
                        }
                    }
                }
            }
            else {
                base.SaveToDataClass(dc);
            }
        }

        #endregion

        #region Controls

        private void cbViewDictionary_StateChanged(object sender, EventArgs e)
        {
            if (ViewDictionaryStateChanged != null && !this.eventsDisabled)
                this.ViewDictionaryStateChanged((object)this, ((ComboBoxDictionary)sender).SelectedItemByName);
            // Runs even while events are locked, so loading a "банку" subtype also makes the
            // activity control read-only.
            this.subjectActivity.AllowEdit = ((ComboBoxDictionary)sender).SelectedItemByName != "банку";
        }

        #endregion

        #region EventsDisabler
        bool eventsDisabled
        {
            get
            {
                // Suppression holds only while the combo is enabled; with it disabled, the event
                // still fires under the lock.
                return (this.eventLock > 0 && ((Control)this.cbViewDictionary).Enabled);
            }
        }

        /// <summary>
        /// Enable all events
        /// </summary>
        private void EnableEvents()
        {
            System.Threading.Interlocked.Decrement(ref this.eventLock);
        }
        /// <summary>
        /// Disable all events
        /// </summary>
        private void DisableEvents()
        {
            System.Threading.Interlocked.Increment(ref this.eventLock);
        }
        #endregion
    }
}
