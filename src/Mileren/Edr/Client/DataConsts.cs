/*
 * Shared string keys and labels for the client, mostly names of entries passed between commands,
 * forms and data extraction, plus a reflection lookup of whether a subject role permits several
 * entries and a fixed invalid-date marker. Most constants hold their own name as text, but a few
 * hold something else: OPERATION_TYPE, TRANSITION_TYPE and CERTIFICATE_STATE are lower-case domain
 * codes, and PRINT_DONE holds the text Printed.
 */
using System;

namespace Mileren.Edr.Client
{
    public static class DataConsts
    {
        /// <summary>
        /// Three literal Ukrainian labels that share their names with the FinReportSubTypes members
        /// Enterprise, Plant and Bank.
        /// </summary>
        public const string Enterprise = "підприємства";
        public const string Plant = "суб’єкта малого підприємництва";
        public const string Bank = "банку";
        
        //Значение при клике на кнопку <<zip>> в форме отправки.
        public const string ALLOW_CHANGES = "ALLOW_CHANGES";

        //Значение при клике на кнопку <<Изменить>> в форме свойств суб.
        public const string SHOW_CHANGES_CTRL = "SHOW_CHANGES_CTRL";

        // Variable for DenyReasonForm
        public const string SHOW_DENY_TAB = "SHOW_DENY_TAB";

        public const string COMMAND_CODE = "COMMAND_CODE";

        public const string CREATE_DOCS = "CREATE_DOCS";

        public const string OPERATION = "OPERATION";

        public const string DEPENDENT_OPERATION = "DEPENDENT_OPERATION";

        public const string VALIDATING_OPERATION = "VALIDATING_OPERATION";

        public const string REG_FOLDER_ID = "REG_FOLDER_ID";

        public const string FILE_OBJECT = "FILE_OBJECT";

        public const string FILE = "FILE";

        public const string OPERATION_CANCELED = "OPERATION_CANCELED";


        // Subject roles and tipes

        public const string SUBJECT_TYPE = "SUBJECT_TYPE";

        public const string SUBJECT_ROLE = "SUBJECT_ROLE";

        /// <summary>
        /// Finds the SubjectRole field whose value equals the argument and returns the Value of its
        /// AllowMultipleAttribute. A role with no such attribute, or a value that matches no field,
        /// yields true.
        /// </summary>
        public static bool IsAllowMultiple(SubjectRole value)
        {
            Type type = typeof(SubjectRole);
            // Walks each public static field of SubjectRole in the order reflection returns them.
            foreach (System.Reflection.FieldInfo fi in type.GetFields(
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.GetField))
            {
                // GetValue ignores its argument for static fields. The cast assumes every such
                // field holds a SubjectRole.
                SubjectRole sr = (SubjectRole)fi.GetValue(type);
                if (sr == value)
                {
                    // The false argument leaves out inherited attributes. If the matching field
                    // has none, the loop moves on to later fields and may end at the default.
                    Object[] atts = fi.GetCustomAttributes(
                       typeof(AllowMultipleAttribute), false);
                    foreach (AllowMultipleAttribute vAtt in atts)
                    {
                        // Returns on the first attribute found, so a second AllowMultipleAttribute
                        // on the same field is never read.
                        return vAtt.Value;
                    }
                }
            }
            // если не нашли вариант, то возвращаем по умолчанию true
            return true;
        }

        // case command "FILL CARD" (reg_folder_interface.cs:DynamicClicked):
        public const string ADD_REJECT_BUTTON = "ADD_REJECT_BUTTON";

        // Data Extractor:

        public const string STANDALONE_BRANCH = "STANDALONE_BRANCH";

        public const string FLASHBACK_DATE = "FLASHBACK_DATE";

        public const string CHANGE_TYPE = "CHANGE_TYPE";

        public const string ALLOWED_ACTIONS = "ALLOWED_ACTIONS";

        public const string PARAMSET = "PARAMSET";

        // Activities:
        public const string SHOW_ALL_KINDS = "SHOW_ALL_KINDS";

        public const string SELECTED_ACTIVITIES = "SELECTED_ACTIVITIES";

