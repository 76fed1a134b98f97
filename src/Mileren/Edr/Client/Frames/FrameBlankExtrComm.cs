/*
 * Frames a ListExtrComm list for commission members. Document collections pass straight through to
 * the list, and the frame's AllowEdit and AllowedActions are mirrored onto it, so the list holds
 * all the data.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Mileren.MELREZA.Common;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Controls;

namespace Mileren.Edr.Client.Frames {
    public partial class FrameBlankExtrComm : FrameListSubjectsData {
        #region Конструктор

        public FrameBlankExtrComm() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Sets the list to track insertions, deletions and changes alike.
            listExtrComm1.ChangeFilter = ChangeTypes.Insert | ChangeTypes.Delete | ChangeTypes.Change;
        }        
        #endregion Конструктор

        #region Публичные методы
        public IDataClassCollection GetDocuments()
        {
            return listExtrComm1.GetDocuments();
        }


        public void SetDocuments(IDataClassCollection coll)
        {
            listExtrComm1.SetDocuments(coll);
        }

        #endregion Публичные методы

        #region Обработчики событий

        protected override void OnAllowEditChanged(EventArgs e) {
            base.OnAllowEditChanged(e);

            // Runs after the base handler so the list follows each change of the frame's edit
            // permission.
            listExtrComm1.AllowEdit = AllowEdit;
        }

        #endregion Обработчики событий

        #region Публичных свойств

        /// <summary>
        /// Hidden from the property grid. The value is kept only by the list control.
        /// </summary>
        [Browsable(false)]
        public AllowedActions AllowedActions
        {
            get { return listExtrComm1.AllowedActions; }
            set { listExtrComm1.AllowedActions = value; }
        }
        #endregion Публичных свойств
    }
}
