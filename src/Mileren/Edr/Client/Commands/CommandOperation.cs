/*
 * Runs an operation by parsing the "op_type" parameter as a number and choosing the subject type,
 * either from an explicit "SUBJECT_TYPE" parameter or from Operations.GetSubjectType. For legal or
 * natural subjects it builds a "FILL_CARD" edit command. It then loads the subject for op_type
 * into the shared ParamSet as "SUBJECT" and runs the edit command with that same ParamSet. If the
 * edit command left an "Ok" parameter and the user answers Yes, a registration card command chosen
 * from op_type runs next.
 */
using System;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Commands
{
    public class CommandOperation : CommandAbstract
    {
        /// <summary>
        /// Only Execute sets this, so OpType and SubjectType read 0 until Execute has parsed the
        /// parameter.
        /// </summary>
        double op_type;
        public CommandOperation(string aCaption, string aDescription) : base(aCaption, aDescription)
        {
        }
        public CommandOperation(string aCaption, string aDescription, string iconName) : base(aCaption, aDescription)
        {
            this.ImageCode = iconName;
        }
        public double OpType
        {
            get { return op_type; }
        }
        #region Param Utils
        /// <summary>
        /// Throws MissingParamException when the parameter is absent and ParamIsNullException when
        /// its value is null, so callers can then safely call Value.ToString().
        /// </summary>
        private void checkParam(string paramName)
        {
            if (!this.ParamSet.Exists(paramName))
                throw new MissingParamException(paramName);
            if (ParamSet[paramName].Value == null)
                throw new ParamIsNullException(paramName);
        }
        #endregion
        public Mileren.Edr.Client.SubjectTypes SubjectType
        {
            get
            {
                return Mileren.Edr.Client.Operations.GetSubjectType(op_type);
            }
        }
        public override void Execute()
        {
            checkParam("op_type");
            // The value's text is parsed as a double using the current culture; text that does not
            // parse throws WrongParamException.
            if (!Double.TryParse(ParamSet["op_type"].Value.ToString(), out op_type))
                throw new WrongParamException("op_type");

            ICommand tmpCmd = null;
            Mileren.Edr.Client.SubjectTypes subType;

            // вычисление типа субъекта
            if (ParamSet.Exists("SUBJECT_TYPE"))
                subType = (Mileren.Edr.Client.SubjectTypes)ConversionUtils.StringToEnum(ParamSet["SUBJECT_TYPE"].Value.ToString(), typeof(Mileren.Edr.Client.SubjectTypes));
            else
                subType = this.SubjectType;

            #region Creating of Edit command
            switch (subType)
            {
                case Mileren.Edr.Client.SubjectTypes.Legal:
                case Mileren.Edr.Client.SubjectTypes.Natural:
                    tmpCmd = Builder.CreateCommand("FILL_CARD");
                    break;
                default:
                    // Any other subject type is reported as a bad op_type, even when it came from
                    // SUBJECT_TYPE.
                    throw new WrongParamException("op_type");
            }
            #endregion

            #region Loading of Subject Operation Data
            Mileren.MELREZA.Common.Parameters.Param opDataParam;
            opDataParam = new Mileren.MELREZA.Common.Parameters.Param("SUBJECT", DataAdapter.LoadSubject(op_type));
            // The subject must be added before the edit command runs, because that command
            // receives this very ParamSet.
            ParamSet.Add(opDataParam, true);
            #endregion

            #region Opening of Edit form
            // Because the set is shared rather than copied, whatever the edit command adds, such
            // as "Ok", is visible here afterwards.
            tmpCmd.ParamSet = ParamSet;
            tmpCmd.Execute();
            #endregion

            #region Opening of Registration Card
            if (tmpCmd.ParamSet.Exists("Ok") && Question.Show("Ви бажаєте заповнити \n реєстраційну картку?") == System.Windows.Forms.DialogResult.Yes)
            {
                // The cast to long drops any fraction, so 12.7 selects the card code for 12.
                string cardCode = Mileren.Edr.Client.Operations.GetCardCode((long)op_type);
                ICommand cardCmd = Builder.CreateCommand(cardCode);
                // The card command gets only op_type, not the shared set.
                cardCmd.ParamSet.Add("op_type", op_type, false, true);
                cardCmd.Execute();
            }
            #endregion

        } // Execute


    }
}
