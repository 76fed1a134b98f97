/*
 * Extends FrameData so that the frame can read and write the project's own editors: the address
 * editor, the dictionary editor, the dictionary combo box and data grids. Reads and writes are
 * routed by the control's runtime type, and each branch goes to a static helper. Any control not
 * matched here is left to the base class. Writing a null value resets the dictionary controls, and
 * reading an empty selection gives null, so a null round-trips cleanly.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public class FrameEdrData : FrameData
    {
        private System.ComponentModel.IContainer components;

        public FrameEdrData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any control not matched here is read by the base class, and that includes a
        /// DataGridView, since grids only have a write branch.
        /// </summary>
        protected override object GetControlValue(Control control)
        {
            if (control is EditATU)
                return GetEditATUValue((EditATU)control);
            else if (control is EditDictionary)
                return GetEditDictionaryValue((EditDictionary)control);
            else if (control is ComboBoxDictionary)
                return GetComboBoxDictionaryValue((ComboBoxDictionary)control);
            else
                return base.GetControlValue(control);
        }

        /// <summary>
        /// SetDataGridViewValue is public and static, so code outside the frame can fill a grid the
        /// same way this dispatch does.
        /// </summary>
        protected override void SetControlValue(Control control, object value)
        {
            if (control is DataGridView)
                SetDataGridViewValue((DataGridView)control, value);
            else if (control is EditATU)
                SetEditATUValue((EditATU)control, value);
            else if (control is EditDictionary)
                SetEditDictionaryValue((EditDictionary)control, value);
            else if (control is ComboBoxDictionary)
                SetComboBoxDictionaryValue((ComboBoxDictionary)control, value);
            else
                base.SetControlValue(control, value);
        }

        public static void SetDataGridViewValue(DataGridView control, object value)
        {
            if (control == null)
                return;

            // If the value is not an IDataClassCollection, the "as" cast turns it into null, and
            // that null is passed on unchanged.
            IDataClassCollection evalCol = value as IDataClassCollection;
            // A DataGridViewEx binds the raw collection itself, while a plain grid needs the
            // bindable wrapper built below.
            if (control is DataGridViewEx)
            {
                ((DataGridViewEx)control).SetDataSource(evalCol);
                return;
            }

            // This is set before DataSource so that the grid keeps only its designed columns
            // instead of generating one for each bound property.
            control.AutoGenerateColumns = false;
            control.DataSource = (object)DataClassFactory.CreateBindableDataClassCollection(evalCol);
        }

        private static void SetEditATUValue(EditATU control, object value)
        {
            // A null value passes through the cast, but a non-null value that is not an IDataClass
            // throws InvalidCastException.
            control.Address = (IDataClass)value;
        }

        private static object GetEditATUValue(EditATU control)
        {
            return control.Address;
        }

        private static void SetEditDictionaryValue(EditDictionary control, object value)
        {
            if (value != null)
            {
                // A non-null value is turned into a string and added as an item id, which treats
                // it as a key rather than a display name.
                control.AddItemById(value.ToString());
                return;
            }

            control.ClearSelection();
        }

        private static object GetEditDictionaryValue(EditDictionary control)
        {
            if (control.SelectedItems.Keys.Count > 0)
            {
                IDictionaryEnumerator en = control.SelectedItems.GetEnumerator();
                // Only the Simple and CheckBox kinds give a result, and only the first entry's
                // Value is returned, not its key; any other kind gives null.
                if (control.Kind == ChoiceKind.Simple || control.Kind == ChoiceKind.CheckBox)
                {
                    en.MoveNext();
                    return en.Value;
                }
            }
            return null;
        }

        private static void SetComboBoxDictionaryValue(ComboBoxDictionary control, object value)
        {
            if (value != null)
            {
                control.SelectedItemByName = value.ToString();
                return;
            }
            // A null value becomes an empty name, which GetComboBoxDictionaryValue reads back as
            // null.
            control.SelectedItemByName = string.Empty;
        }

        private static object GetComboBoxDictionaryValue(ComboBoxDictionary control)
        {
            string str = control.SelectedItemByName;
            if (!string.IsNullOrEmpty(str))
                return control.SelectedItemByName;
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            // shapeRectCaption
            //
            this.shapeRectCaption.Size = new System.Drawing.Size(374, 224);

            // FrameEdrData
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameEdrData";
            this.ResumeLayout(false);
        }
    }
}
