using System;
using System.Collections.Specialized;
using System.Reflection;

namespace Mileren.Edr.Client
{
    #region Атрибуты запуска операций
    /// <summary>
    /// Marks an operation field as allowed to run multiple times.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class AllowMultipleAttribute : Attribute
    {
        private bool value;
        public AllowMultipleAttribute(bool value)
        {
            this.value = value;
        }

        public bool Value
        {
            get { return value; }
        }
    }

    /// <summary>
    /// Описание операции
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    sealed class OperationDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Describes an operation constant: subject type, whether it registers, and whether it adds
        /// or changes data.
        /// </summary>
        private bool isRegistering;
        //physicalPerson (ф)юр.лицо
        private SubjectTypes subjType;
        private bool isChange;

        public OperationDescriptionAttribute(SubjectTypes subjType, bool isRegistering, bool isChange)
        {
            this.subjType = subjType;
            this.isRegistering = isRegistering;
            this.isChange = isChange;
        }

        /// <summary>
        /// Является ли данная операция операцией добавления\изменения
        /// </summary>
        public bool IsChange
        {
            get { return isChange; }
        }

        /// <summary>
        /// Регистрирующий данное приложение
        /// </summary>
        public bool IsRegistering
        {
            get { return isRegistering; }
        }

        /// <summary>
        /// Тип обрабатываемого субъекта юр.лицо (ф)физ.лицо
        /// </summary>
        public SubjectTypes SubjType
        {
            get { return subjType; }
        }

    }
    #endregion
    
    /// <summary>
    /// Operation ids are the values of the public long constants; lookups by reflection depend on
    /// their attributes, so each new constant needs an OperationDescription and ids should stay
    /// unique.
    /// </summary>
    public static class Operations
    {
        /// <summary>
        /// Устанавливаем связь c ЦА ЕДР
        /// </summary>
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR1 = 79;//0x4F;

        /// <summary>
        /// Передаем к нам запрос в ЦА ЕДР
        /// </summary>
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR2 = 80;//0X50;

        /// <summary>
        /// Принимаем ответ от ЦА ЕДР
        /// </summary>
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR3 = 81;//0x51;


        /// <summary>
        /// Читаем состояние исходящей папки
        /// </summary>
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR4 = 82;//0x52;
        /// <summary>
        /// Читаем состояние входящей  папки
        /// </summary>
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR5 = 83;//0x53;

        /// <summary>
        /// Очищаем исходящую папку
        /// </summary>
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR6 = 84;//0x54;

        /// <summary>
        /// Очищаем входящую папку
        /// </summary>
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR7 = 85;//0x55;


        /// <summary>
        /// Поиск в реестре
        /// </summary>
        [OperationDescription(SubjectTypes.Natural, true, false)]
        public const long FR2P0 = 101;

        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L04 = 100;

        /// <summary>
        /// Відомості про запис про юр.особу
        /// </summary>
        [OperationDescription(SubjectTypes.Natural, true, false)]
        public const long FR2P01 =1;

        /// <summary>
        /// Відомості про внесення відомостей про вiдомостi про зміну даних про юр.особу/про закінчення здійснення юр.особою виду (видів) господарської діяльності
        /// </summary>
        [OperationDescription(SubjectTypes.Natural, false, true)]
        public const long FR2P02 = 2;

        /// <summary>
        /// Витяг про задекларoванe місце проживання фізичної особи - підприємця/фізичної особи-підприємця, що провадить незалежну професійну діяльність
        /// </summary>
        [OperationDescription(SubjectTypes.Natural, false, false)]
        public const long FR2P06_03 = 8;

        /// <summary>
        /// про внесення до РФОП відомостей про відкриття фізичною особою-підприємцем відокремленого підрозділу
        /// </summary>
        [OperationDescription(SubjectTypes.Natural, false, false)]
        public const long FR2P06_04 = 11;

        [OperationDescription(SubjectTypes.Natural, false, false)]
        public const long FR2P06_01 = 5;

        [OperationDescription(SubjectTypes.Natural, false, false)]
        public const long FR2P06_02 = 6;

        /// <summary>
        /// Реестр
        /// </summary>
        [OperationDescription(SubjectTypes.Natural, false, false)]
        public const long FR2P15 = 4;

        /// <summary>
        /// Витяг з реєстру
        /// </summary>
        [OperationDescription(SubjectTypes.Natural, false, false)]
        public const long FR2P05_01 = 3;

        /// <summary>
        /// Відомості про запис про юр.особу
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long  FR2L04_01 = 16;

        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L04_02 = 30;

        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L04_04 = 31;

        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L04_05 = 32;

        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L04_06 = 33;

        /// <summary>
        /// Витяг про юридичну особу-юридичного (організаційної структури без статусу юридичної особи) як зі статутним капіталом (фондом), так і об’єднання підприємств
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, false, false)]
        public const long FR2L41 = 18;

        /// <summary>
        /// Відомості про внесення відомостей про вiдомостi про зміну даних про юр.особу/про закінчення здійснення юр.особою виду (видів) господарської діяльності
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, false, true)]
        public const long FR2L11 = 21;
        /// <summary>
        /// Відомості про внесення відомостей про державну реєстрацію припинення юридичної особи
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, false, true)]
        public const long FR2L08 = 17;

        /// <summary>
        /// Відомості про внесення відомостей про державну реєстрацію зміни складу засновників (учасників) юр.особи
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L06 = 19;

        /// <summary>
        /// Відомості з передавального акта про внесення відомостей до ЄДР про державну реєстрацію припинення юридичної особи внаслідок її злиття, приєднання або поділу
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L38 = 53;

        /// <summary>
        /// Витяг про обрання або призначення органів управління юридичної особи
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, false, false)]
        public const long  FR2L27_03 = 37;

        [OperationDescription(SubjectTypes.Legal, false, false)]
        public const long FR2L27_01 = 25;

        [OperationDescription(SubjectTypes.Legal, false, false)]
        public const long FR2L27_02 = 26;

        [OperationDescription(SubjectTypes.Legal, false, false)]
        public const long FR2L50 = 70;

        /// <summary>
        /// Витяг із суспільного об'єднання
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, false, false)]
        public const long FR2L37 = 39;

        /// <summary>
        /// Витяг з реєстру
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, false, false)]
        public const long FR2L47 = 60;

        /// <summary>
        /// Витяг з ЄДР
        /// </summary>
        [OperationDescription(SubjectTypes.Legal, true, false)]
        public const long FR2L28 = 27;


        #region Операции с эцп
        [OperationDescription(SubjectTypes.None, false, false)]
        public const long FR8 = 87;

        [OperationDescription(SubjectTypes.Legal, false, true)]
        public const long FR2F1 = 77;

        [OperationDescription(SubjectTypes.Legal, false, true)]
        public const long FR2F2 = 78;

        [OperationDescription(SubjectTypes.Legal, false, true)]
        public const long FR2F3 = 86;
        #endregion

        /// <summary>
        /// The user's own data (operations 100 and 101) kept beside the program: filled from its
        /// CD.*.zip files on first use, and by DataAdapter.SaveCardToFile when one is saved.
        /// </summary>
        private static readonly HybridDictionary operationsList = new HybridDictionary();
        static Operations()
        {
            foreach (long op in new long[] { FR2L04, FR2P0 })
                if (DataObjects.DataAdapter.CommonDataFileExist(op))
                    operationsList[op] = op;
        }
        public static HybridDictionary OperationsList
        {
            get { return operationsList; }
        }

        public static SubjectTypes GetSubjectType(string strSubjType)
        {
            if (string.IsNullOrEmpty(strSubjType))
            {
                return SubjectTypes.None;
            }
            switch (strSubjType.ToLower())
            {
                case "natural":
                    return SubjectTypes.Natural;
                case "legal":
                    return SubjectTypes.Legal;
                case "communal":
                    return SubjectTypes.Communal;
                default:
                    return SubjectTypes.None;
            }
        }

        /// <summary>
        /// Отдаем код комманды по идентификатору операции
        /// </summary>
        public static string GetCommandCode(long operationId)
        {
            return GetCommandCode(operationId, true);
        }

        /// <summary>
        /// Отдаем код комманды по идентификатору операции
        /// </summary>
        public static string GetCommandCode(long operationId, bool throwOnError)
        {
            // All subject operations share one command; the remaining codes are one-to-one. An
            // unknown id throws unless throwOnError is false, then null.
            switch (operationId)
            {
                case FR2P01:
                case FR2P02:
                case FR2P05_01:
                case FR2P06_01:
                case FR2P06_02:
                case FR2P06_03:
                case FR2P06_04:
                case FR2P15:
                case FR2P0:

                case FR2L04:
                case FR2L04_01:
                case FR2L04_02:
                case FR2L04_04:
                case FR2L04_05:
                case FR2L04_06:

                case FR2L41:
                case FR2L11:
                case FR2L08:
                case FR2L06:
                case FR2L38:
                case FR2L27_03:
                case FR2L27_01:
                case FR2L27_02:
                case FR2L50:
                case FR2L37:
                case FR2L47:
                case FR2L28:
                case FR2F1:
                case FR2F2:
                case FR2F3:
                    return "CREATE_SUBJECT";
                case FR3:
                    return "READ_SIGN";
                case FR4:
                    return "READ_KEY";
                case FR1:
                    return "DELETE_FILES";
                case FR2:
                    return "PRINT_CARD";
                case FR5:
                    return "SEND_ACCOST";
                case FR6:
                    return "GET_STATE";
                case FR7:
                    return "OPEN_PATH";
                case FR8:
                    return "VERIFY_SIGNERS";

                default:
                    if (throwOnError)
                    {
                        throw new ArgumentException("невідомий ІД команди: " + operationId);
                    }
                    return null;
            }
        }

        public static string GetCardCode(long operationId)
        {
            return GetCardCode(operationId, true);
        }

        public static string GetCardCode(long operationId, bool throwOnError)
        {
            // Same grouping as GetCommandCode but subject operations map to FILL_CARD, and FR5 and
            // FR6 have no card code, so they throw or give null.
            switch (operationId)
            {
                case FR2P01:
                case FR2P02:
                case FR2P05_01:
                case FR2P06_01:
                case FR2P06_02:
                case FR2P06_03:
                case FR2P06_04:
                case FR2P15:
                case FR2P0:
                case FR2L04:
                case FR2L04_01:
                case FR2L04_02:
                case FR2L04_04:
                case FR2L04_05:
                case FR2L04_06:
                case FR2L41:
                case FR2L11:
                case FR2L08:
                case FR2L06:
                case FR2L38:
                case FR2L27_03:
                case FR2L27_01:
                case FR2L27_02:
                case FR2L50:
                case FR2L37:
                case FR2L47:
                case FR2L28:
                case FR2F1:
                case FR2F2:
                case FR2F3:
                    return "FILL_CARD";
                case FR3:
                    return "READ_SIGN";
                case FR4:
                    return "READ_KEY";
                case FR1:
                    return "DELETE_FILES";
                case FR2:
                    return "PRINT_CARD";
                case FR7:
                    return "OPEN_PATH";
                case FR8:
                    return "VERIFY_SIGNERS";
                default:
                    if (throwOnError)
                    {
                        throw new ArgumentException("невідомий ІД команди: " + operationId);
                    }
                    return null;
            }
        }

        public static SubjectTypes GetSubjectType(double operationType)
        {
            // The fractional part is truncated, e.g. 16.9 is looked up as 16.
            return GetSubjectType((long)operationType);
        }

        public static SubjectTypes GetSubjectType(long operationType)
        {
            // The first field whose value equals the id wins; a field without the attribute does
            // not stop the search, so a later duplicate can still match.
            foreach (FieldInfo field in typeof(Operations).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.GetField))
            {
                // The cast assumes every public static field is long; adding a public static field
                // of another type makes every lookup throw InvalidCastException.
                if ((long)field.GetValue(typeof(Operations)) == operationType)
                {
                    object[] atts = field.GetCustomAttributes(typeof(OperationDescriptionAttribute), false);
                    foreach (OperationDescriptionAttribute att in atts)
                    {
                        return att.SubjType;
                    }
                }
            }
            return SubjectTypes.None;
        }

        public static ReportType GetReportType(double operationId)
        {
            return GetReportType((long)operationId, true);
        }

        public static ReportType GetReportType(long operationId, bool throwOnError)
        {
            // Every id gives Excerpt; the id and throwOnError are not checked.
            return ReportType.Excerpt;

        }


        /// <summary>
        /// Same search as GetSubjectType; null means no such id or no attribute.
        /// </summary>
        private static OperationDescriptionAttribute getAttribute(long operationId)
        {
            foreach (FieldInfo field in typeof(Operations).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.GetField))
            {
                object val = field.GetValue(typeof(Operations));
                if ((long)val == operationId)
                {
                    // Есть ли атрибут у опреации
                    object[] atts = field.GetCustomAttributes(typeof(OperationDescriptionAttribute), false);
                    foreach (OperationDescriptionAttribute att in atts)
                    {
                        return att;
                    }
                }
            }
            return null;
        }

        public static bool IsRegistering(long operationId)
        {
            OperationDescriptionAttribute att = getAttribute(operationId);
            if (att == null)
            {
                return false;
            }
            return att.IsRegistering;
        }

        public static SubjectTypes SbjType(long operationId)
        {
            OperationDescriptionAttribute att = getAttribute(operationId);
            if (att == null)
            {
                return SubjectTypes.None;
            }
            return att.SubjType;
        }

        public static bool IsChange(long operationId)
        {
            OperationDescriptionAttribute att = getAttribute(operationId);
            if (att == null)
            {
                return false;
            }
            return att.IsChange;
        }

        /// <summary>
        /// Returns the shared array itself, so callers that write into it change it for everyone.
        /// </summary>
        private static readonly long[] slicedOps = new long[] { FR2P01, FR2P02, FR2L06, FR2L08 };

        public static long[] getSlicedOpTypes()
        {
            return slicedOps;
        }
    }
}
