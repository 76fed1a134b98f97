using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace Mileren.Edr.Client.Controls
{
    #region DataGridViewColumn implementation
    /// <summary>
    /// Column for numbers that may have a minus sign, parentheses and either '.' or ',' as the
    /// decimal separator. The default pattern allows up to 12 integer and 5 fractional digits.
    /// </summary>
    public class DataGridViewNumberColumn : DataGridViewColumn
    {
        /// <summary>
        /// Паттерн (маска ввода) по умолчанию для ячейки с числовым значением. 
        /// Пример действия: 
        /// - разрешаем ввести до 12 символов в целой части (["0-9")]{0,12});
        /// - разрешаем ввести до 5 символов в дробной части (["0-9")]{0,5}).
        /// </summary>
        private const string defaultPattern =@"^\(?-?\d{0,12}((\.|\,)\d{0,5})?\)?$";
        public DataGridViewNumberColumn()
            : base(new DataGridViewNumberCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewNumberCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewNumberCell)))
                {
                    throw new ArgumentException("Задан не правильный тип! (должне быть DataGridViewNumberCell)");
                }
                base.CellTemplate = value;
            }
        }

        public override object Clone()
        {
            DataGridViewNumberColumn clone=(DataGridViewNumberColumn)base.Clone();
            clone.CellTemplate = new DataGridViewNumberCell();
            // Without its own AdditionalPattern, a clone falls back to the 12/5-digit default
            // pattern.
            if (string.IsNullOrEmpty(this.AdditionalPattern))
                ((DataGridViewNumberCell)clone.CellTemplate).AdditionalPattern = defaultPattern;
            else
                ((DataGridViewNumberCell)clone.CellTemplate).AdditionalPattern = this.AdditionalPattern;
            return clone;
        }

        private string additionalPattern;

        public string AdditionalPattern
        {
            get { return additionalPattern; }
            set
            {
                additionalPattern = value;
            }
        }
    }
    #endregion DataGridViewColumn

    #region DataGridViewCell implementation
    public class DataGridViewNumberCell : DataGridViewTextBoxCell
    {
        NumberValueConverter nvc;

        private string additionalPattern;
        public DataGridViewNumberCell()
            : base()
        {
            nvc = new NumberValueConverter();
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Call the base class method to initialize the base values for the style.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            NumberEditControl editingCalendar = this.DataGridView.EditingControl as NumberEditControl;
            if (editingCalendar != null)
            {
                // The main pattern only limits the character set and a total length of 2048
                // characters. The digit counts are enforced by the additional pattern.
                editingCalendar.Pattern = @"^\(?[-]?[0123456789.,]{0,2048}\)?$";
                editingCalendar.AdditionalPattern = this.AdditionalPattern;
                if (this.RowIndex >= 0)
                    editingCalendar.Text = Convert.ToString(this.Value);
                else
                    editingCalendar.Text = null;
            }
        }
        public override Type EditType
        {
            get
            {
                return typeof(NumberEditControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that DataGridViewNumberCell contains.
                return typeof(string);
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // NumberValueConverter replaces the converters the grid supplies.
            return base.ParseFormattedValue(formattedValue, cellStyle, nvc, nvc);
        }

        public string AdditionalPattern
        {
            get { return additionalPattern; }
            set
            {
                additionalPattern = value;
            }
        }

        public override object Clone()
        {
            DataGridViewNumberCell clone = (DataGridViewNumberCell)base.Clone();
            clone.AdditionalPattern = AdditionalPattern;
            return clone;
        }
    }
    #endregion DataGridViewCell

    public class NumberValueConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.String))
            {
                string input = (string)value;
                // Inputs made only of a sign or a separator commit as empty text instead of as a
                // number.
                if (input == ""||input=="-" || input == "," || input == "." || input == "-," || input == "-.")
                    return "";
                // A zero is added before a leading separator: "-,5" becomes "-0,5" and "(.5"
                // becomes "(0.5". Only the first comma and the first dot are checked.
                if (input.Contains(","))
                    input = InsertZero(input.IndexOf(','), input);
                if (input.Contains("."))
                    input = InsertZero(input.IndexOf('.'), input);
                // The other separator is swapped for the culture's currency decimal separator.
                // Cultures using other separators fall through to the base converter with the
                // original value. A null culture means the current one (the grid passes none).
                if (culture == null)
                    culture = System.Globalization.CultureInfo.CurrentCulture;
                switch (culture.NumberFormat.NumberDecimalSeparator)
                {
                    case ".":
                        return input.Replace(",", culture.NumberFormat.CurrencyDecimalSeparator);
                    case ","://ru-ru
                        return input.Replace(".", culture.NumberFormat.CurrencyDecimalSeparator);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        private string InsertZero(int index, string toInsert)
        {
            // Index 0, or a separator right after '(' or '-', means there is no integer part.
            if (index == 0 || toInsert[index - 1] == '(' || toInsert[index - 1] == '-')
            {
                return toInsert.Insert(index, "0");
            }
            return toInsert;
        }
    }

    #region DataGridViewNumberEditControl
    /// <summary>
    /// Менеджер редактирования для ячейки типа DataGridViewNumberCell.
    /// </summary>
    public class NumberEditControl : Mileren.MELREZA.Common.RegularTextBox, IDataGridViewEditingControl
    {
        DataGridView dataGridView;
        bool valueChanged;
        int rowIndex;
        #region IDataGridViewEditingControl Members
        #region IDataGridViewEditingControl Properties
        public object EditingControlFormattedValue
        {
            get
            {
                return Text;
            }
            set
            {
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

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            return true;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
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
        //Indicates whether the editing control's value has changed or not. The dataGridView uses this property to determine whether the contents of the cell must be committed to the data cache when an editing session ends. For example, when a user deletes the content of a cell that displays data from a database, the dataGridView must know that the editing control's contents have changed in order to commit the new (null) value to the data cache. This value is reset to false after the new content is committed to the data cache.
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
        #endregion
        protected override void OnTextChanged(EventArgs e)
        {
            // Сообщает контролу, что его текст был изменен.
            this.valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Ctrl+A selects all text and is then reported as not an input key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (this.HandleControlKey(keyData))
                return false;
            return base.IsInputKey(keyData);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Ctrl+Insert is handled here, and ProcessDialogKey then returns false.
            if (this.HandleDialogKey(keyData))
                return false;
            return base.ProcessDialogKey(keyData);
        }

        protected bool HandleControlKey(Keys keyData)
        {
            bool result = false;
            if ((keyData & Keys.Control) == Keys.Control)
            {
                keyData = keyData & ~Keys.Control;
            }
            else
                return result;
            switch (keyData)
            {
                case Keys.A:
                    SelectAll();
                    result = true;
                    break;
            }
            return result;
        }

        protected bool HandleDialogKey(Keys keyData)
        {
            bool result = false;
            if ((keyData & Keys.Control) == Keys.Control)
            {
                keyData = keyData & ~Keys.Control;
            }
            else
                return result;
            switch (keyData)
            {
                case Keys.Insert:
                    result = true;
                    break;
            }
            return result;
        }

        #region Работа с ударным буфером (буфером обмена)
        private static string GetClipboardText()
        {
            System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
            // GetDataObject can return null if no data is present.
            if (!data.GetDataPresent(System.Windows.Forms.DataFormats.Text))
                return string.Empty;

            return (string)data.GetData(System.Windows.Forms.DataFormats.Text);
        }

        /// <summary>
        /// Pastes the Clipboard text into the control unless it is read-only.
        /// </summary>
        private void GetFromClipboard()
        {
            if (!this.ReadOnly)
            {
                string strClipboardText = GetClipboardText();
                Paste(strClipboardText);
            }
        }
        #endregion Работа с ударным буфером (буфером обмена)
    }
    #endregion DataGridViewNumberEditControl
}
