/*
 * Shows one WebService.Reciept in read-only labels and a message list inside one group box.
 * SetDataSource fills the controls and Clear empties them; since SetDataSource appends messages,
 * calling Clear first keeps an earlier receipt's messages out of the list.
 */
using System;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

namespace RegFolder
{
    /// <summary>
    /// Представляет квитанцию в электронном виде
    /// </summary>
    public partial class Reciept : UserControl
    {
        public Reciept()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Получает или устанавливает заголовок группы
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string CaptionGroup
        {
            // Reads and writes the group box title directly, replacing the caption set in the
            // designer.
            get { return grResult.Text; }
            set { grResult.Text = value; }
        }

        /// <summary>
        /// Установка отображаемого источника данных
        /// </summary>
        /// <param name="reciept">Реквизиты квитанции</param>
        public void SetDataSource( WebService.Reciept reciept)
        {
            if ( reciept == null )
            {
                // A null receipt leaves every control unchanged, so earlier values stay shown.
                return;
            }
            lbAccountId.Text = reciept.accostNumber;
            lbCode.Text      = reciept.Сode;
            lbState.Text     = reciept.StateDescription;
            if ( reciept.message != null )
            {
                // Reverses the receipt's own array in place, so the list shows the messages
                // last-first and the caller's array stays reversed afterwards.
                Array.Reverse( reciept.message );
                messagesList.Items.AddRange( reciept.message );
            }
        }

        /// <summary>
        /// Очистка формы
        /// </summary>
        public void Clear()
        {
            if ( messagesList.Items != null )
            {
                messagesList.Items.Clear();
            }
            lbAccountId.Text = String.Empty;
            lbCode.Text      = String.Empty;
            lbState.Text     = String.Empty;
        }
    }
}
