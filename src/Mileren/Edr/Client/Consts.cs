/*
 * Gathers the client's shared literals: regular expressions for port, URL, proxy and
 * certificate-link input, the date-time format, keys for version records, command and request
 * codes, file extensions and index constants for legal-entity change checks. The one piece of
 * logic, GetFileName, turns a numeric operation ID into one of the code strings declared here, so
 * a new operation needs both a constant and a case in its switch. All members are compile-time
 * constants except GetFileName and ParamFile, which is a writable static string.
 */
using System;


namespace Mileren.Edr.Client
{
    public static class Consts
    {
        /// <summary>
        /// Accepts the empty string and up to five digits, so 99999 passes; the pattern does not
        /// bound the value to 65535.
        /// </summary>
        public const string PortPattern = @"^[0123456789]{0,5}$";
        public const string UrlPattern  = @"^((f|ht)tp(s?)\://[A-Za-z0-9_-]+\.?)+([a-z]{2,5})?(\:[0-9]{1,5})?([/A-Za-z0-9_-]\.?)*";
        /// <summary>
        /// Anchored at both ends with the scheme optional, so a bare "proxy.local:8080" matches,
        /// while anything after the port, such as "/x", makes the match fail because no part of the
        /// pattern accepts a slash.
        /// </summary>
        public const string ProxyPattern = @"^((f|ht)tp(s?)\://)?([A-Za-z0-9_-]+\.?)+(\.[a-z]{2,5})?(\:[0-9]{1,5})?$";
        /// <summary>
        /// Same as UrlPattern, but the link must end in ".cer".
        /// </summary>
        public const string CertLinkPattern = @"^((f|ht)tp(s?)\://[A-Za-z0-9_-]+\.?)+(\.[a-z]{2,5})?(\:[0-9]{1,5})?([/A-Za-z0-9_-]\.?)*\.cer$";

        /// <summary>
        /// Day first with a 24-hour clock. CommandVerifySigners formats its time stamps with its
        /// own copy of this literal, so changing the value here does not change that output.
        /// </summary>
        public const string DateTimeFormat = @"dd.MM.yyyy HH:mm:ss";

        public const string XsdVersionValue = @"1.3";
        //код, который будет работать со всеми версиями
        public const string CheckValue = "checkValue";
        //в поле "Значение" название опреден. в коде версии
        public const string XsdVersion = "xsdVersion";
        // в поле "Значение" версия документов
        public const string SoftwareVersion = "softwareVersion";
        //в поле "Значение" версия програмного пакета
        public const string xpath = @"/root/SUBJECT/members/SUBJECT_DATA/code";


        /// <summary>
        /// Коды команд. Относятся к DataObject.COMMAND
        /// </summary>
        public const string CD_Legal_Entity = "CD.Legal_Entity";
        /// <summary>
        /// The two CD codes are what GetFileName returns for IDs 100 and 101; the RC codes below
        /// are returned for the other known IDs.
        /// </summary>
        public const string CD_Physical_Person_businessman = "CD.Physical_Person-businessman";

