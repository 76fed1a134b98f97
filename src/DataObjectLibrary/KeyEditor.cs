/*
 * Builds the two controls for one parameter row: a read-only text box showing the parameter's
 * description, and a value control chosen by whether the parameter has an editor form. Without an
 * editor, the value is a text box whose every text change is written straight into paramObj.Value.
 * With an editor, the value is a button that opens that form modally and copies the result back.
 * Validate and Value work on the same paramObj, so the grid and the caller always see one shared
 * value.
 */
using System;
using System.Windows.Forms;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for KeyEditor.
	/// </summary>
	public class KeyEditor: KeyField
	{
        private static string cPressForEditing = "Нажмите для редактирования";

		public KeyEditor( Control KeyParent, Control ValueParent, ParamObj pObj): base( KeyParent, ValueParent, pObj )
		{
        }


        protected override void CreateKeyAndValue()
        {
            ctrlName = new TextBox();
            ((TextBox)ctrlName).BorderStyle = BorderStyle.Fixed3D;
            ctrlName.Text = paramObj.Description;
            ((TextBox)ctrlName).ReadOnly = true;

            // With no editor form, the value is typed as text. Every edit replaces paramObj.Value
            // with a string, whatever type it held before.
            if (paramObj.Editor == null)
            {
                ctrlValue = new TextBox();
                // The handler is attached before Text is set. So the initial assignment, when it
                // produces non-empty text, already writes the converted string back into
                // paramObj.Value.
                ctrlValue.TextChanged += new EventHandler(OnEterText);
                ctrlValue.Text = Convert.ToString(paramObj.Value);

                if (paramObj.Crypted)
                {
                    ((TextBox)ctrlValue).PasswordChar = '*';
                }
            }
            else
            {
                ctrlValue = new Button();
                ctrlValue.Click += new EventHandler(OnEditorClick);
                
                ctrlValue.Text = cPressForEditing;
                // The width is fixed and the height is taken from the name box, so button rows
                // line up with text-box rows.
                ctrlValue.Size = new System.Drawing.Size(146, ctrlName.Height);
            }
        }

        private void OnEterText(object sender, EventArgs e)
        {
            paramObj.Value = ctrlValue.Text;
        }

        private void OnEditorClick(object sender, EventArgs e)
        {
            // Editor must be a Form that also implements IParamEditor, or the cast throws
            // InvalidCastException.
            Form editorForm = paramObj.Editor;
            IParamEditor iParamEditor = (IParamEditor) editorForm;

            iParamEditor.ParamDescription = paramObj.Description;
            iParamEditor.ParamValue = paramObj.Value;

            editorForm.ShowDialog();

            // The value is read back after ShowDialog whatever DialogResult the form returned.
            paramObj.Value = iParamEditor.ParamValue;
        }

        /// <summary>
        /// Parameters that do not implement IValidator always pass. On failure the message is shown
        /// and focus moves to the value control, so the user lands on the field to fix.
        /// </summary>
        public bool Validate()
        {
            if ( !(paramObj is IValidator) )
                return true;

            IValidator iV = (IValidator)paramObj;

            string errMsg;
            if (iV.Validate(out errMsg))
                return true;

            MessageBox.Show( errMsg, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            ctrlValue.Focus();

            return false;
        }

        public object Value
        {
            get { return paramObj.Value; }
            set { paramObj.Value = value; }
        }
	}
}
