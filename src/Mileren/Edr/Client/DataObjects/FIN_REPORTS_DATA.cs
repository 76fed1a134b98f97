/*
 * Holds one financial indicator row: a link to its parameter through Frp_Id, a note, and up to two
 * numeric values, each with an optional display format. FValue1 and FValue2 join a value and its
 * format into display text. Their setters split typed text back into a number and a format through
 * ApplyFormattedValue, which writes both fields through the base indexer by field name. Name, Code
 * and Style are read from the FinReportsParam that Param resolves from Frp_Id, so they depend on
 * that lookup succeeding.
 */
#region Using directives

using System;
using Mileren.MELREZA.Common;
using System.Text.RegularExpressions;
#endregion

namespace Mileren.Edr.Client.DataObjects
{
    [OraTypeMapping("TO_FIN_REPORTS_DATA", "TT_FIN_REPORTS_DATA")]
    public class FIN_REPORTS_DATA : DataClass, IDataClass, ICloneable
    {
        private IDataClass param;
        private String notes;
        private Double? value1;
        private Double? value2;

        private Double? frp_id;

        /// <summary>
        /// Display templates for value1 and value2; a template is applied only if it contains the
        /// {0} placeholder.
        /// </summary>
        private string format1;
        private string format2;

        [DataView("DEFAULT", "notes", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Notes
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;
            }
        }

        [DataView("DEFAULT", "value1", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Value1
        {
            get
            {
                return value1;
            }
            set
            {
                value1 = value;
            }
        }

        [DataView("DEFAULT", "format1", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Format1
        {
            get { return format1; }
            set{format1 = value;}
        }

        [DataView("DEFAULT", "value2", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Value2
        {
            get
            {
                return value2;
            }
            set
            {
                value2 = value;
            }
        }

        [DataView("DEFAULT", "format2", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Format2
        {
            get { return format2; }
            set{format2 = value;}
        }

        [DataView("DEFAULT", "fValue1", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string FValue1
            {
            get
                {
                // Without a usable template, the number is shown as is, and a null value gives an
                // empty string. With a template, for example format1 "({0}%)" and value1 12.5, the
                // result is "(12.5%)" under a culture that uses a dot separator.
                if (String.IsNullOrEmpty(format1) || !format1.Contains("{0}"))
                    {
                    return value1 == null ? String.Empty : value1.ToString();
                    }
                return String.Format(format1, value1);
                }
            set
                {
                // A null assignment is ignored and leaves value1 and format1 unchanged.
                if (value != null)
                    ApplyFormattedValue(value, 1);
                }
            }

        [DataView("DEFAULT", "fValue2", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string FValue2
            {
            get
                {
                if (String.IsNullOrEmpty(format2) || !format2.Contains("{0}"))
                    {
                    return value2 == null ? String.Empty : value2.ToString();
                    }
                return String.Format(format2,value2);
                }
            set
                {
                if (value != null)
                    ApplyFormattedValue(value, 2);
                }
            }

        [DataView("DEFAULT", "frp_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Frp_Id
        {
            get
            {
                return frp_id;
            }
            set
            {
                frp_id = value;
            }
        }

        [DataView("EXTENDED", "name", FTEnum.ftString, StreamerAccess.Write)]
        public string Name
            {
            get
                {
                // Name, Code and Style require Param to resolve to a FinReportsParam. When Frp_Id
                // is null and no parameter is cached, Param returns null and these reads throw.
                return ((FinReportsParam) Param).Name;

                }
            }

        [DataView("EXTENDED", "code", FTEnum.ftString, StreamerAccess.Write)]
        public string Code
            {
            get
                {

                return ((FinReportsParam)Param).Code;
                
                }
            }


        public Double? Style
            {
            get
                {

                return ((FinReportsParam)Param).Style;

                }
            }

        /// <summary>
        /// Параметр (наименование в селекторе)
        /// </summary>
        public IDataClass Param
        {
            get
                {
                // Null is returned only when no parameter is cached and there is no id to look one
                // up with.
                if (param == null && frp_id == null)
                    {
                    return null;
                    }
                // Every read reloads the parameter list and searches it by frp_id. The first match
                // replaces the cached param; when nothing matches, the previously cached parameter
                // is returned unchanged.
                IDataClassCollection ic = DataAdapter.LoadFinReportParams(null).Find(frp_id);
                if (ic.Count > 0)
                    {
                    param = ic[0];
                    }            
                return param;
                }
            }

        public override string ToString()
            {
            // Uses the cached field rather than the Param property, so no lookup happens here. The
            // parameter's text appears only after Param has been read at least once.
            return param == null ? base.ToString() : param.ToString();

            }

        public new bool IsEmpty
            {
            get
                {
                // True only when Frp_Id is exactly 0; a null id or any other id gives false. The
                // setter goes to the base property, which this getter does not read.
                return Frp_Id == 0 && Frp_Id != null;
                }
            set
                {
                base.IsEmpty = value;
                }
            }


        private void ApplyFormattedValue(string fValue, int n)
            {
            if (fValue == null)
                {
                return;
                }
            else
                {
                // Both fields are cleared first, so text that contains no number leaves the value
                // and its format empty.
                this["value" + n] = String.Empty;
                this["format" + n] = String.Empty;

                // Only the first run of digits is taken, with an optional fractional part after a
                // dot or comma; a sign before it stays in the format text.
                Match m = Regex.Match(fValue, "[0-9]+((\\.|\\,)[0-9]+)?");
                // A successful match has exactly one capture and a failed one has none, so this
                // branch runs only when a number was found.
                if (m.Captures.Count == 1)
                    {
                    if (!String.IsNullOrEmpty(m.Captures[0].Value))
                        {
                        this["value" + n] = m.Captures[0].Value;
                        }
                    // Text that is exactly the number keeps the empty format, so display falls
                    // back to the plain value.
                    if (fValue != m.Captures[0].Value)
                        {
                        // Balances a lone parenthesis: "(12.5" becomes "(12.5)" and "12.5)"
                        // becomes "(12.5)", and both give the format "({0})".
                        if (fValue.StartsWith("(") && !fValue.EndsWith(")")) fValue += ")";
                        if (!fValue.StartsWith("(") && fValue.EndsWith(")")) fValue = fValue.Insert(0, "(");
                        // Every occurrence of the number's text is replaced, so "5 of 5" becomes
                        // the format "{0} of {0}" with value 5.
                        this["format" + n] = fValue.Replace(m.Captures[0].Value, "{0}");
                        }
                    }
                }
            }
        }
    }
