/*
 * Converts CheckBox and RadioButton checked states to and from boxed integers, where 1 means
 * checked. A null control throws ArgumentNullException in every method.
 */
using System;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
    public static class ControlValues
    {
        #region CheckBox

        public static object GetCheckBoxValue(CheckBox control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // Always returns a boxed int, 1 or 0, never null.
            return control.Checked ? 1 : 0;
        }

        public static void SetCheckBoxValue(CheckBox control, object value)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (value == null)
            {
                control.Checked = false;
                return;
            }

            // A non-null value must be a boxed int, or unboxing throws; any int other than 1
            // unchecks the box.
            control.Checked = (int)value == 1;

        }
        #endregion

        #region RadioButton

        public static object GetRadioButtonValue(RadioButton control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // An unchecked radio button yields null rather than 0, unlike the check box getter.
            return control.Checked ? (int?)1 : null;
        }

        public static void SetRadioButtonValue(RadioButton control, object value)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (value == null)
            {
                control.Checked = false;
                return;
            }

            // A null value unchecks the button; a non-null value must be a boxed int, and any int
            // other than 1 unchecks it.
            control.Checked = (int)value == 1;

        }


        #endregion
    }
}
