using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace Mileren.Edr.Client.Controls
{
    #region DataGridViewColumn implementation
    /// <summary>
    /// Column for comma-separated number lists. pattern accepts digits with each comma directly
    /// after a digit and at most one space after it, for example "1, 2,3".
    /// </summary>
    public class DataGridViewNotesColumn : DataGridViewColumn
    {
        /// <summary>
        /// Паттерн при добавлении символов с клавиатуры (маска ввода).
        /// </summary>
        private string pattern = "^[0-9]*(([0-9]{1,1}[,]){1,1}[ ]?[0-9]*)*$";
        /// <summary>
        /// Дополнительный паттерн при добавлении символов с клавиатуры (маска ввода).
        /// В основном используется для запрета вводить пробелы и другие управляющие символы.
        /// Если этот паттерн не указан, то будет применяться основной паттерн.
        /// </summary>
        private string additionalPattern;
        public DataGridViewNotesColumn()
            : base(new DataGridViewNotesCell())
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
                // Ensure that the cell used for the template is a DataGridViewNotesCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewNotesCell)))
                {
                    throw new ArgumentException("Задан не правильный тип! (должне быть DataGridViewNotesCell)");
                }
                base.CellTemplate = value;
            }
        }

        public override object Clone()
        {
            DataGridViewNotesColumn clone=(DataGridViewNotesColumn)base.Clone();
            // A clone always gets a fresh template. If AdditionalPattern is empty, the main
            // pattern fills in for it, so the editor always has an additional pattern.
            clone.CellTemplate = new DataGridViewNotesCell();
            ((DataGridViewNotesCell)clone.CellTemplate).Pattern = this.pattern;
            if (string.IsNullOrEmpty(this.AdditionalPattern))
                ((DataGridViewNotesCell)clone.CellTemplate).AdditionalPattern = this.pattern;
            else
                ((DataGridViewNotesCell)clone.CellTemplate).AdditionalPattern = this.AdditionalPattern;
            return clone;
        }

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
    /// <summary>
    /// Tidies list text on commit by adding one space after any comma that lacks one and dropping a
    /// trailing comma. Example: "1,2,3," becomes "1, 2, 3".
    /// </summary>
    public class NotesValueConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.String))
            {
                // A value that is not a string throws here. A null value throws on s.Length.
                string s = (string)value;
                StringBuilder result = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    result.Append(s[i]);
                    // A comma at the very end gets no space, so the trailing check below sees ","
                    // and cuts the text at the last comma.
                    if (s[i] == ',' && i + 1 < s.Length && s[i + 1] != ' ')
                        result.Append(' ');
                }
                s = result.ToString();
                if (s.EndsWith(",") || s.EndsWith(", "))
                    return s.Substring(0, s.LastIndexOf(","));
                else
                    return s;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
    /// <summary>
    /// Text cell for the list column. It passes its patterns to the editor and runs committed text
    /// through NotesValueConverter.
    /// </summary>
    public class DataGridViewNotesCell : DataGridViewTextBoxCell
    {
        NotesValueConverter nvc;
        /// <summary>
        /// Паттерн при добавлении символов с клавиатуры (маска ввода).
        /// </summary>
        private string pattern = "^[0-9]*(([0-9]{1,1}[,]){1,1}[ ]?[0-9]*)*$";
        /// <summary>
        /// Дополнительный паттерн при добавлении символов с клавиатуры (маска ввода).
        /// В основном используется для запрета вводить пробелы и другие управляющие символы.
        /// </summary>
        private string additionalPattern;

        public DataGridViewNotesCell()
            : base()
        {
            nvc = new NotesValueConverter();
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Call the base class method to initialize the base values for the style.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid creates and reuses the editor, so the patterns must be assigned again each
            // time an edit starts.
            NotesEditControl editingCalendar = this.DataGridView.EditingControl as NotesEditControl;
            if (editingCalendar != null)
            {
                editingCalendar.Pattern = this.Pattern;
                editingCalendar.AdditionalPattern = this.AdditionalPattern;
                // A negative RowIndex means a shared row, which has no own value to show.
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
                // Return the type of the editing contol that DataGridViewNotesCell uses.
                return typeof(NotesEditControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that DataGridViewNotesCell contains.
                return typeof(string);
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // The converters passed in by the grid are ignored, so parsing always goes through
            // NotesValueConverter.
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

        public string Pattern
        {
            get
            {
                return pattern;
            }
            set
            {
                pattern = value;
            }
        }

        /// <summary>
        /// Pattern is not copied, so a cloned cell is back to the default list pattern.
        /// </summary>
        public override object Clone()
        {
            DataGridViewNotesCell clone = (DataGridViewNotesCell)base.Clone();
            clone.AdditionalPattern = AdditionalPattern;
            return clone;
        }
    }
    #endregion DataGridViewCell

    #region DataGridViewNotesEditControl
    /// <summary>
    /// Менеджер редактирования для ячейки типа DataGridViewNotesCell.
    /// </summary>
    public class NotesEditControl : Mileren.MELREZA.Common.RegularTextBox, IDataGridViewEditingControl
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
            // Every key stays in the editor, so arrow keys do not move the grid selection during
            // an edit.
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
        #endregion IDataGridViewEditingControl Members
        protected override void OnTextChanged(EventArgs e)
        {
            // Сообщает контролу, что его текст был изменен.
            this.valueChanged = true;
            // Needs EditingControlDataGridView to be set. Text changes made before the grid
            // attaches the editor would throw here.
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnTextChanged(e);
        }
    }
    #endregion DataGridViewNotesEditControl
}
