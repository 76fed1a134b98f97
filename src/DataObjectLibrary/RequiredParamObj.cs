/*
 * Adds a Required flag to ParamObj and implements IValidator. Validation fails only when the
 * parameter is both required and Empty, and the message names it by its Description.
 */
using System;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for RequiredParamObj.
	/// </summary>
	public class RequiredParamObj : ParamObj, IValidator
	{
		private bool required;

		public RequiredParamObj(string Name) : base(Name)
		{
			required = false;
		}

		public RequiredParamObj()
		{
            Name = "";
            required = false;
		}

		public override void Assign(ParamObj obj)
		{
			base.Assign(obj);

			// A plain ParamObj source leaves the current Required flag unchanged.
			if (obj is RequiredParamObj)
				this.required = ((RequiredParamObj)obj).required;
		}

        public bool Validate(out string ErrorMessage)
        {
            ErrorMessage = Required && Empty
                ? String.Format("Обов'язковий параметр \"{0}\" не заповнений", Description)
                : String.Empty;

            // Passes when the parameter is optional or has a value. The message is empty on
            // success.
            return !Required || !Empty;
        }

        public bool Required
        {
            get { return required; }
            set { required = value; }
        }
    }
}
