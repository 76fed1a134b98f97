/*
 * Builds a heading row for the grid: two borderless, auto-sized labels, with no parameter bound,
 * since the base receives a null ParamObj. The name label shows the heading text and the value
 * label stays empty.
 */
using System;
using System.Windows.Forms;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for KeySeparator.
	/// </summary>
	public class KeySeparator: KeyField
    {
		public KeySeparator( Control KeyParent, Control ValueParent, string Name): base( KeyParent, ValueParent, null )
		{
            ctrlName.Text = Name;
            ctrlValue.Text = String.Empty;
		}
		
        protected override void CreateKeyAndValue()
        {
            ctrlName = new Label();
            ((Label)ctrlName).BorderStyle = BorderStyle.None;
            ((Label)ctrlName).AutoSize = true;

            ctrlValue = new Label();
            ((Label)ctrlValue).BorderStyle = BorderStyle.None;
            ((Label)ctrlValue).AutoSize = true;
        }

    }
}
