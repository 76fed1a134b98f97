/*
 * Describes one validation or display rule for a data column: the object and column it applies to,
 * length limits, whether a value is required or drawn from a domain, the control it binds to, and
 * the subject type and role it is scoped to. A rule is built either from explicit arguments or
 * from a DataRow whose named columns are parsed into nullable fields, with a database null
 * becoming null. After construction the values are exposed only through read-only properties, so
 * an instance does not change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Mileren.Edr.Client;

namespace Mileren.Edr.Client.DataObjects
{
    public class Constraint
    {
        /// <summary>
        /// Every field is nullable, so null consistently means the setting was absent from the
        /// source rather than a default such as zero or false.
        /// </summary>
        private string  objName      ;
        private string  objColName   ;
        private int?    maxLength    ;
        private string  objColLabel  ;
        private int?    minLength    ;
        private bool?    isDomain     ;
        private bool?   isRequired   ;
        private string  content      ;
        private string  controlName  ;
        private string  objType      ;
        private double? opType       ;
        private SubjectTypes? subjectType	  ;
        private SubjectRole? subjectRole	  ;
        private bool? translateToUppercase;

        /// <summary>
        /// Leaves every field null; since there are no setters, such an instance stays empty.
        /// </summary>
        public Constraint(){}

        /// <summary>
        /// Copies each argument as given with no validation, so a minimum above the maximum or a
        /// null name is kept unchanged.
        /// </summary>
        public Constraint(
            string objName     ,
            string objColName  ,
            int?   maxLength   ,
            string objColLabel ,
            int?   minLength   ,
            bool?   isDomain    ,
            bool?  isRequired  ,
            string content     ,
            string controlName ,
            string objType     ,
            double? opType      ,
            SubjectTypes? subjectType,
            SubjectRole?  subjectRole,
            bool? translateToUppercase)
        {
                this.objName      = objName     ; 
                this.objColName   = objColName  ;
                this.maxLength    = maxLength   ;
                this.objColLabel  = objColLabel ;
                this.minLength    = minLength   ;
                this.isDomain     = isDomain    ; 
                this.isRequired   = isRequired  ; 
                this.content      = content     ;
                this.controlName  = controlName ; 
                this.objType      = objType     ; 
                this.opType       = opType      ; 
                this.subjectType  = subjectType ;
                this.subjectRole  = subjectRole ;
                this.translateToUppercase = translateToUppercase;
        }

        /// <summary>
        /// Reads columns by name, so the row's table must contain every column used here or the
        /// indexer throws; a non-numeric value in a numeric column raises a parse exception and no
        /// instance is created.
        /// </summary>
        public Constraint(DataRow row)
        {
            Object val;

            val = row["SBJ_TYPE"];
            // The parsed integer is cast to the enum without a range check, so a number with no
            // defined member is still stored.
            subjectType = val == null || val == System.DBNull.Value ? null : (SubjectTypes?)int.Parse(val.ToString());

            val = row["SBJ_ROLE"];
            subjectRole = val == null || val == System.DBNull.Value ? null : (SubjectRole?)int.Parse(val.ToString());

            val = row["OBJ_NAME"];
            objName = val == null || val == System.DBNull.Value ? null : val.ToString();

            val = row["OBJ_COL_NAME"];
            objColName = val == null || val == System.DBNull.Value ? null : val.ToString();

            val = row["MAX_LENGTH"];
            maxLength = val == null || val == System.DBNull.Value ? null :(int?)int.Parse(val.ToString());

            val = row["OBJ_COL_LABEL"];
            objColLabel = val == null || val == System.DBNull.Value ? null : val.ToString();

            val = row["MIN_LENGTH"];
            // MIN_LENGTH goes through decimal before the int cast, so a text such as 4.5 (written
            // with the current culture's separator) yields 4 because the fraction is truncated,
            // whereas MAX_LENGTH uses int.Parse and would throw on the same text.
            minLength = val == null || val == System.DBNull.Value ? null : (int?)decimal.Parse(val.ToString());

            val = row["IS_DOMAIN"];
            // Only the integer 1 maps to true; 0, 2 or any other whole number maps to false, and a
            // non-integer text throws.
            isDomain = val == null || val == System.DBNull.Value ? null : (bool?)(int.Parse(val.ToString())==1);

            val = row["IS_REQUIRED"];
            isRequired = val == null || val == System.DBNull.Value ? null : (bool?)(int.Parse(val.ToString())==1);

            val = row["CONTENT"];
            content = val == null || val == System.DBNull.Value ? null : val.ToString();

            val = row["CONTROL_NAME"];
            controlName = val == null || val == System.DBNull.Value ? null : val.ToString();

            val = row["OBJ_TYPE"];
            objType = val == null || val == System.DBNull.Value ? null : val.ToString();

            val = row["OP_TYPE"];
            opType = val == null || val == System.DBNull.Value ? null : (double?)double.Parse(val.ToString());

            // The IS_UPPER_CASE flag follows the same 1-means-true rule and is surfaced as
            // TranslateToUppercase.
            val = row["IS_UPPER_CASE"];
            translateToUppercase = val == null || val == System.DBNull.Value ? null : (bool?)(int.Parse(val.ToString())==1);
        }
        // Public Interfaces
		
        public string ObjName
        {
            get { return objName; }
        }

        public string ObjColName
        {
            get { return objColName; }
        }

        public int? MaxLength
        {
            get { return maxLength; }
        }

        public string ObjColLabel
        {
            get { return objColLabel; }
        }

        public int? MinLength
        {
            get { return minLength; }
        }

        public bool? IsDomain
        {
            get { return isDomain; }
        }

        public bool? IsRequired
        {
            get { return isRequired; }
        }

        public string Content
        {
            get { return content; }
        }

        public string ControlName
        {
            get { return controlName; }
        }

        public string ObjType
        {
            get { return objType; }
        }

        public double? OpType
        {
            get { return opType; }
        }

        public SubjectTypes? SubjectType
        {
            get { return subjectType; }
        }

        public SubjectRole? SubjectRole
        {
            get { return subjectRole; }
        }

        public bool? TranslateToUppercase
        {
            get { return translateToUppercase; }
        }
    }
}