        // Select Operation:
        public const string SELECTED_OPERATION = "SELECTED_OPERATION";

        // Deny Requests:

        public const string EXCLUDE_ITEMS = "EXCLUDE_ITEMS";

        public const string DENY_ONLY = "DENY_ONLY";

        // Update Card:
        public const string JOB_BUILD = "JOB_BUILD";

        public const string REPORT_DENIED = "REPORT_DENIED";

        // Update Card:
        public const string REPORT_BUILDING = "REPORT_BUILDING";

        // Update Card:
        public const string ALREADY_BUILD = "ALREADY_BUILD";

        // Show Report:
        public const string SHOW_REPORT = "SHOW_REPORT";

        public const string REQUEST_AND_DOCS = "REQUEST_AND_DOCS";

        // BuildReportCommand:

        public const string REQUEST = "REQUEST";

        public const string REQUEST_ID = "REQUEST_ID";

        public const string SUBJECT = "SUBJECT";
        public const string SUBJECT_ID = "SUBJECT_ID";
        public const string SUBJECT_DATA = "SUBJECT_DATA";
        
        public const string SENDER = "SENDER";

        public const string BRANCHES = "BRANCHES";

        public const string DENY_REASONS = "DENY_REASONS";

        public const string DOCUMENTS = "DOCUMENTS";

        // These consts are part of Domains
        public const string OPERATION_TYPE = "op_type";

        public const string OPERATION_ID = "OPERATION_ID";

        public const string OP_DATE = "OP_DATE";

        public const string ACTUALITY_DATE = "ACTUALITY_DATE";

        public const string TRANSITION_TYPE = "transition_type";

        public const string REG_FOLDER = "REG_FOLDER";

        public const string OPERATIONS = "OPERATIONS";

        public const string AVAILABLE_OPERATIONS = "AVAILABLE_OPERATIONS";

        public const string ACTIVITY_KINDS = "ACTIVITY_KINDS";

        public const string FIN_REPORTS = "FIN_REPORTS";

        public const string FIN_REPORT_PARAMS = "FIN_REPORT_PARAMS";

        public const string MEMBERS = "MEMBERS";

        public const string REPORT = "REPORT";
        public const string REPORT_ID = "REPORT_ID";

        public const string REPORT_TYPE = "REPORT_TYPE";

        public const string REPORT_PARAM = "REPORT_PARAM";

        public const string REPORT_CRITERIONS = "REPORT_CRITERIONS";

        public const string REPORT_ITEMS = "REPORT_ITEMS";

        public const string REP_XML_ITEMS = "REP_XML_ITEMS";

        public const string CERTIFICATE_STATE = "certificate_state";

        /// <summary>
        /// Holds the same text as OP_DATE, so ARCHIVE_DATE and OP_DATE address the same entry.
        /// </summary>
        public const string ARCHIVE_DATE = "OP_DATE";

        public const string ARCHIVE_OPERATION = "ARCHIVE_OPERATION";

        public const string REJECT_DOCS_OPERATION = "REJECT_DOCS_OPERATION";

        /// <summary>
        /// Its text equals the name of CertificateState.Printed rather than the constant's own
        /// name.
        /// </summary>
        public const string PRINT_DONE = "Printed";

        public const string CHECK_LIST = "CHECK_LIST";

        public const string FORM_RESULT = "FORM_RESULT";

        /// <summary>
        /// Unlike the keys around it, this holds a domain name rather than repeating its own
        /// identifier.
        /// </summary>
        public const string INTERVENTION_REASONS_DOMAIN = "INTERVENTION_REASON_TYPE";

        public const string RESERVED_NAME = "RESERVED_NAME";
        
        public const string RN_ID = "RN_ID";

        /// <summary>
        /// Exposes a single readonly static DateTime with no setter, so every caller compares
        /// against the same value.
        /// </summary>
        public static DateTime InvalidDateTimeValue
        {
            get { return mInvalidDateTimeValue; }
        }

        /// <summary>
        /// Set once when the class is first used; being readonly, it cannot be reassigned
        /// afterwards.
        /// </summary>
        private static readonly DateTime mInvalidDateTimeValue = new DateTime(1899, 12, 31);

    }
}
