/*
 * Hosts the certificate path editor inside a DataGridView cell. The grid drives it through
 * IDataGridViewEditingControl, reading and writing the path in the FilePath box as the formatted
 * value. Every change to the path text sets the changed flag and marks the grid's current cell
 * dirty, so the grid commits the new value when editing ends. The grid assigns
 * EditingControlDataGridView and the row index before editing begins.
 */
using System;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Менеджер редактирования для ячейки типа DataGridViewCertificateCell: путь к файлу
    /// сертификата с кнопками выбора файла и загрузки с сервера.
    /// </summary>
    public class CertificateEditControl : EditCertificate, IDataGridViewEditingControl
    {
        /// <summary>
        /// Grid hosting this control; the grid sets it through EditingControlDataGridView, and it
        /// stays null until then.
        /// </summary>
        DataGridView dataGridView;
        /// <summary>
        /// Set by every text change; the grid reads and resets it through
        /// EditingControlValueChanged.
        /// </summary>
        bool valueChanged;
        int rowIndex;

        public CertificateEditControl()
        {
            // One subscription in the constructor makes every path change reach the grid, whether
            // typed or assigned through Text.
            FilePath.TextChanged += new EventHandler(FilePath_TextChanged);
        }

        /// <summary>
        /// The cell's value is the path in the text box.
        /// </summary>
        public override string Text
        {
            get
            {
                return FilePath.Text;
            }
            set
            {
                FilePath.Text = value;
            }
        }

        #region IDataGridViewEditingControl Members
        public object EditingControlFormattedValue
        {
            get
            {
                return Text;
            }
            set
            {
                // Non-string values, null among them, are ignored and the current path stays in
                // place.
                string newValue = value as string;
                if (newValue != null)
                {
                    Text = newValue;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken from the cell style; colours and alignment are left
            // unchanged.
            Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// The path box keeps the keys it edits with (Back and Delete clear it, Ctrl+Z restores
        /// it); the rest stay with the grid.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops Shift, Ctrl and Alt, so Ctrl+Left or Shift+End also stay
            // with the box.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Back:
                case Keys.Delete:
                case Keys.Z:
                    return true;
            }
            // Other keys go to the grid when it wants them; for example, Tab with
            // dataGridViewWantsInputKey true returns false.
            return !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // With selectAll false, the caret and the current selection are left where they are.
            if (selectAll)
                FilePath.SelectAll();
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // The control keeps its size and place when the value changes.
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }
        #endregion

        private void FilePath_TextChanged(object sender, EventArgs e)
        {
            // Сообщает гриду, что значение ячейки было изменено.
            this.valueChanged = true;
            // This is null until the grid attaches the control, so an early change only sets the
            // flag.
            if (this.EditingControlDataGridView != null)
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