        /// <summary>
        /// Each RC value repeats its constant name with "RC." in place of "RC_", apart from the
        /// cases noted below; comparisons on these strings are exact, so case and the hyphen in
        /// "Physical_Person-businessman" must match.
        /// </summary>
        public const string RC_Legal_Entity_Registration = "RC.Legal_Entity_Registration";
        public const string RC_Legal_Entity_Reorganization_by_confluence = "RC.Legal_Entity_Reorganization_by_confluence";
        public const string RC_Legal_Entity_Reorganization_by_division = "RC.Legal_Entity_Reorganization_by_division";
        public const string RC_Legal_Entity_Reorganization_by_separation = "RC.Legal_Entity_Reorganization_by_separation";
        public const string RC_Legal_Entity_Reorganization_by_transformation = "RC.Legal_Entity_Reorganization_by_transformation";
        public const string RC_Legal_Entity_Change_constituent_documents = "RC.Legal_Entity_Change_constituent_documents";
        public const string RC_Legal_Entity_Change_information = "RC.Legal_Entity_Change_information";
        public const string RC_Legal_Entity_Creation_separated_subsection = "RC.Legal_Entity_Creation_separated_subsection";
        public const string RC_Legal_Entity_Including_information = "RC.Legal_Entity_Including_information";
        public const string RC_Legal_Entity_Annual_confirmation_information = "RC.Legal_Entity_Annual_confirmation_information";
        public const string RC_Legal_Entity_Liquidation_by_court_decision = "RC.Legal_Entity_Liquidation_by_court_decision";
        public const string RC_Legal_Entity_Liquidation_by_founders = "RC.Legal_Entity_Liquidation_by_founders";
        public const string RC_Legal_Entity_Stopping_by_reorganization = "RC.Legal_Entity_Stopping_by_reorganization";
        public const string RC_Legal_Entity_Bankrupt = "RC.Legal_Entity_Bankrupt";
        public const string RC_Legal_Entity_Registration_Decision_on_division = "RC.Legal_Entity_Registration_Decision_on_division";
        /// <summary>
        /// Unlike its neighbours this value begins "RC_" rather than "RC.", so a search by the
        /// "RC." prefix does not find it; GetFileName returns it for ID 60.
        /// </summary>
        public const string RC_Legal_Entity_Registration_Cancel_its_decision = "RC_Legal_Entity_Registration_Сancel_its_decision";
        public const string RC_Legal_Entity_Public_association = "RC.Legal_Entity_Public_association";

        public const string RC_Physical_Person_businessman_Registration = "RC.Physical_Person-businessman_Registration";
        public const string RC_Physical_Person_businessman_Change_information = "RC.Physical_Person-businessman_Change_information";
        /// <summary>
        /// The value ends with a space; matches must include it.
        /// </summary>
        public const string RC_Physical_Person_businessman_Stopping_by_its_decision = "RC.Physical_Person-businessman_Stopping_by_its_decision ";
        /// <summary>
        /// Ends with a space, like the constant above it; GetFileName returns it for ID 8.
        /// </summary>
        public const string RC_Physical_Person_businessman_Stopping_by_court_decision = "RC.Physical_Person-businessman_Stopping_by_court_decision ";
        public const string RC_Physical_Person_businessman_Death = "RC.Physical_Person-businessman_Death";
        public const string RC_Physical_Person_businessman_Bankrupt = "RC.Physical_Person-businessman_Bankrupt";
        /// <summary>
        /// These two spell "Physical_Person_businessman" with an underscore instead of the hyphen
        /// used above, and are returned for IDs 4 and 3.
        /// </summary>
        public const string RC_Physical_Person_businessman_change_decision = "RC.Physical_Person_businessman_change_decision";
        public const string RC_Physical_Person_businessman_Registration_stopping_decision = "RC.Physical_Person_businessman_Registration_stopping_decision";
        
        /// <summary>
        /// The financial codes are short forms rather than full names; the balance code below is
        /// returned for ID 78.
        /// </summary>
        public const string RC_Legal_Entity_Fin_Report = "RC.FZ";
        public const string RC_Legal_Entity_Fin_Balance = "RC.FB";

