/*
 * Edits a balance report made of a date, an "empty" check box and two report lists, one for active
 * and one for passive sub-reports, each on its own tab. Loading goes through the base class while
 * a counter suppresses the check box's dialogs. Saving writes the date, the empty flag and each
 * sub-report's parameters, taken from the matching list, into the data object. When the user
 * checks the empty box, the frame asks for confirmation, fills both lists from the template report
 * with type id 1, and locks editing of the lists and the date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public partial class FrameBlankFinBalance : FrameSubjectData
    {

        /// <summary>
        /// Nesting counter: it is nonzero while a load is running, and chbEmpty_CheckStateChanged
        /// then skips both its date check and its confirmation dialog. Because it counts rather
        /// than flags, nested Disable/Enable pairs stay balanced.
        /// </summary>
        private int eventLock = 0;
        private string selectedItemId = string.Empty;

        public FrameBlankFinBalance()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        public string SelectedItemId
        {
            get { return selectedItemId; }
            set { selectedItemId = value; }
        }

        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            set
            {
                base.AllowEdit = value;

                // Edit rights are pushed down to each child editor so that all of them follow the
                // frame's state.
                listOfFinActiveReports.AllowEdit = value;
                listOfFinPassiveReports.AllowEdit = value;
                FinDate.AllowEdit = value;
            }
        }

        [Browsable(false)]
        public FinSubReportTypes PassiveReportType
        {
            get 
            {
                return listOfFinPassiveReports.ReportType;
            }
            set
            {
                listOfFinPassiveReports.ReportType = value;
            }
        }

        [Browsable(false)]
        public FinSubReportTypes ActiveReportType
        {
            get
            {
                return listOfFinActiveReports.ReportType;
            }
            set
            {
                listOfFinActiveReports.ReportType = value;
            }
        }

        public void SetDocuments(IDataClassCollection coll)
        {
            listOfFinPassiveReports.SetDocuments(coll);
            listOfFinActiveReports.SetDocuments(coll);
        }

        /// <summary>
        /// With fGet true this copies the control values into dc, and with fGet false it copies
        /// them from dc. IS_EMPTY must then hold a boxed bool. In both directions it then writes
        /// each list's documents into the matching entry of dc's FIN_SUBREPORTS, which is expected
        /// to be an IDataClassCollection.
        /// </summary>
        private void FinData(IDataClass dc, bool fGet)
        {
            if (dc == null)
                return;

            if (fGet)
            {
                dc["FIN_DATE"] = FinDate.Value;
                dc["IS_EMPTY"] = chbEmpty.Checked;
            }
            else
            {
                FinDate.Value = dc["FIN_DATE"];
                chbEmpty.Checked = (bool)dc["IS_EMPTY"];
            }

            foreach (IDataClass itemSubReport in dc["FIN_SUBREPORTS"] as IDataClassCollection)
            {
                if (itemSubReport["Type_Id"] == null)
                    continue;

                // Type_Id is unboxed as a double before converting to the enum, so a stored 1.0
                // becomes (FinSubReportTypes)1. Types not listed below leave FIN_PARAMS unchanged.
                switch ((FinSubReportTypes)(int)(double)itemSubReport["Type_Id"])
                {
                    case FinSubReportTypes.Active:
                    case FinSubReportTypes.Active_b:
                    case FinSubReportTypes.Active_m:
                        itemSubReport["FIN_PARAMS"] = listOfFinActiveReports.GetDocuments();
                        break;

                    case FinSubReportTypes.Passive:
                    case FinSubReportTypes.Passive_b:
                    case FinSubReportTypes.Passive_m:
                        itemSubReport["FIN_PARAMS"] = listOfFinPassiveReports.GetDocuments();
                        break;

                }
            }
        }

        public override void LoadFromDataClass(IDataClass dc)
        {
            // Events are suppressed so that, if loading changes chbEmpty, its handler runs without
            // showing dialogs.
            DisableEvents();
            base.LoadFromDataClass(dc);
            EnableEvents();
        }

        public override void SaveToDataClass(IDataClass dc)
        {
            // Saving uses only FinData and does not call the base implementation.
            FinData(dc, true);
        }

        protected override void ActualityDateChanged()
        {
            listOfFinActiveReports.ActualityDate = base.ActualityDate;
            listOfFinPassiveReports.ActualityDate = base.ActualityDate;
        }

        public void UpdateView(IDataClass data, bool useEmptyData)
        {
            using (CursorStack cursor = new CursorStack())
            {
                // With useEmptyData set, the lists are filled from the first report whose type_Id
                // is 1. If no such report exists, the lists keep their current documents.
                if (!useEmptyData)
                {
                    SetDocuments(data["fin_subreports"] as IDataClassCollection);
                }
                else
                {
                    IDataClassCollection coll = DataAdapter.LoadFinSubReports(null, null).Find("type_Id", 1);
                    if (coll.Count > 0)
                    {
                        SetDocuments(coll[0]["fin_subreports"] as IDataClassCollection);
                    }
                }
            }
        }

        private void FrameBlankFinBalance_VisibleChanged(object sender, EventArgs e)
        {
            // DefaultDate is refreshed to the current time on every visibility change.
            FinDate.DefaultDate = DateTime.Now;
        }

        public void ClearControlValues()
        {
            FinDate.Value = null;
            FinDate.Checked = false;
            chbEmpty.Checked = false;
        }

        private void LoadEmptyFinReport()
        {
            IDataClassCollection coll = DataAdapter.LoadFinSubReports(null, null).Find("type_Id", 1);
            if (coll.Count > 0)
            {
                SetDocuments(coll[0]["fin_subreports"] as IDataClassCollection);
            }
        }

        private void EnableEvents()
        {
            System.Threading.Interlocked.Decrement(ref eventLock);
        }

        private void DisableEvents()
        {
            System.Threading.Interlocked.Increment(ref eventLock);
        }

        private void chbEmpty_CheckStateChanged(object sender, EventArgs e)
        {
            if (chbEmpty.Checked)
            {
                // When the user checks the box without a date, a message is shown and the box is
                // unchecked again. That uncheck re-enters this handler with Checked false, which
                // restores editing.
                if ((eventLock == 0) && FinDate.Value == null)
                {
                    MessageOk msgOk = new MessageOk(
                        string.Format(MessageConsts.NoDate2, FinDate.Caption),
                        MessageConsts.Messages);
                    msgOk.ShowDialog();

                    chbEmpty.Checked = false;
                    return;
                }

                // Yes is the default so that during a load the empty state is applied without
                // asking.
                DialogResult result = DialogResult.Yes;

                if (eventLock == 0)
                {
                    result = Question.Show(String.Format(MessageConsts.ClearResults, "Баланс"));
                }
                if (result != DialogResult.Yes)
                {
                    // Declining restores editing and unchecks the box.
                    AllowEdit = true;
                    chbEmpty.Checked = false;
                }
                else
                {
                    // Заполняем поля относительно отчета Id = 1
                    LoadEmptyFinReport();
                    // The setter locks the lists and the date first. The base flag and the check
                    // box are then re-enabled so the user can still clear the empty state.
                    AllowEdit = false;
                    base.AllowEdit = true;
                    chbEmpty.Enabled = true;
                }
            }
            else
                AllowEdit = true;
        }
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReorderColumns();
        }

        public void ReorderColumns()
        {
            // Only the list on the selected tab has its columns reordered.
            if (tabControl.SelectedTab == tabPageActive)
                listOfFinActiveReports.ReorderColumns();
            else if (tabControl.SelectedTab == tabPagePassive)
                listOfFinPassiveReports.ReorderColumns();
        }
    }
}
