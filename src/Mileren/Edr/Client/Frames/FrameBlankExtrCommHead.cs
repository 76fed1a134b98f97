/*
 * Natural-subject frame for the head of the extraction commission, differing from its base only in
 * how it decides emptiness.
 */
using System;
using Mileren.Edr.Client;

namespace Mileren.Edr.Client.Frames {
    /// <summary>
    /// Голова комісії з виділу
    /// </summary>
    public partial class FrameBlankExtrCommHead : FrameBlankNaturalSubject {
        #region Конструктор

        public FrameBlankExtrCommHead()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

       
        #endregion Конструктор

        #region Публичные методы

        public override bool IsEmpty() {
            // Filled if a surname, name or address is given, or a passport series or number when
            // checkBoxRelig is checked, otherwise the code. For example, a code alone with the box
            // checked counts as empty.
            bool isempty = !(!String.IsNullOrEmpty(editSurname.Text) ||
                !String.IsNullOrEmpty(editName.Text) ||
                (checkBoxRelig.Checked && (!String.IsNullOrEmpty(editPassportSer.Text) ||
                !String.IsNullOrEmpty(editPassportNum.Text))) ||
                (!checkBoxRelig.Checked && !String.IsNullOrEmpty(editCode.Text)) ||
                editSubjATU.Address != null);

            return isempty;

        }
        #endregion Публичные методы
    }
}