        public const string Balance = "Balance";
        public const string Report_financial_results = "Report_financial_results";
        /// <summary>
        /// Maps a server operation ID to its request code. Both 77 and 86 map to the financial
        /// report code. For an unknown ID it throws when throwOnError is true and otherwise returns
        /// null.
        /// </summary>
        public static string GetFileName(Int64 operationId, Boolean throwOnError)
        {
            // The cases are not in ID order and each ID appears once, so an unlisted ID always
            // reaches default. Traced: GetFileName(16, true) returns
            // "RC.Legal_Entity_Registration"; GetFileName(99, false) returns null; GetFileName(99,
            // true) throws ArgumentException whose message ends with 99.
            switch (operationId)
            {
                case 16: return RC_Legal_Entity_Registration;
                case 30: return RC_Legal_Entity_Reorganization_by_separation;
                case 31: return RC_Legal_Entity_Reorganization_by_division;
                case 32: return RC_Legal_Entity_Reorganization_by_confluence;
                case 33: return RC_Legal_Entity_Reorganization_by_transformation;
                case 17: return RC_Legal_Entity_Change_information;
                case 21: return RC_Legal_Entity_Change_constituent_documents;
                case 19: return RC_Legal_Entity_Creation_separated_subsection;
                case 53: return RC_Legal_Entity_Including_information;
                case 18: return RC_Legal_Entity_Annual_confirmation_information;
                case 26: return RC_Legal_Entity_Liquidation_by_court_decision;
                case 25: return RC_Legal_Entity_Liquidation_by_founders;
                case 27: return RC_Legal_Entity_Stopping_by_reorganization;
                case 37: return RC_Legal_Entity_Bankrupt;
                case 1: return RC_Physical_Person_businessman_Registration;
                case 2: return RC_Physical_Person_businessman_Change_information;
                case 8: return RC_Physical_Person_businessman_Stopping_by_court_decision;
                case 5: return RC_Physical_Person_businessman_Stopping_by_its_decision;
                case 6: return RC_Physical_Person_businessman_Death;
                case 11: return RC_Physical_Person_businessman_Bankrupt;
                // IDs 100 and 101 give card-editing command codes, not request codes.
                case 100: return CD_Legal_Entity;
                case 101: return CD_Physical_Person_businessman;
                case 77: return RC_Legal_Entity_Fin_Report;
                case 78: return RC_Legal_Entity_Fin_Balance;
                case 86: return RC_Legal_Entity_Fin_Report;
                case 60: return RC_Legal_Entity_Registration_Cancel_its_decision;
                case 39: return RC_Legal_Entity_Public_association;
                case 70: return RC_Legal_Entity_Registration_Decision_on_division;
                case 4: return RC_Physical_Person_businessman_change_decision;
                case 3: return RC_Physical_Person_businessman_Registration_stopping_decision;
                default:
                    if (throwOnError)
                        throw new ArgumentException("невідомий ІД команди: " + operationId);
                    else
                        return null;
            }
        }


        // File extentions

        public const string SignFileExtensionIsf = ".isf";

        /// <summary>
        /// Each extension carries its leading dot, so it can go straight to Path.ChangeExtension or
        /// be appended to a bare name: "report" + OriginFileExtension gives "report.xml".
        /// </summary>
        public const string OriginFileExtension = ".xml";

        public const string SchemaFileExtension = ".xsd";

        public const string ZipFileExtension = ".zip";

        // constants for cancel operation
        public static string ParamFile = "FILE";

        public const string ErrorEmailAddress = @"support@mail.example"; // e-mail address to send error details if dot NET error occured

        public const string LegalSubjectSuffix = "LSubject";

        public const string NaturalSubjectSuffix = "NSubject";

        /// <summary>
        /// Reserved ID for the free-text "other" deny reason.
        /// </summary>
        public const int DenyReasonOtherID = 999;

        // logging type
        // To save logs in two files - main and backup
        public const Globals.LoggingType LOGGING_TYPE = Globals.LoggingType.MainAndBackupFiles;

        // for X/LEntityREquest Validation
        public const int CHANGE_LSUBJ_IDX_ACTIVITYTYPE = 1;
        /// <summary>
        /// This group and the one from CHANGE_LSUBJ_IDX_FULL_NAME index different lists: values 1,
        /// 2 and 5 occur in both.
        /// </summary>
        public const int CHANGE_LSUBJ_IDX_INFO = 2;
        /// <summary>
        /// The first group skips 3 and 4: after CHANGE_LSUBJ_IDX_INFO the next index is 5.
        /// </summary>
        public const int CHANGE_LSUBJ_IDX_STANDALONEBRANCH = 5;
        public const int CHANGE_LSUBJ_IDX_FOUNDERS = 6;

        /// <summary>
        /// The second group runs from 0 to 5 with no gaps, one index per constant.
        /// </summary>
        public const int CHANGE_LSUBJ_IDX_FULL_NAME = 0;
        public const int CHANGE_LSUBJ_IDX_ADDRESS = 1;
        public const int CHANGE_LSUBJ_IDX_BOSS = 2;
        public const int CHANGE_LSUBJ_IDX_SIGNERS = 3;
        public const int CHANGE_LSUBJ_IDX_ACTIVITIES = 4;
        public const int CHANGE_LSUBJ_IDX_ADDITIONAL = 5;

        public const string CONNECTION_BROKEN = @"connection to server lost";
    }
}
