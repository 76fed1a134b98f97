/*
 * Acts as the client's static gateway between UI code and storage. It lists, reads and writes card
 * archives, which are zip files with an .xml data entry and an optional .isf signature entry, and
 * checks signatures through GostSecurity. It also loads reference dictionaries, ATU hierarchies
 * and financial report templates from the local ClientCache and keeps them in
 * InMemoryDictionaryCache. LogOn must run first, because it creates the cache that every
 * dictionary loader reads; LogOff drops the in-memory dictionaries and the server clock offset.
 * Stored procedure calls pass a Hashtable of "P.P_..." entries that also carries output values
 * back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using OblaNo;
using GostSecurityLibrary;
using Mileren.Edr.Client.Cache;
using Mileren.Edr.Client.DBUtils;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using ZipLibrary;
using System.Reflection;

namespace Mileren.Edr.Client.DataObjects
{
    /// <summary>
    /// All members are static, so every caller shares the same cache reference, flags, cached
    /// constraint table and server time offset. No member here takes a lock; only the constraints
    /// field is marked volatile.
    /// </summary>
    public static class DataAdapter
    {
        public const string DOMAIN = "DOMAIN";

        /// <summary>
        /// Holds the column name used as the sort key for domain dictionaries and document types.
        /// The constant's value differs from its name, so search for RV_ORDER rather than the
        /// literal when tracing sorting.
        /// </summary>
        public const string RV_ORDER = "SORT_ORDER";

        /// <summary>
        /// Parameter key that LoadFiles reads for the folder to scan; its value goes through
        /// Globals.GetLocationFromParam before it is used.
        /// </summary>
        public const string WorkFolder = "FOLDER";

        /// <summary>
        /// Parameter keys for SaveToFile and LoadFromFile: FILE_NAME is the target path and
        /// DATACLASS is the object or collection.
        /// </summary>
        private const string FILE_NAME = "FILE_NAME";

        private const string DATACLASS = "DATACLASS";

        /// <summary>
        /// Needed only when LoadFromFile loads into a collection; it names the Type the bridge
        /// creates for each row.
        /// </summary>
        private const string ELEMENT_TYPE = "ELEMENT_TYPE";

        /// <summary>
        /// Subfolder under the registry-based location that saveDataSet writes into. loadDataSet
        /// does not add it, so readers must pass the full path inside this folder.
        /// </summary>
        private const string DEFERRED_FOLDER = "Deferred";

        public const string DICT_KIND = "DICT_KIND";

        public enum DictKind
        {
            DomainEntity,

            ATU,
        }

        /// <summary>
        /// Both are keys in the ParamCollection given to LoadATUCollection; ATU_LEVEL is also the
        /// field LoadATU reads from each converted unit to pick its Level property.
        /// </summary>
        public const string ATU_LEVEL = "ATU_LEVEL", ATU_PARENT = "ATU_PARENT";

        public const string LOGIN = "LOGIN";

        /// <summary>
        /// Created lazily by SignLibrary on first access. It stays null after a failed
        /// construction, so the next access tries again.
        /// </summary>
        private static GostSecurity library;

        public static bool Repeat = true;

        public static bool ShowForm = true;

        /// <summary>
        /// Reset to false on every SignLibrary access and set to true only when constructing the
        /// library throws, so it reflects the latest access alone.
        /// </summary>
        public static bool InitError = false;

        public static bool AllCertificates = false;

        /// <summary>
        /// Set by both VerifyFile overloads when the signing library throws a COMException.
        /// </summary>
        public static bool CertificateError = false;

        private static IDataClassCollection defaultAddress;

        /// <summary>
        /// Captured once, when the type is initialized; every procedure call and event hookup in
        /// this class goes through this instance.
        /// </summary>
        private static readonly DataBaseUtils dbUtilsInstance = DataBaseUtils.Instance;

        /// <summary>
        /// These are the flag fields that AdjustChangeType moves between 0 and null. A flag missing
        /// from this list is left untouched in both directions.
        /// </summary>
        private static readonly string[] changeAttributes = new string[]
            {
                "is_change_name",
                "is_change_citizenship",
                "is_change_address",
                "is_change_additional",
                "is_change_activity_kind",
                "is_change_superior_management",
                "is_change_own_type",
                "is_change_authorized_capital",
                "is_change_executive_power",
                "is_change_object_of_company",
                "is_change_another"
            };

        /// <summary>
        /// Requires LogOn to have run, because cache is assigned only there; before that this call
        /// fails on a null reference.
        /// </summary>
        public static string GetOlfCodeById(string id)
        {
            return cache.GetOlfCodeById(id);
        }

        /// <summary>
        /// Copies four attributes and the element's whole outer XML into the
        /// SAVE_USER_EXCEPTION_SPIT parameters. XPathNavigator.GetAttribute returns an empty string
        /// for a missing attribute, and Convert.ToDateTime throws FormatException on an empty
        /// string. An element without local_date therefore fails before the procedure runs. The
        /// date text is parsed with the current culture.
        /// </summary>
        public static void SaveUserExceptionToDB(IXPathNavigable elt)
        {
            if (elt == null)
            {
                throw new ParamIsNullException("elt");
            }
            Hashtable param = new Hashtable();
            XPathNavigator nav = elt.CreateNavigator();
            param.Add("P.P_ERR_HASH", nav.GetAttribute("Hash", string.Empty));
            param.Add("P.P_ERR_TEXT", nav.OuterXml.ToString());
            param.Add("P.P_USER", nav.GetAttribute("User", string.Empty));
            param.Add("P.P_LOCAL_DATE", Convert.ToDateTime(nav.GetAttribute("local_date", string.Empty)));
            param.Add("P.P_APP_VERSION", nav.GetAttribute("app_version", string.Empty));
            dbUtilsInstance.ExecuteProcedure("SAVE_USER_EXCEPTION_SPIT", param, "srvcf");
        }

        public static IDataClassCollection DefaultAddress
        {
            get { return defaultAddress; }
        }

        #region Файлы

        /// <summary>
        /// Runs once, before the first use of any member. It sets the shared dictionary cache
        /// limits to a maximum size of 6024 and an expiry of four hours. InMemoryDictionaryCache is
        /// a singleton, so these settings also apply to every other user of Instance.
        /// </summary>
        static DataAdapter()
        {
            InMemoryDictionaryCache.Instance.MaxSize = 6024;
            InMemoryDictionaryCache.Instance.ExpirationTime = new TimeSpan(4, 0, 0);
        }

        /// <summary>
        /// Lists every zip archive in the configured folder and its direct subfolders as FileObject
        /// items. It throws when the FOLDER parameter is absent. When the resolved location is
        /// empty, the result is an empty collection and no directory is touched.
        /// </summary>
        public static IDataClassCollection LoadFiles(ParamCollection parameters)
        {
            if (parameters == null)
            {
                throw new ParamIsNullException("parameters");
            }
            if (!(parameters.Exists(WorkFolder)))
                throw new MissingParamException(WorkFolder);
            string folder = Globals.GetLocationFromParam(parameters[WorkFolder].Value.ToString());

            if (String.IsNullOrEmpty(WorkFolder))
            {
                throw new ParamIsNullException(WorkFolder);
            }
            IDataClassCollection result = new DataClassCollection();
            if (!String.IsNullOrEmpty(folder))
                ProcessDirectory(folder, result);
            return result;
        }

        /// <summary>
        /// Searches only one level of subfolders. For root\a.zip, root\x\b.zip and root\x\y\c.zip
        /// the collection gets a.zip, then b.zip, and never c.zip. Files in the folder itself come
        /// before those in subfolders. A missing folder is created first, so the result is then
        /// empty rather than an exception.
        /// </summary>
        public static void ProcessDirectory(string path, IDataClassCollection coll)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string[] directories = Directory.GetDirectories(path);
            // Directory.GetFiles with a three-letter extension pattern also matches longer
            // extensions that start with it, such as .zipx, so those files are processed too.
            string[] files = Directory.GetFiles(path, "*.zip");
            foreach (string file1 in files)
            {
                ProcessFile(file1, coll);
            }
            foreach (string subDir in directories)
            {
                files = Directory.GetFiles(subDir, "*.zip");
                foreach (string file2 in files)
                {
                    ProcessFile(file2, coll);
                }
            }
        }

        /// <summary>
        /// Builds a FileObject from the file's metadata. For a file whose first bytes pass
        /// CheckFileHeader, it also sets Status from the signature entry; files that fail the
        /// header check keep Status unset.
        /// </summary>
        private static void ProcessFile(string path, ICollection<IDataClass> coll)
        {
            FileInfo system = new FileInfo(path);
            FileObject item = new FileObject();
            item.Name = system.Name;
            item.Type = system.Extension;
            item.Create_date = system.CreationTime;
            item.Write_date = new DateTime?(system.LastWriteTime);
            item.Directory_name = system.DirectoryName;
            item.Full_name = system.FullName;
            using (FileStream fileStream = system.OpenRead())
            {
                // The whole file is read into memory because CheckFileHeader and SplitData work on
                // a byte array. Parsing the length as an int throws OverflowException for files of
                // more than int.MaxValue bytes.
                byte[] numArray = new byte[fileStream.Length];
                fileStream.Read(numArray, 0, int.Parse(fileStream.Length.ToString()));
                fileStream.Flush();
                if (DataAdapter.CheckFileHeader(numArray))
                {
                    Hashtable hashtable = DataAdapter.SplitData(numArray, DataAdapter.SplitDataType.Signs);
                    if (hashtable["Signs"] != null)
                    {
                        // GetSignNumbers returns -1 when the signature entry has fewer than two
                        // bytes, and that shows as "-". Any count of zero or more, even 0,
                        // produces the signed status text with the number in brackets.
                        int signNumbers = GetSignNumbers((byte[])hashtable["Signs"]);
                        if (signNumbers > -1)
                            item.Status = string.Format("Підписаний ({0})", signNumbers);
                        else
                            item.Status = "-";
                    }
                    else
                        item.Status = "-";
                }
            }
            // Refresh reloads the metadata after the stream is closed. Setting Normal then clears
            // read-only, hidden and similar flags on the file on disk, not only on the FileObject.
            system.Refresh();
            system.Attributes = FileAttributes.Normal;
            coll.Add(item);
        }

        /// <summary>
        /// Подключение к бибилиотеке бработки электр подписей
        /// </summary>
        public static GostSecurity SignLibrary
        {
            // Resets InitError on every access, even when the library already exists, so a later
            // successful access reports false again after an earlier failure. On
            // GostSecurityException the error is shown to the user and null is returned; the next
            // access tries construction again.
            get
            {
                InitError = false;
                if (library == null)
                {
                    try
                    {
                        library = new GostSecurity();
                    }
                    catch (GostSecurityException ex)
                    {
                        InitError = true;
                        StringBuilder strB = new StringBuilder();
                        strB.AppendLine("Виникла помилка при ініціалізації бібліотеки \'OblaNo\'");
                        strB.AppendLine(GetLibErrorDesc(ex.ErrorCode));
                        MessageExceptionBase.ShowException(ex, strB.ToString());
                    }
                }
                return library;
            }
        }

        /// <summary>
        /// Проведения проверки подписанного файла
        /// </summary>
        /// <param name="signFileName">
        /// Путь к проверяемому файлу
        /// </param>
        /// <returns>
        /// true - файл успешно проверен библиотекой 'ZenraTia'
        /// </returns>
        public static bool VerifyFile(string signFileName)
        {
            // Verifies a detached signature. signFileName must end in .isf, and the signed data is
            // read from the file with the same name and an .xml extension. Returns true only if
            // every library call completes without throwing; the subject, certificate and time
            // stamp the library returns are not examined. Each failure is shown to the user in a
            // message box and returned as false rather than as an exception.
            if (!File.Exists(signFileName))
            {
                return false;
            }
            // CertificateError is static and is never cleared in this class. After one COM
            // verification failure, every later call to this method returns false without trying.
            if (CertificateError)
            {
                return false;
            }
            FileInfo fileInfo = null;
            BinaryReader signReader = null;
            BinaryReader dataReader = null;
            IVerifyIterator iterator = null;
            ICertificate cert = null;
            ITimeStamp time = null;
            byte[] sign = null;
            byte[] buff = null;
            byte[] subject = null;
            try
            {
                fileInfo = new FileInfo(signFileName);
                // The extension comparison is ordinal and case-sensitive, so a file ending in .ISF
                // returns false.
                if (fileInfo.Extension != ".isf")
                {
                    return false;
                }
                // Получить проверяемые данные
                string dataFileName = Path.ChangeExtension(signFileName, ".xml");
                try
                {
                    signReader = new BinaryReader(File.Open(signFileName, FileMode.Open));
                }
                catch (Exception e)
                {
                    MessageExceptionBase.ShowException(e, "Виникла помилка при відкритті файлу з підписом");
                    return false;
                }
                // Считать все данные
                try
                {
                    sign = signReader.ReadBytes((int)fileInfo.Length);
                }
                catch (Exception e)
                {
                    MessageExceptionBase.ShowException(e, "Виникла помилка при зчитуванні файлу з підписом");
                    return false;
                }
                finally
                {
                    // Closing the reader and nulling the variable here keeps the outer finally
                    // from closing it a second time.
                    signReader.Close();
                    signReader = null;
                }
                // Вычитать информацию из файла данных
                fileInfo = new FileInfo(dataFileName);

                // Проверка передаваемых данных
                try
                {
                    dataReader = new BinaryReader(File.Open(Path.ChangeExtension(signFileName, ".xml"), FileMode.Open));
                }
                catch (Exception e)
                {
                    MessageExceptionBase.ShowException(e, "Виникла помилка при відкритті файлу");
                    return false;
                }
                // Data files under 1 MiB (1,048,576 bytes) are verified in one VerifyData call.
                // Larger files are streamed through the verify iterator, so the whole data file is
                // never held in memory at once.
                if (fileInfo.Length < 1024 * 1024)
                {
                    try
                    {
                        buff = dataReader.ReadBytes((int)fileInfo.Length);
                        dataReader.Close();
                        dataReader = null;
                    }
                    catch (Exception e)
                    {
                        MessageExceptionBase.ShowException(e, "Виникла помилка при зчитуванні файлу");
                        return false;
                    }

                    try
                    {
                        // A COMException is the only failure this branch checks for; on success
                        // the out values are discarded.
                        SignLibrary.Instance.VerifyData(buff, sign, false, out subject, out cert, out time);
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        CertificateError = true;
                        StringBuilder strB1 = new StringBuilder();
                        strB1.AppendLine("Виникла помилка при перевірці підпису");
                        strB1.AppendLine(GetLibErrorDesc(ex));
                        MessageExceptionBase.ShowException(ex, strB1.ToString());
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        // Begin takes the whole signature, Continue receives the data in chunks,
                        // and End finishes the check. For a 2.5 MiB data file, Continue gets 1
                        // MiB, 1 MiB and 0.5 MiB; the next ReadBytes returns an empty array and
                        // the loop ends.
                        iterator = SignLibrary.Instance.NewVerifyIterator();
                        iterator.Begin(sign);
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        CertificateError = true;
                        StringBuilder strB1 = new StringBuilder();
                        strB1.AppendLine("Виникла помилка при перевірці підпису");
                        strB1.AppendLine(GetLibErrorDesc(ex));
                        MessageExceptionBase.ShowException(ex, strB1.ToString());
                        return false;
                    }
                    while (true)
                    {
                        try
                        {
                            buff = dataReader.ReadBytes(1024 * 1024);
                        }
                        catch (Exception e)
                        {
                            MessageExceptionBase.ShowException(e, "Виникла помилка при зчитуванні файлу");
                            return false;
                        }
                        if (buff.Length == 0)
                        {
                            break;
                        }
                        try
                        {
                            iterator.Continue(buff);
                        }
                        catch (System.Runtime.InteropServices.COMException ex)
                        {
                            CertificateError = true;
                            StringBuilder strB1 = new StringBuilder();
                            strB1.AppendLine("Виникла помилка при перевірці підпису");
                            strB1.AppendLine(GetLibErrorDesc(ex));
                            MessageExceptionBase.ShowException(ex, strB1.ToString());
                            return false;
                        }
                    }
                    dataReader.Close();
                    dataReader = null;
                    try
                    {
                        // End returns the signer certificate and time stamp, which are discarded
                        // here, as in the one-call branch.
                        iterator.End(false, out cert, out time);
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        CertificateError = true;
                        StringBuilder strB1 = new StringBuilder();
                        strB1.AppendLine("Виникла помилка при перевірці підпису");
                        strB1.AppendLine(GetLibErrorDesc(ex));
                        MessageExceptionBase.ShowException(ex, strB1.ToString());
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                MessageExceptionBase.ShowException(e, "Виникла помилка при зчитуванні файлу");
                return false;
            }
            finally
            {
                // Only readers still open after an early return reach this point; the normal paths
                // have already closed and nulled both of them.
                if (signReader != null)
                {
                    signReader.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }

            return true;
        }

        public delegate void CallBackVerifyFileEventHandler();

        /// <summary>
        /// Verifies in-memory data against a signature without a callback and returns the same
        /// result as the three-argument overload.
        /// </summary>
        public static object VerifyFile(byte[] data, byte[] sign)
        {
            return VerifyFile(data, sign, null);
        }

        /// <summary>
        /// Returns a CertificateInfo built from the signer certificate and the time stamp, or null
        /// when the library throws a COMException. The declared return type is object, so callers
        /// must cast the result and check for null. The stamp time is written with dots between
        /// day, month and year and a 24-hour clock.
        /// </summary>
        public static object VerifyFile(byte[] data, byte[] sign, CallBackVerifyFileEventHandler callBack)
        {
            ICertificate cert;
            ITimeStamp time;
            byte[] subject;

            CertificateInfo result = new CertificateInfo();

            try
            {
                SignLibrary.Instance.VerifyData(data, sign, false, out subject, out cert, out time);
                // Fields are filled directly as out arguments, so their position in this call
                // decides which certificate attribute lands in which CertificateInfo field.
                cert.GetSubjectInfo(out result.CommonName, out result.Country, out result.State, out result.Locality,
                                    out result.OrgName, out result.OrgUnitName, out result.Title, out result.SurName,
                                    out result.GivenName, out result.Address, out result.Email, out result.DnsName,
                                    out result.Phone, out result.SpecialCode, out result.DrfoCode);
                result.Serial = cert.GetSerial();
                result.Issuer = cert.GetIssuer();
                result.TimeStamp = time.GetStampTime().ToString("dd.MM.yyyy HH:mm:ss");
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // On a library failure the caller receives null instead of a CertificateInfo, and
                // the static CertificateError flag is set for the path-based overload too.
                CertificateError = true;                

                return null;
            }

            return result;
        }

        /// <summary>
        /// Возврашет количество подписей в файле
        /// </summary>
        /// <param name="fileName">
        /// Просверяемый файл
        /// </param>
        /// <returns>
        /// Количество подписей
        /// </returns>
        public static int GetSignNumbers(string fileName)
        {
            // Reads the archive and returns the signature count from its .isf entry. It returns -1
            // when the file is missing, fails the zip header check or has no signature entry.
            if (!File.Exists(fileName))
            {
                return -1;
            }
            FileInfo fileInfo = new FileInfo(fileName);
            byte[] binArr;
            using (FileStream fileStream = fileInfo.OpenRead())
            {
                binArr = new byte[fileStream.Length];
                fileStream.Read(binArr, 0, int.Parse(fileStream.Length.ToString()));
                fileStream.Flush();
                if (CheckFileHeader(binArr))
                {
                    Hashtable signs = SplitData(binArr, SplitDataType.Signs);
                    if (signs["Signs"] != null)
                    {
                        return GetSignNumbers((byte[])signs["Signs"]);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Возврашет количество подписей в файле
        /// </summary>
        /// <param name="signs">
        /// Бинарное содержание файла
        /// </param>
        /// <returns>
        /// Количество подписей
        /// </returns>
        public static int GetSignNumbers(byte[] signs)
        {
            // The count is the first two bytes of the signature entry read as a 16-bit integer in
            // the machine's byte order. On a little-endian machine, 03 00 gives 3 and FF FF gives
            // -1. Null or fewer than two bytes also give -1, so callers cannot tell a missing
            // count from a stored -1.
            if (signs == null || signs.Length < 2)
            {
                return -1;
            }
            byte[] temp = new byte[2];
            temp[0] = signs[0];
            temp[1] = signs[1];
            return BitConverter.ToInt16(temp, 0);
        }

        /// <summary>
        /// Код ошибки бибилиотеки в строковый формат
        /// </summary>
        /// <param name="errorCode">
        /// Код ошибки библиотеки работы с электронной цифровой подписью
        /// </param>
        /// <returns>
        /// Возвращает информацию об еррорах библиотеки 'ZenraTia' в строковом формате. Более подробная информация в 
        /// "Библиотеки електронного підпису АРТ-ЭПЦП"
        /// </returns> 
        public static string GetLibErrorDesc(int errorCode)
        {
            // Any code without a case below keeps this generic text, so an unknown error still
            // produces a readable line. Callers append the result after their own first line of
            // the message.
            string description = "Bиникла помилка при роботі з бібліотекою ZenraTia";

            switch (errorCode)
            {
                case -2147221503:
                    description = "Бібліотеку не ініціалізовано";
                    break;
                case -2147221502:
                    description = "Невірний параметр";
                    break;
                case -2147221499:
                    description = "Виникла помилка при передачі запиту на сервер ЦСК за протоколом HTTP";
                    break;
                case -2147221498:
                    description = "Виникла помилка при виділенні пам\'яті";
                    break;
                case -2147221497:
                    description = "Перелічення закінчено";
                    break;
                case -2147221496:
                    description = "Автентифікація на proxy-сервері не можлива";
                    break;
                case -2147221494:
                    description = "Виникла помилка при завантаженні файлу з HTTP-сервера";
                    break;
                case -2147221492:
                    description = "Операція відмінена оператором";
                    break;
                case -2147221491:
                    description = "Доступ до сервера ЦСК не можливий (увімкнено offline-режим)";
                    break;
                case -2147221487:
                    description = "Виникла помилка при роботі з носіями ключової інформації";
                    break;
                case -2147221486:
                    description = "Виникла помилка при доступі до носія ключової інформації";
                    break;
                case -2147221485:
                    description = "Виникла помилка при зчитуванні особистого ключа з носія ключової інформації";
                    break;
                case -2147221484:
                    description = "Виникла помилка при записі особистого ключа на носій ключової інформації";
                    break;
                case -2147221483:
                    description = "Носій ключової інформації не підтримує знищення даних";
                    break;
                case -2147221482:
                    description = "Виникла помилка при видаленні особистого ключа з носія ключової інформації";
                    break;
                case -2147221481:
                    description = "Виникла помилка при очищенні носія ключової інформації";
                    break;
                case -2147221480:
                    description = "Виникла помилка при відкритті особистого ключа (невірний пароль чи ключ пошкоджений)";
                    break;
                case -2147221471:
                    description = "Виникла помилка при розборі даних (пошкоджені дані чи невірний формат)";
                    break;
                case -2147221470:
                    description = "Виникла помилка при виконанні криптоперетворень";
                    break;
                case -2147221469:
                    description = "Невірний підпис";
                    break;
                case -2147221468:
                    description = "Виникла помилка при автентифікації (дані автентифікації пошкоджені)";
                    break;
                case -2147221467:
                    description = "Власник особистого ключа відсутній у списку отримувачів зашифрованих даних";
                    break;
                case -2147221455:
                    description = "Виникла помилка при роботі з файловим сховищем сертифікатів та СВС";
                    break;
                case -2147221454:
                    description = "Сертифікат пошкоджений";
                    break;
                case -2147221453:
                    description = "Сертифікат відсутній у сховищі сертифікатів";
                    break;
                case -2147221452:
                    description = "Сертифікат не чинний за строком дії";
                    break;
                case -2147221451:
                    description = "Сертифікат не чинний (при перевірці за допомогою СВС)";
                    break;
                case -2147221450:
                    description = "СВС пошкоджений";
                    break;
                case -2147221449:
                    description = "Не знайдено діючих СВС (можливо виникла помилка при їх завантаженні з сервера ЦСК або завантаження не можливе)";
                    break;
                case -2147221439:
                    description = "Виникла помилка при отриманні позначки часу";
                    break;
                case -2147221437:
                    description = "Сертифікат TSP-сервера не знайдено";
                    break;
                case -2147221420:
                    description = "Сертифікат OCSP-сервера не знайдено";
                    break;
                case -2147221423:
                    description = "Виникла помилка при спробі отримати статус сертифікату за протоколом OCSP";
                    break;
                case -2147221422:
                    description = "Відповідь від OCSP-сервера пошкоджена";
                    break;
                case -2147221421:
                    description = "Сертифікат не чинний (при перевірці за протоколом OCSP)";
                    break;
                case -2147155969:
                    description = "Bиникла невпізнана помилка при роботі з бібліотекою ZenraTia";
                    break;
            }
            return description;
        }

        public static string GetLibErrorDesc(System.Runtime.InteropServices.COMException except)
        {
            // ErrorCode is the HRESULT carried by the COM exception, which is the value the switch
            // in the integer overload compares against.
            return GetLibErrorDesc(except.ErrorCode);
        }

        #endregion

        #region Dir & File

        /// <summary>
        /// Проверка сущестования документа 
        /// </summary>
        /// <param name="file">
        /// Путь к файлу с досье
        /// </param>
        /// <returns>
        /// true - файл существует
        /// </returns>
        public static bool SavedDataExist(string file)
        {
            return File.Exists(file);
        }

        #endregion

        #region Сохранение

        /// <summary>
        /// Сохрание карточки
        /// </summary>
        /// <param name="collection">
        /// Коллекция параметров 
        /// </param>
        public static void SaveCardToFile(ParamCollection parameters)
        {
            // Writes a card as an XML entry packed into a zip file and deletes the card it
            // replaces. The name is the operation's base name plus, for most operations, the main
            // subject's code and the current time; the target folder depends on the operation
            // type. Without an OPERATION parameter nothing is written and no old card is deleted,
            // although FILE_OBJECT has already been removed from parameters by then.
            IDataClass file;
            string oldCardName = string.Empty;
            if (parameters.Exists("FILE_OBJECT"))
            {
                file = parameters["FILE_OBJECT"].Value as IDataClass;
                if (file != null)
                    oldCardName = (string)file["full_name"];
                // FILE_OBJECT is taken out before serialization so the file descriptor is not
                // written into the card. The caller's parameter collection is changed as well.
                parameters.Remove("FILE_OBJECT");
            }

            XmlBridge bridge = new XmlBridge();
            long optype;
            StringBuilder fileName = new StringBuilder();
            XmlDocument result;
            // Определение типа операции и собственно формирование имени файла
            if (parameters.Exists("OPERATION"))
            {
                // Convert.ToInt64 turns a null op_type into 0, which then follows the ordinary
                // naming path.
                optype = Convert.ToInt64((parameters["OPERATION"].Value as IDataClass)["op_type"]);
                fileName.Append("\\" + Consts.GetFileName(optype, true));
                // FR2L04 and FR2P0 cards get a fixed name, so each save overwrites the previous
                // file, and their OPERATION parameter is dropped from the data. All other
                // operations get unique names such as \<base>_<code>_<time>.zip.
                if (optype != Operations.FR2L04 && optype != Operations.FR2P0)
                {
                    fileName.Append("_");
                    if (parameters.Exists("SUBJECT"))
                    {
                        IDataClass subject = parameters["SUBJECT"].Value as IDataClass;
                        if (subject != null)
                        {
                            IDataClassCollection members = subject["members"] as IDataClassCollection;
                            if (members != null)
                            {
                                IDataClassCollection mainSubjects = members.Find("Sbj_role", (int)SubjectRole.Spd);
                                // Only a single Spd member with a non-empty code adds its code.
                                // With two such members, or none, the name has just the base, an
                                // underscore and the time.
                                if (mainSubjects != null && mainSubjects.Count == 1 &&
                                    mainSubjects[0]["code"] != null && !string.IsNullOrEmpty(mainSubjects[0]["code"].ToString()))
                                {
                                    fileName.Append(mainSubjects[0]["code"]);
                                    fileName.Append("_");
                                }
                            }
                        }
                    }
                    // The time is written as dd.MM.yyyy HH:mm:ss whatever the culture (a culture
                    // with '/' in its dates would make folders of the name); the colons, not
                    // allowed in Windows file names, are replaced with underscores.
                    fileName.Append(DateTime.Now.ToString(Consts.DateTimeFormat).Replace(":", "_"));
                }
                else
                {
                    parameters.Remove("OPERATION");
                }
                fileName.Append(".zip");
            }
            else
            {
                return;
            }

            // The old card and its .xml, .xsd and .isf companions are deleted before the new data
            // is serialized, so an exception in the steps below leaves neither card on disk.
            if (!string.IsNullOrEmpty(oldCardName))
            {
                RemoveOldCard(oldCardName);
            }
            string fullFileName;
            // Ordinary cards go to the WorkFolder user setting; the two fixed-name operations go
            // to the registry-based location. fileName already starts with a backslash, so neither
            // location needs a trailing separator here.
            if ((optype != Operations.FR2L04) && (optype != Operations.FR2P0))
                fullFileName = Globals.GetLocationFromParam(UserSettings.Settings["WorkFolder", "Folder"]) + fileName;
            else
                fullFileName = Globals.GetLocationFromRegistry() + fileName;

            result = (XmlDocument)bridge.TransferData(parameters);
            // The bridge's document must have a /root element, which receives the checksum below.
            XmlNode node = result.SelectSingleNode("/root");

            // The checksum is written only when the bridge has already produced a checkValue
            // attribute. It is the MD5 hex of GetDataString, and VerifyMd5Hash compares such a
            // value case-insensitively with a rebuilt string.
            if (node.Attributes != null && node.Attributes["checkValue"] != null)
            {
                node.Attributes["checkValue"].Value = GetMd5Hash(GetDataString(parameters));
            }

            // The XML is written to the temp folder under the archive's base name, so
            // ...\card_5_x.zip becomes <temp>\card_5_x.xml, and PackSingleFile then stores it in
            // the archive at fullFileName.
            string temp = Path.GetTempPath();
            string xmlname = temp + System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(fullFileName), ".xml");
            using (System.Xml.XmlWriter writer = XmlWriter.Create(xmlname))
            {
                result.WriteTo(writer);
                writer.Flush();
            }

            ZipUtils.PackSingleFile(xmlname, fullFileName);
            // Recording the operation in OperationsList happens only after the archive is written,
            // so a save that throws earlier leaves the list unchanged.
            if ((optype == Operations.FR2L04) || (optype == Operations.FR2P0))
                Operations.OperationsList[optype] = optype;
        }

        /// <summary>
        /// Builds the text that SaveCardToFile hashes into checkValue: a prefix from the
        /// application version, followed by the flattened scalar values of every IDataClass
        /// parameter and non-empty collection parameter. The order follows the parameter collection
        /// and the view-property Hashtable enumeration, so anything that recomputes the hash must
        /// build the string with this same code.
        /// </summary>
        private static string GetDataString(ParamCollection parameters)
        {
            string s = Globals.AppVersion4 + "1.3";
            foreach (Param param in parameters)
            {
                if (param.Value is IDataClass)
                {
                    IDataClass dc = param.Value as IDataClass;
                    if (dc == null) continue;
                    ProcessMembers(dc, ref s);
                }

                if (param.Value is IDataClassCollection)
                {
                    IDataClassCollection coll = param.Value as IDataClassCollection;
                    if (coll == null || coll.Count == 0)
                        continue;
                    ProcessMembers(coll, ref s);
                }
            }
            return s;
        }

        /// <summary>
        /// Appends the scalar values in data to compositString, depth-first. A collection recurses
        /// into each element. A single object walks its DEFAULT view properties, skips
        /// finActivity_kinds, recurses into nested objects and non-empty collections, and appends
        /// the rest by string concatenation, so numbers and dates use their current-culture
        /// ToString. For properties holding "AB", 12 and null, the string grows by "AB12" in
        /// Hashtable key order, and the null adds nothing.
        /// </summary>
        private static void ProcessMembers(object data, ref string compositString)
        {
            IDataClass dataClass = null;
            IDataClassCollection dataClassCollection = null;
            Type dcType = null;
            if (data is IDataClass)
            {
                dataClass = (IDataClass)data;
                dcType = dataClass.GetType();
            }
            if (data is IDataClassCollection)
            {
                dataClassCollection = (IDataClassCollection)data;
                if (dataClassCollection.Count == 0)
                    return;
                dcType = dataClassCollection[0].GetType();
            }

            Hashtable props = DCUtils.GetViewProperties(dcType, "DEFAULT");
            if (dataClassCollection != null)
            {
                for (int i = 0; i < dataClassCollection.Count; i++)
                {
                    ProcessMembers(dataClassCollection[i], ref compositString);
                }
            }

            if (dataClass == null)
                return;
            object tempValue;
            IDataClass di;
            IDataClassCollection dlist;
            foreach (string key in props.Keys)
            {
                if (((DataViewAttribute)props[key]).FieldName == "finActivity_kinds")
                    continue;
                tempValue = dataClass["DEFAULT", ((DataViewAttribute)props[key]).FieldName];
                di = tempValue as IDataClass;
                if (di != null)
                {
                    ProcessMembers(di, ref compositString);
                    continue;
                }
                dlist = tempValue as IDataClassCollection;
                if (dlist != null)
                {
                    if (dlist.Count > 0)
                    {
                        ProcessMembers(dlist, ref compositString);
                    }
                    continue;
                }
                if (tempValue == null)
                    continue;
                compositString += tempValue;
            }
        }

        /// <summary>
        /// Deletes the archive and its .xml, .xsd and .isf siblings. Each file is deleted only if
        /// it exists, so a card without companions raises no error.
        /// </summary>
        private static void RemoveOldCard(string fileName)
        {
            string tempFileName = Path.ChangeExtension(fileName, ".xml");
            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }
            tempFileName = Path.ChangeExtension(fileName, ".xsd");
            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }
            tempFileName = Path.ChangeExtension(fileName, ".isf");
            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Decodes the bytes with StreamReader's defaults: UTF-8, unless a byte-order mark names
        /// another Unicode encoding.
        /// </summary>
        public static string GetString(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                using (TextReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        #endregion

        #region Загрузка

        /// <summary>
        /// Загрузка карточки               
        /// </summary>
        /// <param name="filename">
        /// Путь к карточки
        /// </param>
        /// <param name="paramCollection">
        /// Коллекция для загрузки
        /// </param>
        public static void LoadCardFromFile(string filename, ParamCollection paramCollection)
        {
            // Fills paramCollection from the .xml entry of a card archive. A file that fails the
            // zip header check is ignored, and paramCollection stays as it was. A missing file, a
            // missing .xml entry or invalid XML throws BaseSystemException. The not-found message
            // shows the path with a .zip extension, whatever extension was passed in.
            byte[] binArr;
            if (!File.Exists(filename))
            {
                throw new BaseSystemException("Не знайдено файл: \r\n {0}", System.IO.Path.ChangeExtension(filename, ".zip"));
            }
            using (FileStream fileStream = new FileStream(filename, FileMode.Open))
            {
                binArr = new byte[fileStream.Length];
                fileStream.Read(binArr, 0, int.Parse(fileStream.Length.ToString()));
                fileStream.Flush();
            }

            if (CheckFileHeader(binArr))
            {
                // Only the .xml entry is extracted; signatures play no part in loading.
                Hashtable fileData = SplitData(binArr, SplitDataType.Data);
                if (fileData["Data"] != null)
                {
                    XmlDocument dataXml = new XmlDocument();
                    // With no resolver, DTDs and other external references in the card are not
                    // fetched while the XML loads.
                    dataXml.XmlResolver = null;
                    string data = GetString((byte[])fileData["Data"]);

                    try
                    {
                        dataXml.LoadXml(data);
                    }
                    catch
                    {
                        // The parser's own exception is replaced by a fixed message, so the
                        // position of the XML error is not passed on.
                        throw new BaseSystemException("Виникла помилка при розборі даних (пошкоджені дані чи невірний Xml формат)");
                    }

                    XmlBridge bridge = new XmlBridge();
                    bridge.ApplyData(dataXml, paramCollection);
                }
                else
                {
                    throw new BaseSystemException("В файле архиву відсутній файл: \r\n {0}",
                                                    Path.ChangeExtension(Path.GetFileName(filename), ".xml"));
                }
            }
        }

        /// <summary>
        /// Unpacks the archive in memory and keeps only the parts that type asks for: the .isf
        /// entry under "Signs" and the .xml entry under "Data". Returns null when ExtractZipFile
        /// returns null, and otherwise a table that may be empty. Extensions are matched
        /// case-sensitively, and a second entry with the same extension makes Hashtable.Add throw
        /// ArgumentException.
        /// </summary>
        public static Hashtable SplitData(byte[] data, SplitDataType type)
        {
            Hashtable result = null;
            Hashtable pack = ZipUtils.ExtractZipFile(data);
            if (pack != null)
            {
                result = new Hashtable();
                foreach (string key in pack.Keys)
                {
                    switch (Path.GetExtension(key))
                    {
                        case ".isf":
                            if (type == SplitDataType.Signs || type == SplitDataType.All)
                            {
                                byte[] buf = (byte[])pack[key];
                                if (buf != null)
                                {
                                    result.Add("Signs", buf);
                                }
                            }
                            break;
                        case ".xml":
                            if (type == SplitDataType.Data || type == SplitDataType.All)
                            {
                                byte[] buf = (byte[])pack[key];
                                if (buf != null)
                                {
                                    result.Add("Data", buf);
                                }
                            }
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// SplitData compares these values by name, so the numbers themselves have no effect there.
        /// </summary>
        public enum SplitDataType
        {
            All = 1,

            Signs = 2,

            Data = 3,
        }

        /// <summary>
        /// The four bytes every archive must begin with for CheckFileHeader to accept it.
        /// </summary>
        static readonly byte[] zipHeader = new byte[4] { 0x50, 0x4b, 0x03, 0x04 };

        /// <summary>
        /// Requires more than four bytes, so a four-byte array that matches the header is still
        /// rejected; a null array throws.
        /// </summary>
        public static bool CheckFileHeader(byte[] pData)
        {
            if ((pData.Length > 4) &&
                (pData[0] == zipHeader[0]) &&
                (pData[1] == zipHeader[1]) &&
                (pData[2] == zipHeader[2]) &&
                (pData[3] == zipHeader[3]))
                return true;
            return false;
        }
        #endregion

        #region Новые методы работы с файлами

        /// <summary>
        /// Saves an object or a collection as an XML and schema pair in the Deferred folder. Checks
        /// run in this order: parameters, FILE_NAME present and non-empty, DATACLASS present and
        /// non-null, then its type. A value that is neither IDataClass nor IDataClassCollection
        /// throws ParamIsOfWrongTypeException, naming IDataClass as the expected type.
        /// </summary>
        public static void SaveToFile(ParamCollection parameters)
        {
            if (parameters == null)
            {
                throw new ParamIsNullException("parameters");
            }
            if (!parameters.Exists(FILE_NAME))
            {
                throw new MissingParamException(FILE_NAME);
            }
            string fileName = parameters[FILE_NAME].Value.ToString();
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ParamIsNullException(FILE_NAME);
            }
            if (!parameters.Exists(DATACLASS))
            {
                throw new MissingParamException(DATACLASS);
            }
            if (parameters[DATACLASS].Value == null)
            {
                throw new ParamIsNullException(DATACLASS);
            }
            IDataClass dc = parameters[DATACLASS].Value as IDataClass;
            if (dc == null)
            {
                IDataClassCollection coll = parameters[DATACLASS].Value as IDataClassCollection;
                if (coll == null)
                {
                    throw new ParamIsOfWrongTypeException(DATACLASS, typeof(IDataClass), parameters[DATACLASS].Value.GetType());
                }
                saveCollection(fileName, coll);
            }
            else
            {
                saveDc(fileName, dc);
            }
        }

        /// <summary>
        /// Mirrors SaveToFile, except that loadDataSet uses FILE_NAME as given and a collection
        /// target also needs ELEMENT_TYPE, the Type the bridge creates for each row.
        /// </summary>
        public static void LoadFromFile(ParamCollection parameters)
        {
            if (parameters == null)
            {
                throw new ParamIsNullException("parameters");
            }
            if (!parameters.Exists(FILE_NAME))
            {
                throw new MissingParamException(FILE_NAME);
            }

            string fileName = parameters[FILE_NAME].Value.ToString();
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ParamIsNullException(FILE_NAME);
            }

            if (!parameters.Exists(DATACLASS))
            {
                throw new MissingParamException(DATACLASS);
            }
            if (parameters[DATACLASS].Value == null)
            {
                throw new ParamIsNullException(DATACLASS);
            }

            IDataClass dc = parameters[DATACLASS].Value as IDataClass;
            if (dc == null)
            {
                IDataClassCollection coll = parameters[DATACLASS].Value as IDataClassCollection;
                if (coll == null)
                {
                    throw new ParamIsOfWrongTypeException(DATACLASS, typeof(IDataClass), parameters[DATACLASS].Value.GetType());
                }
                if (!parameters.Exists(ELEMENT_TYPE))
                {
                    throw new MissingParamException(ELEMENT_TYPE);
                }
                Type type = parameters[ELEMENT_TYPE].Value as Type;
                if (type == null)
                {
                    throw new ParamIsNullException(ELEMENT_TYPE);
                }

                loadCollection(fileName, coll, type);
            }
            else
            {
                loadDc(fileName, dc);
            }
        }

        /// <summary>
        /// Does nothing for a null target; otherwise the DATASET bridge copies the loaded data into
        /// dc.
        /// </summary>
        public static void loadDc(string fileName, IDataClass dc)
        {
            if (dc == null)
            {
                return;
            }
            DataSet ds = loadDataSet(fileName);
            if (ds == null)
            {
                return;
            }
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATASET");
            bridge.ApplyData(ds, dc);
        }

        /// <summary>
        /// A DataSet without tables leaves coll unchanged.
        /// </summary>
        private static void loadCollection(string fileName, IDataClassCollection coll, Type dcType)
        {
            if (coll == null)
            {
                return;
            }
            DataSet ds = loadDataSet(fileName);
            if (ds == null || ds.Tables.Count == 0)
            {
                return;
            }

            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATASET");
            bridge.ApplyData(ds, coll, dcType);
        }

        /// <summary>
        /// Keeps only the file name without its extension: FILE_NAME C:\in\card.dat is written as
        /// card.xsd and card.xml under &lt;registry location&gt;Deferred. The location and folder
        /// name are joined without a separator, so the registry location must end with one. The
        /// schema is written before the data.
        /// </summary>
        private static void saveDataSet(string fileName, DataSet ds)
        {
            if (ds == null)
            {
                return;
            }
            string folder = Globals.GetLocationFromRegistry() + DEFERRED_FOLDER;
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            fileName = folder + "\\" + Path.GetFileNameWithoutExtension(fileName);
            ds.WriteXmlSchema(System.IO.Path.ChangeExtension(fileName, ".xsd"));
            ds.WriteXml(System.IO.Path.ChangeExtension(fileName, ".xml"));
        }

        /// <summary>
        /// Reads the schema before the data so that the columns keep the schema's types. Every
        /// ".xml" in the path is replaced to find the schema, so D:\a.xml.d\c.xml looks for
        /// D:\a.xsd.d\c.xsd. The path must point at the .xml file itself.
        /// </summary>
        public static DataSet loadDataSet(string fileName)
        {
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(fileName.Replace(".xml", ".xsd"));
            ds.ReadXml(fileName);
            return ds;
        }

        /// <summary>
        /// Converts dc to a DataSet through the DATASET bridge; if the bridge returns null,
        /// saveDataSet writes nothing.
        /// </summary>
        public static void saveDc(string fileName, IDataClass dc)
        {
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATASET");
            DataSet ds = (DataSet)bridge.TransferData(dc);
            saveDataSet(fileName, ds);
        }

        private static void saveCollection(string fileName, IDataClassCollection coll)
        {
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATASET");
            DataSet ds = (DataSet)bridge.TransferData(coll);
            saveDataSet(fileName, ds);
        }

        #endregion

        #region Методы работы с сервером

        public static bool Connected
        {
            get { return DataBaseUtils.Connected; }
        }

        public static object Adapter
        {
            get { return 1; }
        }

        #region SetUp

        /// <summary>
        /// Assigned only by LogOn. Every dictionary, ATU, constraint and OLF lookup in this class
        /// reads through it.
        /// </summary>
        private static ClientCache cache;

        /// <summary>
        /// Default path of the local dictionary database, resolved once when the type is
        /// initialized.
        /// </summary>
        private static string cachePath = Globals.GetLocationFromRegistry() + "Data\\dictionaries.mdb";

        /// <summary>
        /// Changing the path takes effect only before LogOn, which passes it to ClientCache.Init.
        /// </summary>
        public static string CachePath
        {
            get { return cachePath; }
            set { cachePath = value; }
        }

        /// <summary>
        /// Must run before any lookup that reads cache. Each call attaches the event handlers
        /// again, so calling it twice makes every relayed event fire twice. The method only returns
        /// true; failures propagate as exceptions.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public static bool LogOn()
        {
            ClientCache.Init(cachePath);
            cache = ClientCache.Instance;
            attachEvents();
            return true;
        }

        /// <summary>
        /// Синхронизация данных на локальной машине
        /// </summary>
        /// <remarks>
        /// Производит синхронизацию данных в кеше на локальной машине с данными на сервере
        /// </remarks>
        public static void SynchronizeLocalCache()
        {
            // Without a prior LogOn there is no cache, and the call returns quietly.
            if (cache != null)
                cache.Synchronize();
        }

        /// <summary>
        /// Relays the begin, progress and end notifications of both the cache and the database
        /// layer to this class's static events, so one subscriber sees all data activity.
        /// </summary>
        private static void attachEvents()
        {
            EventHandler beginWork = new EventHandler(cache_CacheBeginWork);
            EventHandler doneWork = new EventHandler(cache_CacheDoneWork);
            EventHandler progress = new EventHandler(cache_CacheProgress);

            cache.CacheBeginWork += beginWork;
            cache.CacheDoneWork += doneWork;
            cache.CacheProgress += progress;

            dbUtilsInstance.DataAcces += progress;
            dbUtilsInstance.DataBeginAccess += beginWork;
            dbUtilsInstance.DataEndAccess += doneWork;
        }

        /// <summary>
        /// Relayed events carry a null sender and EventArgs.Empty, so subscribers cannot tell
        /// whether the cache or the database raised them.
        /// </summary>
        static void cache_CacheProgress(object sender, EventArgs e)
        {
            if (DataAcces != null)
            {
                DataAcces(null, EventArgs.Empty);
            }
        }

        static void cache_CacheDoneWork(object sender, EventArgs e)
        {
            if (DataEndAccess != null)
            {
                DataEndAccess(null, EventArgs.Empty);
            }
        }

        static void cache_CacheBeginWork(object sender, EventArgs e)
        {
            if (DataBeginAccess != null)
            {
                DataBeginAccess(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// These events are static, so a subscriber stays attached for the life of the process
        /// unless it removes its handler.
        /// </summary>
        public static event EventHandler DataBeginAccess;

        public static event EventHandler DataEndAccess;

        public static event EventHandler DataAcces;

        /// <summary>
        /// Server time comes from a client-side offset that is refreshed at most every two hours.
        /// lastRefreshTime starts at the minimum value, so the first read queries the server.
        /// </summary>
        static readonly TimeSpan refreshInterval = new TimeSpan(2, 0, 0);
        static TimeSpan clientDateTimeDelta = new TimeSpan(0, 0, 0);
        static DateTime lastRefreshTime = DateTime.MinValue.ToUniversalTime();

        /// <summary>
        /// Returns local client time plus the offset of server UTC over client UTC. If the server
        /// is 90 seconds ahead, the delta is +90 s, and each read within the next two hours adds it
        /// to DateTime.Now without a round trip. Adding the offset to local time keeps the client's
        /// time zone in the result.
        /// </summary>
        public static DateTime ServerDateTime
        {
            get
            {
                if (lastRefreshTime + refreshInterval < DateTime.UtcNow)
                {
                    clientDateTimeDelta = dbUtilsInstance.UTCServerDateTime - DateTime.UtcNow;
                    lastRefreshTime = DateTime.UtcNow;
                }
                return DateTime.Now + clientDateTimeDelta;
            }
        }

        /// <summary>
        /// Resetting lastRefreshTime forces a new offset query after the next logon. Clearing the
        /// dictionary cache drops every cached domain, ATU list, document type list and report
        /// template.
        /// </summary>
        public static void LogOff()
        {
            dbUtilsInstance.LogOff();
            lastRefreshTime = DateTime.MinValue.ToUniversalTime();
            InMemoryDictionaryCache.Instance.Clear();
        }
        #endregion
        #region Dictionaries
        #region Общее

        /// <summary>
        /// Returns a new collection holding the items valid on date; a null rv_start_date or
        /// rv_end_date leaves that side open. Only the item dates are cut to the day. With date at
        /// 10:00 on day D, an item starting on D is kept, but one ending on D is dropped.
        /// </summary>
        private static IDataClassCollection filterCollectionByDate(IDataClassCollection coll, DateTime date)
        {
            IDataClassCollection newColl = DCFactory.CreateDataClassCollection();
            foreach (IDataClass dc in coll)
            {
                if (dc["rv_start_date"] != null)
                {
                    DateTime d = (DateTime)dc["rv_start_date"];
                    if (!(d.Date <= date))
                    {
                        continue;
                    }
                }
                if (dc["rv_end_date"] != null)
                {
                    if (!(((DateTime)dc["rv_end_date"]).Date >= date))
                    {
                        continue;
                    }
                }
                newColl.Add(dc);
            }
            return newColl;
        }

        /// <summary>
        /// Without opDate the cached collection itself is returned, so a change one caller makes to
        /// it is seen by every later caller. With opDate, a new filtered collection is returned.
        /// </summary>
        public static IDataClassCollection LoadDomainDictionary(string domain, DateTime? opDate)
        {
            IDataClassCollection result = LoadDomainDictionaryInt(domain);

            if (opDate != null)
            {
                return filterCollectionByDate(result, (DateTime)opDate);
            }

            return result;
        }

        /// <summary>
        /// Looks in the in-memory cache first. On a miss it builds the domain and stores it under
        /// the domain's name. Most domains come straight from the domain table; CL_STATE, OWN_TYPE
        /// and VIEW_REPORT_TYPE have their own sources.
        /// </summary>
        private static IDataClassCollection LoadDomainDictionaryInt(string domain)
        {
            IDataClassCollection dc = InMemoryDictionaryCache.Instance[domain];
            if (dc != null)
            {
                return dc;
            }
            IDataClassCollection tempPaymentPurposes;
            switch (domain)
            {
                case "CL_STATE":
                    {
                        dc = LoadCountries();
                        dc.Sort("Name", DataClassCollectionSortMode.Ascending);
                        break;
                    }
                case "OWN_TYPE":
                    {
                        dc = loadOwnTypes();
                        break;
                    }
                case "VIEW_REPORT_TYPE":
                    {
                        //check for any report_types < 100
                        tempPaymentPurposes = DCFactory.CreateDataClassCollection();
                        if (dc == null)
                            dc = DCFactory.CreateDataClassCollection();

                        // VIEW_REPORT_TYPE is its own domain plus every REPORT_TYPE entry with an
                        // id below 100, appended at the end: REPORT_TYPE ids 5 and 150 add only 5.
                        // The ids are parsed as double with the current culture.
                        dc = GetDomainEntityFromCache(domain);
                        tempPaymentPurposes = GetDomainEntityFromCache("REPORT_TYPE");
                        foreach (IDataClass dataClass in tempPaymentPurposes)
                        {
                            if (double.Parse(dataClass["id"].ToString()) < 100)
                                dc.Insert(dc.Count, dataClass);
                        }
                        break;
                    }
                default:
                    {
                        dc = GetDomainEntityFromCache(domain);
                        break;
                    }
            }
            // The entry is stored after the switch, so the Name sort done for CL_STATE is kept in
            // the cached copy.
            InMemoryDictionaryCache.Instance[domain] = dc;
            return dc;
        }

        /// <summary>
        /// Получение справочника об-ов права собственности и сохранение в кэш
        /// </summary>
        /// <returns>
        /// Справочник об-ов права собственности
        /// </returns>
        private static IDataClassCollection loadOwnTypes()
        {
            // Own types use the ordinary domain entity class but come from their own cache table,
            // and they are not sorted.
            DataTable ownTypes = cache.GetOwnTypes();
            IDataClassCollection result = DCFactory.CreateDataClassCollection();
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATATABLE");
            bridge.ApplyData(ownTypes, result, DataClassFactory.CreateDomainEntity().GetType());
            return result;
        }

        /// <summary>
        /// Получение значений домена из кэша
        /// </summary>
        /// <param name="domain">
        /// Имя домена
        /// </param>
        /// <returns>
        /// Значения домена
        /// </returns>
        private static IDataClassCollection GetDomainEntityFromCache(string domain)
        {
            if (string.IsNullOrEmpty(domain))
            {
                throw new MissingParamException("Ім'я домену не може бути пустим");
            }
            // DOC_TYPE rows map to the document type class and every other domain to the plain
            // domain entity. Every result is sorted by the SORT_ORDER column.
            DataTable t = cache.GetDomain(domain);
            IDataClassCollection coll = DCFactory.CreateDataClassCollection();
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATATABLE");
            Type t2 = DataClassFactory.CreateDomainEntity().GetType();
            if (string.Compare(domain, "DOC_TYPE", true) == 0)
                t2 = DataClassFactory.CreateDocType().GetType();
            bridge.ApplyData(t, coll, t2);
            coll.Sort(RV_ORDER);
            return coll;
        }

        /// <summary>
        /// A null value yields a new empty domain entity rather than null. Otherwise Id is compared
        /// as a whole number against the truncated value, so 3.7 matches Id 3. The first Id that
        /// does not parse as a long ends the search with null, and so does finding no match.
        /// </summary>
        public static IDataClass GetDictInstance(string domain, double? value)
        {
            if (value == null)
            {
                return DataClassFactory.CreateDomainEntity();
            }
            IDataClassCollection coll = LoadDomainDictionary(domain, null);
            foreach (IDataClass dc in coll)
            {
                string stringValue = dc["Id"].ToString();
                long longValue;
                if (!long.TryParse(stringValue, out longValue))
                {
                    return null;
                }
                if (longValue == (long)value)
                {
                    return dc;
                }
            }
            return null;
        }

        /// <summary>
        /// The name comparison is ordinal and case-sensitive; a null value again yields a new empty
        /// entity.
        /// </summary>
        public static IDataClass GetDictInstance(string domain, string value)
        {
            if (value == null)
            {
                return DataClassFactory.CreateDomainEntity();
            }
            IDataClassCollection coll = LoadDomainDictionary(domain, null);
            foreach (IDataClass dc in coll)
            {
                if ((string)dc["name"] == value)
                {
                    return dc;
                }
            }
            return null;
        }

        /// <summary>
        /// Loaded from the cache on first use and kept for the life of the process; LogOff does not
        /// clear it. CaseSensitive is set to false so that Select filters ignore case.
        /// </summary>
        private static volatile DataTable constraints;

        /// <summary>
        /// Looks up a control's constraint for a subject role and falls back to the
        /// role-independent lookup when no row has that role. Quotes in the tag are doubled for the
        /// filter, so A'B becomes 'A''B'. An empty tag yields null; a constraints table without
        /// columns yields a new default Constraint.
        /// </summary>
        public static Constraint GetConstraint(string constraintTag, int subjectRole)
        {
            if (String.IsNullOrEmpty(constraintTag))
                return null;
            if (constraints == null)
            {
                constraints = cache.GetConstraints();
                if (constraints == null || constraints.Columns.Count == 0)
                    return new Constraint();
                constraints.CaseSensitive = false;
            }
            DataRow[] rows = constraints.Select(String.Format("CONTROL_NAME = '{0}' AND SBJ_ROLE = {1}", constraintTag.ToUpper().Replace("'", "''"), subjectRole));
            if (rows.Length > 0)
                return new Constraint(rows[0]);
            return GetConstraint(constraintTag);
        }

        /// <summary>
        /// Returns the first row for the upper-cased tag whatever its role, or null when no row
        /// matches.
        /// </summary>
        public static Constraint GetConstraint(string constraintTag)
        {
            if (String.IsNullOrEmpty(constraintTag))
                return null;
            if (constraints == null)
            {
                constraints = cache.GetConstraints();
                if (constraints == null || constraints.Columns.Count == 0)
                    return new Constraint();
                constraints.CaseSensitive = false;
            }
            DataRow[] rows = constraints.Select(String.Format("CONTROL_NAME = '{0}'", constraintTag.ToUpper().Replace("'", "''")));
            if (rows.Length > 0)
                return new Constraint(rows[0]);
            return null;
        }

        /// <summary>
        /// Both names are upper-cased and quote-escaped the same way before they go into the
        /// filter.
        /// </summary>
        public static Constraint GetConstraint(string objName, string constraintTag)
        {
            if (String.IsNullOrEmpty(constraintTag) || String.IsNullOrEmpty(objName))
                return null;
            if (constraints == null)
            {
                constraints = cache.GetConstraints();
                constraints.CaseSensitive = false;
            }
            DataRow[] rows = constraints.Select(String.Format("CONTROL_NAME = '{0}' AND OBJ_NAME = '{1}'", constraintTag.ToUpper().Replace("'", "''"), objName.ToUpper().Replace("'", "''")));
            if (rows.Length > 0)
                return new Constraint(rows[0]);
            return null;
        }

        #endregion
        #region Виды деятельности

        /// <summary>
        /// Activity kinds are built once, sorted by Code and cached under ACTIVITY_KIND. With a
        /// date, a filtered copy is returned instead of the cached collection.
        /// </summary>
        public static IDataClassCollection LoadActivityKinds(DateTime? date)
        {
            IDataClassCollection result = InMemoryDictionaryCache.Instance["ACTIVITY_KIND"];
            if (result == null)
            {
                result = DCFactory.CreateDataClassCollection();
                IDataBridge bridge = DataBridgeFactory.CreateBridge("DATATABLE");
                bridge.ApplyData(cache.GetActivityKinds(), result, typeof(ActivityKind));
                result.Sort("Code");
                InMemoryDictionaryCache.Instance["ACTIVITY_KIND"] = result;
            }
            if (date != null)
            {
                return filterCollectionByDate(result, (DateTime)date);
            }
            return result;
        }

        #endregion
        #region Виды финансовой отчетности

        /// <summary>
        /// Report parameters are built once, sorted by Id and cached under FIN_REPORT_PARAM. With a
        /// date, a filtered copy is returned.
        /// </summary>
        public static IDataClassCollection LoadFinReportParams(DateTime? date)
        {
            IDataClassCollection result = InMemoryDictionaryCache.Instance["FIN_REPORT_PARAM"];
            if (result == null)
            {
                result = DCFactory.CreateDataClassCollection();
                IDataBridge bridge = DataBridgeFactory.CreateBridge("DATATABLE");
                bridge.ApplyData(cache.GetFinReportParams(), result, typeof(FinReportsParam));
                result.Sort("Id");
                InMemoryDictionaryCache.Instance["FIN_REPORT_PARAM"] = result;
            }
            if (date != null)
            {
                return filterCollectionByDate(result, (DateTime)date);
            }
            return result;
        }

        /// <summary>
        /// Returns a copy of the cached report template with values from resData merged in. The
        /// template has one FIN_REPORTS per FinReportTypes value. Balance gets the active and
        /// passive subreports, Report gets the result, margin and spend ones, and other report
        /// types get none. Each subreport lists one FIN_REPORTS_DATA per parameter row the cache
        /// returns for it.
        /// </summary>
        public static IDataClassCollection LoadFinSubReports(double? op_id, object resData)
        {
            LoadFinReportParams(null);
            IDataClassCollection result = InMemoryDictionaryCache.Instance["FIN_REPORTS"];
            if (result == null)
            {
                result = DCFactory.CreateDataClassCollection();
                var reportTypes = Enum.GetValues(typeof(FinReportTypes));
                var subReportTypes = Enum.GetValues(typeof(FinSubReportTypes));
                foreach (FinReportTypes reportType in reportTypes)
                {
                    FIN_REPORTS rep = new FIN_REPORTS();
                    rep.Type_Id = (int)reportType;
                    foreach (FinSubReportTypes subRepType in subReportTypes)
                    {
                        FIN_SUBREPORTS sbRep = new FIN_SUBREPORTS();
                        DataTable repParams = cache.GetFinReportParams(((int)subRepType).ToString());
                        foreach (DataRow row in repParams.Rows)
                        {
                            FIN_REPORTS_DATA frd = new FIN_REPORTS_DATA();
                            frd.Frp_Id = Convert.ToDouble((decimal)row["ID"]);
                            // Type_Id is set inside the row loop, so a subreport with no parameter
                            // rows keeps its default Type_Id.
                            sbRep.Type_Id = (int)subRepType;
                            sbRep.FinParams.Add(frd);
                        }
                        switch (subRepType)
                        {
                            case FinSubReportTypes.Active:
                            case FinSubReportTypes.Passive:
                            case FinSubReportTypes.Active_m:
                            case FinSubReportTypes.Passive_m:
                            case FinSubReportTypes.Passive_b:
                            case FinSubReportTypes.Active_b:
                                if (reportType == FinReportTypes.Balance) rep.Fin_SubReports.Add(sbRep);
                                break;
                            case FinSubReportTypes.Result:
                            case FinSubReportTypes.Margin:
                            case FinSubReportTypes.OperationSpend:
                            case FinSubReportTypes.Result_m:
                            case FinSubReportTypes.Result_b:
                                if (reportType == FinReportTypes.Report) rep.Fin_SubReports.Add(sbRep);
                                break;
                        }
                    }
                    result.Add(rep);
                }
                InMemoryDictionaryCache.Instance["FIN_REPORTS"] = result;
            }
            // Merging works on a clone, so the object handed back is not the cached template
            // itself.
            IDataClassCollection finRepCloned = (IDataClassCollection)((ICloneable)result).Clone();
            FIN_REPORTS temp;
            foreach (IDataClass dc in finRepCloned)
            {
                temp = dc as FIN_REPORTS;
                if (resData != null)
                {
                    IDataClassCollection _res = resData as IDataClassCollection;
                    if (_res != null)
                    {
                        // Header values come from the first resData report with the same Type_Id;
                        // a report type absent from resData keeps the template's empty values.
                        IDataClassCollection tp = _res.Find("Type_Id", temp.Type_Id);
                        if (tp.Count > 0)
                        {
                            FIN_REPORTS res = tp[0] as FIN_REPORTS;
                            temp.FinDate = res.FinDate;
                            temp.Sub_Type_Id = res.Sub_Type_Id;
                            temp.Is_empty = res.Is_empty;
                            temp.Ak_Ak_Id = res.Ak_Ak_Id;
                            // Values are matched by FRP_ID across every pair of loaded and
                            // template subreports, not per subreport type. A parameter id present
                            // in two template subreports therefore receives the value in both.
                            foreach (FIN_SUBREPORTS sbRep in res.Fin_SubReports)
                            {
                                foreach (FIN_SUBREPORTS _sbRep in temp.Fin_SubReports)
                                {
                                    foreach (FIN_REPORTS_DATA frd in sbRep.FinParams)
                                    {
                                        IDataClassCollection _frd = _sbRep.FinParams.Find("FRP_ID", frd.Frp_Id);
                                        if (_frd.Count > 0)
                                        {
                                            FIN_REPORTS_DATA _temp = ((FIN_REPORTS_DATA)_frd[0]);
                                            if (_temp != null)
                                            {
                                                _temp.Value1 = frd.Value1;
                                                _temp.Value2 = frd.Value2;
                                                _temp.Format1 = frd.Format1;
                                                _temp.Format2 = frd.Format2;
                                                _temp.Notes = frd.Notes;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return finRepCloned;
        }

        /// <summary>
        /// Runs LOAD_FIN_REPORTS. Its P_FIN_REPORTS output, returned in the same Hashtable, is
        /// turned into FIN_REPORTS objects and merged onto a fresh template, so finReports holds
        /// every report type even when the server returned fewer.
        /// </summary>
        public static void LoadFinReports(double? op_id, out IDataClassCollection finReports)
        {
            if (op_id == null)
                throw new MissingParamException("параметр op_id не може бути пустим");
            Hashtable param = new Hashtable();
            param.Add("P.P_OP_ID", op_id);
            dbUtilsInstance.ExecuteProcedure("LOAD_FIN_REPORTS", param, "srvcf");
            IDataBridge bridge = DataBridgeFactory.CreateBridge("HASHTABLE");
            bridge.Params.Add("PARAM_NAME", "P_FIN_REPORTS");
            finReports = DCFactory.CreateDataClassCollection();
            bridge.ApplyData(param, finReports, typeof(FIN_REPORTS));
            finReports = LoadFinSubReports(op_id, finReports);

        }

        /// <summary>
        /// One HASHTABLE bridge serves both collections. PARAM_NAME is first P_FIN_REPORTS and is
        /// changed to P_WARNINGS before the warnings are converted, so each collection lands under
        /// its own parameter name. The two tables are then united and sent to REGISTER_FIN_REPORTS.
        /// </summary>
        public static void RegisterFinReports(IDataClassCollection finReports, IDataClassCollection warnings)
        {
            IDataBridge bridge = DataBridgeFactory.CreateBridge("HASHTABLE");

            Param p = bridge.Params.Add("PARAM_NAME", "P_FIN_REPORTS");
            Hashtable param = (Hashtable)bridge.TransferData(finReports);

            p.Value = "P_WARNINGS";
            Hashtable param_w = (Hashtable)bridge.TransferData(warnings);
            param_w = DCUtils.UniteHashtables(param_w, param);
            dbUtilsInstance.ExecuteProcedure("REGISTER_FIN_REPORTS", param_w, "rgopr");
        }

        /// <summary>
        /// Packs the data the same way as RegisterFinReports, then reads the procedure's P_WARNINGS
        /// output back into warnings as ERROR objects. p.Value is still P_WARNINGS at that point,
        /// which is the name the bridge reads from.
        /// </summary>
        public static void CheckFinReports(IDataClassCollection finReports, IDataClassCollection warnings)
        {
            IDataBridge bridge = DataBridgeFactory.CreateBridge("HASHTABLE");
            Param p = bridge.Params.Add("PARAM_NAME", "P_FIN_REPORTS");
            Hashtable param = (Hashtable)bridge.TransferData(finReports);

            p.Value = "P_WARNINGS";
            Hashtable param_w = (Hashtable)bridge.TransferData(warnings);
            param_w = DCUtils.UniteHashtables(param_w, param);
            dbUtilsInstance.ExecuteProcedure("CHECK_FIN_REPORTS", param_w, "srvcf");
            p.Value = "P_WARNINGS";
            bridge.ApplyData(param_w, warnings, typeof(ERROR));
            return;
        }

        #endregion

        #region Страны

        public static IDataClassCollection LoadCountries()
        {
            // Countries map to plain domain entities; they are sorted by Name only in the CL_STATE
            // case of LoadDomainDictionaryInt.
            return transformDomainEntityFromDataTable(cache.GetCountries());
        }

        #endregion

        #region АТУ

        /// <summary>
        /// Builds an ATU whose Level&lt;n&gt; properties hold the units of the hierarchy the cache
        /// returns, keyed by each unit's ATU_LEVEL. Units at levels 1, 2 and 3 fill Level1, Level2
        /// and Level3. With no rows the result is an empty ATU rather than null.
        /// </summary>
        public static IDataClass LoadATU(double atu_id)
        {
            DataTable t = cache.GetAtu(atu_id);
            if (t != null && t.Rows.Count > 0)
            {
                IDataClassCollection coll = convertAtu(t);
                if (coll != null && coll.Count > 0)
                {
                    IDataClass result = DataClassFactory.CreateATU();
                    foreach (IDataClass d in coll)
                    {
                        result["Level" + d[ATU_LEVEL].ToString()] = d;
                    }
                    return result;
                }
            }
            return DataClassFactory.CreateATU();
        }

        public static IDataClass LoadATU(string atu_id)
        {
            DataTable t = null;
            // The "not defined" placeholder text shown in lists is not looked up; it yields an
            // empty ATU.
            if (atu_id != "- не визначено -")
                t = cache.GetAtu(atu_id);
            if (t != null && t.Rows.Count > 0)
            {
                IDataClassCollection coll = convertAtu(t);
                if (coll != null && coll.Count > 0)
                {
                    IDataClass result = DataClassFactory.CreateATU();
                    foreach (IDataClass d in coll)
                    {
                        result["Level" + d[ATU_LEVEL].ToString()] = d;
                    }
                    return result;
                }
            }
            return DataClassFactory.CreateATU();
        }

        /// <summary>
        /// Searches Level5 down to Level1 for the unit whose Id equals atuUnitId and returns null
        /// if none matches. The cast requires Id to be stored as a double.
        /// </summary>
        public static IDataClass LoadAtuUnit(double atuUnitId)
        {
            IDataClass hierarchy = LoadATU(atuUnitId);
            for (int i = 5; i > 0; i--)
            {
                IDataClass atuUnit = hierarchy["Level" + i.ToString()] as IDataClass;
                if (atuUnit != null &&
                    atuUnit["Id"] != null &&
                    (double)atuUnit["Id"] == atuUnitId)
                {
                    return atuUnit;
                }
            }
            return null;
        }

        /// <summary>
        /// Changes the table in place so the DATATABLE bridge can map it. Bookkeeping columns are
        /// dropped, and ATU_ID, ATU_OBJ_TYPE and NAME are renamed to ID, ATU_TYPE and ATU_NAME.
        /// Each step checks for its column first, so a table that has already been transformed
        /// passes through unchanged.
        /// </summary>
        private static void transformAtuUnit(DataTable t)
        {
            if (t == null)
            {
                return;
            }
            if (t.Columns.Contains("AN_AN_ID"))
            {
                t.Columns.Remove("AN_AN_ID");
            }
            if (t.Columns.Contains("CACHE_ID"))
            {
                t.Columns.Remove("CACHE_ID");
            }
            if (t.Columns.Contains("CHILD_ID"))
            {
                t.Columns.Remove("CHILD_ID");
            }
            if (t.Columns.Contains("DATE1"))
            {
                t.Columns.Remove("DATE1");
            }
            if (t.Columns.Contains("DATE2"))
            {
                t.Columns.Remove("DATE2");
            }
            if (t.Columns.Contains("ATU_ID"))
            {
                t.Columns["ATU_ID"].ColumnName = "ID";
            }
            if (t.Columns.Contains("ATU_OBJ_TYPE"))
            {
                t.Columns["ATU_OBJ_TYPE"].ColumnName = "ATU_TYPE";
            }
            if (t.Columns.Contains("NAME"))
            {
                t.Columns["NAME"].ColumnName = "ATU_NAME";
            }
        }

        /// <summary>
        /// Returns null for a null table, and otherwise the converted units in row order.
        /// </summary>
        private static IDataClassCollection convertAtu(DataTable t)
        {
            if (t == null)
            {
                return null;
            }
            transformAtuUnit(t);
            IDataClassCollection coll = DCFactory.CreateDataClassCollection();
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATATABLE");
            bridge.ApplyData(t, coll, DataClassFactory.CreateATUUnit().GetType());
            return coll;
        }

        /// <summary>
        /// Загрузка коллекции административно-территориального устройства
        /// </summary>
        /// <param name="parentId">
        /// Код АТУ
        /// Если код АТУ = 0 - идет загрузка первого уровня АТУ
        /// Если код АТУ != 0 - иде загрузка нижних уровней АТУ, относящихся к иерархии АТУ, код которого передан в параметре
        /// </param>
        /// <param name="level">
        /// Уровень АТУ
        /// </param>
        /// <returns>
        /// Коллекция значений АТУ
        /// </returns>
        public static IDataClassCollection LoadATUCollection(double parentId, ATULevel? level)
        {
            // A parentId of 0 asks for the top level, as the method's documentation says; a null
            // level leaves ATU_LEVEL out of the query.
            ParamCollection parameters = new ParamCollection();
            parameters.Add(ATU_PARENT, parentId);
            if (level != null)
            {
                parameters.Add(ATU_LEVEL, level.Value);
            }
            return LoadATUCollection(parameters);
        }

        /// <summary>
        /// Caches each query under a key built from the level and the parent. Level L and parent 15
        /// give "LEVEL" + L.ToString() + "PARENT15", and an ATULevel enum prints its member name. A
        /// missing parent is added to the caller's parameters as 0 but not to the key. The other
        /// overload with parent 0 and no level (key PARENT0) and an empty parameter set (empty key)
        /// are therefore cached separately.
        /// </summary>
        public static IDataClassCollection LoadATUCollection(ParamCollection parameters)
        {
            if (parameters == null)
            {
                throw new ParamIsNullException("parameters");
            }
            string key = "";
            if (parameters.Exists(ATU_LEVEL))
            {
                key += "LEVEL" + parameters[ATU_LEVEL].Value.ToString();
            }
            if (parameters.Exists(ATU_PARENT))
            {
                key += "PARENT" + parameters[ATU_PARENT].Value.ToString();
            }
            else
            {
                parameters.Add(ATU_PARENT, 0);
            }
            IDataClassCollection coll = InMemoryDictionaryCache.Instance[key];
            if (coll != null)
            {
                return coll;
            }

            string level = null;
            if (parameters.Exists(ATU_LEVEL))
            {
                // The cache receives the level as the enum's integer value, not its name.
                level = ((int)(ATULevel)parameters[ATU_LEVEL].Value).ToString();
            }

            DataTable t = cache.GetAtu(parameters[ATU_PARENT].Value.ToString(), level, null);
            coll = convertAtu(t);

            InMemoryDictionaryCache.Instance[key] = coll;

            return coll;
        }

        /// <summary>
        /// Загрузка иерархической информации АТУ
        /// </summary>
        /// <param name="atu_unit">
        /// Значения АТУ
        /// </param>
        /// <returns>
        /// Коллекция иерархии значений АТУ, к которым относится данное значение АТУ
        /// Последний элемент в иерархии является значением, переданным в параметре atu_unit
        /// </returns>
        public static IDataClassCollection LoadATUHierarchy(IDataClass atu_unit)
        {
            // Builds the hierarchy query from the unit's own id, parent id and level; a null unit
            // yields null.
            if (atu_unit == null)
            {
                return null;
            }
            ParamCollection param = new ParamCollection();
            param.Add("ATU_ID", atu_unit["id"]);
            param.Add("ATU_ATU_ID", atu_unit["atu_atu_id"]);
            param.Add(ATU_LEVEL, atu_unit["atu_level"]);
            return LoadATUHierarchy(param);
        }

        /// <summary>
        /// ATU_ID is the only required parameter. The result is an empty collection when the cache
        /// has no table, and otherwise the converted units.
        /// </summary>
        public static IDataClassCollection LoadATUHierarchy(ParamCollection parameters)
        {
            if (parameters == null)
            {
                throw new ParamIsNullException("PARAMETERS");
            }
            if (!parameters.Exists("ATU_ID"))
            {
                throw new MissingParamException("ATU_ID");
            }
            DataTable t = cache.GetAtuHierarhy(parameters);
            if (t == null)
            {
                return DCFactory.CreateDataClassCollection();
            }
            IDataClassCollection coll = convertAtu(t);
            return coll;
        }
        #endregion

        #region Адреса

        public static IDataClass EmptyAddress()
        {
            return DataClassFactory.CreateAddress();
        }

        #region Операции

        public static bool AllowGlobalFolderSearch
        {
            get
            {
                return dbUtilsInstance.AllowGlobalFolderSearch;
            }
        }

        public static bool HasRightOn(string action)
        {
            // Empty action names are denied without asking DataBaseUtils.
            if (string.IsNullOrEmpty(action))
            {
                return false;
            }
            return dbUtilsInstance.HasRightOn(action);
        }

        public static IDataClassCollection LoadDocTypes(IDataClass operation)
        {
            if (operation == null)
            {
                throw new MissingParamException("параметр operation не може бути null");
            }
            // The operation's Id text becomes part of the cache key used by LoadDocTypesInt.
            return LoadDocTypes(operation["Id"].ToString());
        }

        /// <summary>
        /// Caches the list per operation under DOC_TYPE:&lt;operationId&gt;. The sort runs after
        /// the collection is stored but on the same object, so the cached copy is sorted too.
        /// </summary>
        private static IDataClassCollection LoadDocTypesInt(string operationId)
        {
            string domain = "DOC_TYPE:" + operationId;
            IDataClassCollection docTypes = InMemoryDictionaryCache.Instance[domain];
            if (docTypes != null)
            {
                return docTypes;
            }
            DataTable t = cache.GetDocumentTypes(operationId);
            docTypes = transformDomainEntityFromDataTable(t, typeof(DocumentType));
            InMemoryDictionaryCache.Instance[domain] = docTypes;
            docTypes.Sort(RV_ORDER);
            return docTypes;
        }

        public static IDataClassCollection LoadDocTypes(string operationId)
        {
            return LoadDocTypes(operationId, null);
        }

        /// <summary>
        /// With a date, a filtered copy is returned; without one, the cached list itself is
        /// returned.
        /// </summary>
        public static IDataClassCollection LoadDocTypes(string operationId, DateTime? opDate)
        {
            IDataClassCollection docTypes = LoadDocTypesInt(operationId);
            if (opDate == null)
            {
                return docTypes;
            }
            return filterCollectionByDate(docTypes, (DateTime)opDate);
        }

        /// <summary>
        /// Always returns a document type object, which is empty when the cache has no rows.
        /// </summary>
        public static IDataClass LoadDocType(string docTypeId)
        {
            DataTable t = cache.GetDocumentType(docTypeId);
            IDataClass docType = DataClassFactory.CreateDocType();
            if (t == null || t.Rows.Count == 0)
            {
                return docType;
            }
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATATABLE");
            bridge.ApplyData(t, docType);
            return docType;
        }

        public static IDataClassCollection LoadSenderTypes(string operationId, DateTime? opDate)
        {
            IDataClassCollection senderTypes = LoadSenderTypesInt(operationId);
            if (opDate == null)
            {
                return senderTypes;
            }
            return filterCollectionByDate(senderTypes, (DateTime)opDate);
        }

        /// <summary>
        /// Caches the list under SENDER_TYPE:&lt;operationId&gt; without sorting it; an empty id
        /// throws.
        /// </summary>
        public static IDataClassCollection LoadSenderTypesInt(string operationId)
        {
            if (string.IsNullOrEmpty(operationId))
                throw new MissingParamException("параметр не може бути null");
            string domain = "SENDER_TYPE:" + operationId;
            IDataClassCollection senderTypes = InMemoryDictionaryCache.Instance[domain];
            if (senderTypes != null)
            {
                return senderTypes;
            }
            DataTable t = cache.GetSenderTypes(operationId);
            senderTypes = transformDomainEntityFromDataTable(t);
            InMemoryDictionaryCache.Instance[domain] = senderTypes;
            return senderTypes;
        }

        public static IDataClassCollection LoadDocuments(string operationId)
        {
            return LoadDocuments(LoadDocTypes(operationId, null));
        }

        public static IDataClassCollection LoadDocuments(string operationId, DateTime? opDate)
        {
            return LoadDocuments(LoadDocTypes(operationId, opDate));
        }

        /// <summary>
        /// Wraps each document type in a new document whose Additional value is the type's
        /// High_value and whose EXTENDED doc_type is the type itself, keeping the input order.
        /// </summary>
        private static IDataClassCollection LoadDocuments(IDataClassCollection docTypes)
        {
            IDataClassCollection documents = DCFactory.CreateDataClassCollection();
            foreach (IDataClass dc0 in docTypes)
            {
                IDataClass dc1 = DataClassFactory.CreateDocument();
                dc1["Additional"] = dc0["High_value"];
                dc1["EXTENDED", "doc_type"] = dc0;
                documents.Add(dc1);
            }
            return documents;
        }

        private static IDataClassCollection transformDomainEntityFromDataTable(DataTable t, Type entityType)
        {
            IDataClassCollection coll = DCFactory.CreateDataClassCollection();
            IDataBridge bridge = DataBridgeFactory.CreateBridge("DATATABLE");
            bridge.ApplyData(t, coll, entityType);
            return coll;
        }

        private static IDataClassCollection transformDomainEntityFromDataTable(DataTable t)
        {
            // Plain domain tables map to DomainEntity unless a caller passes another type to the
            // two-argument overload.
            return transformDomainEntityFromDataTable(t, typeof(DomainEntity));
        }

        #region Регистрация

        public static IDataClass LoadSubject(double regFolderId, out IDataClassCollection branches, DateTime date)
        {
            return LoadSubject(regFolderId, out branches, date, 0);
        }

        public static IDataClass LoadSubject(double regFolderId, out IDataClassCollection branches, DateTime date, double operationId)
        {
            IDataClass subject = DataClassFactory.CreateSubject();
            branches = DCFactory.CreateDataClassCollection();
            return subject;
        }

        /// <summary>
        /// Loads the shared subject card for the operation's subject type: legal subjects from the
        /// file of operation 100, natural persons from that of operation 101, both in the
        /// registry-based location. Other subject types, a missing file or a card without SUBJECT
        /// yield a new empty subject data object.
        /// </summary>
        public static IDataClass LoadSubject(double optype)
        {
            IDataClass result = null;
            ParamCollection param = new ParamCollection();
            switch (Operations.SbjType((long)optype))
            {
                case SubjectTypes.Legal:
                    if (CommonDataFileExist(100))
                        LoadCardFromFile(Globals.GetLocationFromRegistry() + Consts.GetFileName(100, true) + ".zip", param);
                    break;
                case SubjectTypes.Natural:
                    if (CommonDataFileExist(101))
                        LoadCardFromFile(Globals.GetLocationFromRegistry() + Consts.GetFileName(101, true) + ".zip", param);
                    break;
            }
            if (param.Exists("SUBJECT"))
            {
                result = param["SUBJECT"].Value as IDataClass;
            }
            else
            {
                result = DataClassFactory.CreateSubjectData();
            }
            return result;
        }

        public static bool CommonDataFileExist(double optype)
        {
            // The location and the file name are joined without a separator, so the registry
            // location must end with one.
            return File.Exists(Globals.GetLocationFromRegistry() + Consts.GetFileName((long)optype, true) + ".zip");
        }

        /// <summary>
        /// Перенос значений карточки субъекта из IDataClass в параметры
        /// </summary>
        /// <param name="subject">
        /// Общая карточка субъекта
        /// </param>
        /// <param name="paramSet">
        /// Коллекция параметров
        /// </param>
        public static void SubjectToParameters(IDataClass subject, ParamCollection paramSet)
        {
            // Puts one parameter per single-occurrence role. Each SubjectRole field whose
            // AllowMultiple attribute is false gets SUBJECT<role value>, for example SUBJECT3 for
            // role 3. The parameter holds the first member with that role, or a new subject data
            // with only Sbj_role set. Roles without the attribute are skipped. A null subject
            // yields placeholders for every such role, but a subject without a Members collection
            // leaves paramSet unchanged.
            if (paramSet == null)
            {
                return;
            }
            IDataClassCollection members;
            if (subject == null)
            {
                members = DCFactory.CreateDataClassCollection();
            }
            else
            {
                members = subject["Members"] as IDataClassCollection;
            }

            if (members != null)
            {
                FieldInfo[] fields = typeof(SubjectRole).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
                foreach (FieldInfo field in fields)
                {
                    foreach (AllowMultipleAttribute attribute in
                        field.GetCustomAttributes(typeof(AllowMultipleAttribute), false))
                    {
                        if (!attribute.Value)
                        {
                            int sbjRole = (int)(SubjectRole)field.GetValue(typeof(SubjectRole));
                            string paramName = "SUBJECT" + sbjRole.ToString();
                            IDataClassCollection foundMembers = members.Find("Sbj_role", sbjRole);
                            IDataClass sbj;
                            if (foundMembers.Count > 0)
                            {
                                sbj = foundMembers[0];
                            }
                            else
                            {
                                sbj = DataClassFactory.CreateSubjectData();
                                sbj["Sbj_role"] = sbjRole;
                            }
                            // An existing parameter with the same name is removed first, so the
                            // role appears only once in paramSet.
                            if (paramSet.Exists(paramName))
                            {
                                paramSet.Remove(paramName);
                            }
                            paramSet.Add(paramName, sbj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the subject overload but reads members from coll; a null coll yields
        /// placeholders for every single-occurrence role.
        /// </summary>
        public static void SubjectToParameters(IDataClassCollection coll, ParamCollection paramSet)
        {
            if (paramSet == null)
            {
                return;
            }
            if (coll == null)
            {
                coll = DCFactory.CreateDataClassCollection();
            }
            FieldInfo[] fields = typeof(SubjectRole).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (FieldInfo field in fields)
            {
                foreach (AllowMultipleAttribute attribute in
                    field.GetCustomAttributes(typeof(AllowMultipleAttribute), false))
                {
                    if (!attribute.Value)
                    {
                        int sbjRole = (int)(SubjectRole)field.GetValue(typeof(SubjectRole));
                        string paramName = "SUBJECT" + sbjRole.ToString();
                        IDataClassCollection foundMembers = coll.Find("Sbj_role", sbjRole);
                        IDataClass sbj;
                        if (foundMembers.Count > 0)
                        {
                            sbj = foundMembers[0];
                        }
                        else
                        {
                            sbj = DataClassFactory.CreateSubjectData();
                            sbj["Sbj_role"] = sbjRole;
                        }
                        if (paramSet.Exists(paramName))
                        {
                            paramSet.Remove(paramName);
                        }
                        paramSet.Add(paramName, sbj);
                    }
                }
            }
        }

        /// <summary>
        /// Перенос не множественных полей карточки субъекта в общую карточку
        /// Множественные изменяются непосредственно в коллекции !!!
        /// </summary>
        /// <param name="subject">
        /// Карточка субъекта
        /// </param>
        /// <param name="paramSet">
        /// Коллекция параметров карточки
        /// </param>
        public static void ParametersToSubject(IDataClass subject, ParamCollection paramSet)
        {
            // Writes the single-occurrence role subjects from paramSet back into the subject's
            // Members. A filled subject already in Members is removed and then appended, so it
            // ends up there once, at the end. Afterwards every member whose Sbj_type is 0 is
            // removed, except those with role None, which are moved to the end.
            if (subject == null || paramSet == null)
            {
                return;
            }
            IDataClassCollection members = subject["Members"] as IDataClassCollection;
            if (members == null)
            {
                return;
            }
            FieldInfo[] fields = typeof(SubjectRole).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);
            foreach (FieldInfo field in fields)
            {
                foreach (AllowMultipleAttribute attribute in
                    field.GetCustomAttributes(typeof(AllowMultipleAttribute), false))
                {
                    if (!attribute.Value)
                    {
                        IDataClass sbj = null;
                        string paramName = "SUBJECT" + ((int)(SubjectRole)field.GetValue(typeof(SubjectRole))).ToString();
                        if (paramSet.Exists(paramName))
                        {
                            sbj = paramSet[paramName].Value as IDataClass;
                        }
                        // A subject without Sbj_type, or one its frame emptied, is taken as not
                        // filled in and is left out of the shared card.
                        if (sbj == null || sbj["Sbj_type"] == null || sbj.IsEmpty)
                        {
                            continue;
                        }
                        // Замена значений субъекта общей карточки на значения из параметров
                        int i = members.IndexOf(sbj);
                        if (i > -1)
                        {
                            members.RemoveAt(i);
                        }
                        members.Add(sbj);
                    }
                }
            }
            // Множественные разыменовывание
            foreach (IDataClass sbj in members.Find("Sbj_type", 0))
            {
                members.Remove(sbj);
                if (sbj["sbj_role"] != null)
                {
                    if (sbj["sbj_role"].ToString() == ((int)(SubjectRole.None)).ToString())
                    {
                        members.Add(sbj);
                    }
                }
            }
        }

        public static bool ContainsErrors(IDataClass dc)
        {
            return ContainsErrors(dc, true);
        }

        /// <summary>
        /// A null Err_code is never an error, and any code other than -20003 always is. Code -20003
        /// is an error only when treatSkip is true and Skipping is not 1: Skipping 1 gives false, a
        /// null Skipping gives true, and treatSkip false gives false. Both fields are read as
        /// nullable doubles and truncated to int, so 1.0 counts as 1.
        /// </summary>
        public static bool ContainsErrors(IDataClass dc, bool treatSkip)
        {
            int? code = (int?)(double?)dc["Err_code"];
            if (code == null)
                return false;
            if (code != -20003)
                return true;
            if (!treatSkip)
                return false;
            int? skipping = (int?)(double?)dc["Skipping"];
            if (skipping == 1 && skipping != null)
                return false;
            return true;
        }

        /// <summary>
        /// Applies the single-item rule with treatSkip true to each warning and returns true at the
        /// first error; an empty collection yields false.
        /// </summary>
        public static bool ContainsErrors(IDataClassCollection warnings)
        {
            int? code;
            foreach (IDataClass dc in warnings)
            {
                code = (int?)(double?)dc["Err_code"];
                if (code != null)
                {
                    if (code != -20003)
                        return true;
                    int? skipping = (int?)(double?)dc["Skipping"];
                    if (skipping != 1)
                        return true;
                }
            }
            return false;
        }

        public static IDataClassCollection LoadOperationTypes(DateTime? opDate)
        {
            return LoadDomainDictionary("OP_TYPE", opDate);
        }

        /// <summary>
        /// Runs CHECK_INF_FUND_MATCH for the operation and subject type. If it returns a code or a
        /// name, the user is asked to delete that record, and on Yes REMOVE_MATCH_FROM_IF runs with
        /// those values, sending nulls as empty strings. The same Hashtable carries the inputs and
        /// the outputs and is cleared before the second call.
        /// </summary>
        public static void CheckInfFundDuplicates(IDataClass operation, double sbjType)
        {
            if (operation == null)
            {
                throw new ParamIsNullException("OPERATION");
            }
            if (operation["op_type"] == null)
            {
                throw new ParamIsNullException("OPERATION[\"OP_TYPE\"]");
            }
            int.Parse(operation["op_type"].ToString());
            if (operation["Id"] == null)
            {
                throw new ParamIsNullException("OPERATION[\"ID\"]");
            }

            Hashtable input = new Hashtable();
            input.Add("P.P_OP_ID", operation["Id"]);
            input.Add("P.P_SBJ_TYPE", sbjType);
            DataBaseUtils.Instance.ExecuteProcedure("CHECK_INF_FUND_MATCH", input, "srvcf");

            // Both output keys must be present; when both values are null there is no match and
            // the user is not asked.
            if (input.ContainsKey("P.P_CODE") && input.ContainsKey("P.P_NAME"))
            {
                if (input["P.P_CODE"] == null && input["P.P_NAME"] == null)
                    return;
                string code;
                if (input["P.P_CODE"] != null)
                    code = input["P.P_CODE"].ToString();
                else
                    code = String.Empty;
                string name;
                if (input["P.P_NAME"] != null)
                    name = input["P.P_NAME"].ToString();
                else
                    name = String.Empty;

                if (Question.Show(String.Format(
                    "Для виконання включення необхідно виконати видалення з \"Інформаційного Фонду\" запису\n{0} {1}\nБажаєте виконати видалення?", code, name)) 
                    == DialogResult.Yes)
                {
                    input.Clear();
                    input.Add("P.P_CODE", code);
                    input.Add("P.P_NAME", name);
                    DataBaseUtils.Instance.ExecuteProcedure("REMOVE_MATCH_FROM_IF", input, "rmifund");
                }
            }
        }

        /// <summary>
        /// Returns the P_COUNT output of GET_NEWBRANCH_COUNT, or 1 when the procedure returned no
        /// such key.
        /// </summary>
        public static int GetNewBranchCount(double? opId)
        {
            if (opId == null)
            {
                throw new ParamIsNullException("P_OP_ID");
            }
            int BranchCount = 0;
            Hashtable input = new Hashtable();
            input.Add("P.P_OP_ID", opId);
            dbUtilsInstance.ExecuteProcedure("GET_NEWBRANCH_COUNT", input, "srvcf");
            if (input.ContainsKey("P.P_COUNT"))
            {
                BranchCount = int.Parse(input["P.P_COUNT"].ToString());
                return BranchCount;
            }
            else return 1;
        }

        public static void CheckLastPage(IDataClass operation, bool Qst)
        {
        }

        #region Утилиты для работы с прапорцами признаков

        /// <summary>
        /// Изменение типа измении
        /// </summary>
        /// <param name="coll">
        /// Коллекция изменяемых элементов
        /// </param>
        public static void AdjustChangeType(IDataClassCollection coll)
        {
            AdjustChangeType(coll, false);
        }

        /// <summary>
        /// Конвертирование префексов к необходимому формату
        /// </summary>
        /// <param name="coll">
        /// Коллекция конвертируемых объектов (ынтересующих нас)
        /// </param>
        /// <param name="toParams">
        /// Тип преобразования
        /// </param>
        public static void AdjustChangeType(IDataClassCollection coll, bool toParams)
        {
            // With toParams true, NoChange becomes null and change flags equal to 0 become null.
            // With toParams false, a null or zero Change_type becomes NoChange and null flags
            // become 0. A record with Change_type null and is_change_name null becomes NoChange
            // and 0, and converting it back yields null and null again. Flags are read through
            // int.Parse, so a non-integer flag text throws.
            if (coll == null)
            {
                return;
            }
            foreach (IDataClass dc in coll)
            {
                if (toParams)
                {
                    if (dc["Change_type"] != null)
                    {
                        if ((int)(ChangeTypes)dc["Change_type"] == (int)ChangeTypes.NoChange)
                        {
                            dc["Change_type"] = null;
                        }
                        else if ((int)(ChangeTypes)dc["Change_type"] == (int)ChangeTypes.Insert)
                        {
                            dc["Change_type"] = ChangeTypes.Insert;
                        }
                    }
                }
                else
                {
                    if (dc["Change_type"] == null || (int)(ChangeTypes)dc["Change_type"] == 0)
                    {
                        dc["Change_type"] = ChangeTypes.NoChange;
                    }
                    else if ((int)(ChangeTypes)dc["Change_type"] == (int)ChangeTypes.Insert)
                    {
                        dc["Change_type"] = ChangeTypes.Insert;
                    }
                }
                // Изменение типов
                foreach (string attr in changeAttributes)
                {
                    if (toParams)
                    {
                        if (dc[attr] != null && int.Parse(dc[attr].ToString()) == 0)
                        {
                            dc[attr] = null;
                        }
                    }
                    else
                    {
                        if (dc[attr] == null)
                        {
                            dc[attr] = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies AdjustChangeType to the activity kinds and members of the subject and of each
        /// branch. Branches also swap their own Change_type between Insert and AddOrReOpen, stored
        /// as int: Insert becomes AddOrReOpen with toParams true, and AddOrReOpen becomes Insert
        /// with false. Both subject and branches must be non-null.
        /// </summary>
        public static void AdjustChangeTypeSubj(IDataClass subject, IDataClassCollection branches, bool toParams)
        {
            AdjustChangeType(subject["Activity_kinds"] as IDataClassCollection, toParams);
            AdjustChangeType(subject["Members"] as IDataClassCollection, toParams);
            foreach (IDataClass branch in branches)
            {
                AdjustChangeType(branch["Activity_kinds"] as IDataClassCollection, toParams);
                AdjustChangeType(branch["Members"] as IDataClassCollection, toParams);
                if (toParams)
                {
                    if (branch["Change_type"] != null)
                    {
                        if ((int)(ChangeTypes)branch["Change_type"] == (int)ChangeTypes.NoChange)
                        {
                            branch["Change_type"] = null;
                        }
                        else if ((int)(ChangeTypes)branch["Change_type"] == (int)ChangeTypes.Insert)
                        {
                            branch["Change_type"] = (int)ChangeTypes.AddOrReOpen;
                        }
                    }
                }
                else
                {
                    if (branch["Change_type"] == null || (int)(ChangeTypes)branch["Change_type"] == 0)
                    {
                        branch["Change_type"] = (int)ChangeTypes.NoChange;
                    }
                    else if ((int)(ChangeTypes)branch["Change_type"] == (int)ChangeTypes.AddOrReOpen)
                    {
                        branch["Change_type"] = (int)ChangeTypes.Insert;
                    }
                }
            }
        }

        #endregion
        #endregion
        #endregion

        #endregion
        #endregion
        #endregion
        #region External helpers

        /// <summary>
        /// Pads with zero bytes from position x up to y: x = 3 and y = 8 write five bytes, and x at
        /// or past y writes nothing. The bytes go straight to the writer's BaseStream.
        /// </summary>
        public static void WriteEmptyByte(BinaryWriter writer, int x, int y)
        {
            if (x < y)
            {
                for (; x != y; x++)
                {
                    writer.BaseStream.WriteByte(0);
                }
            }
        }

        /// <summary>
        /// Replaces aArray1 with a new array holding its bytes followed by those of aArray2, so {1,
        /// 2} and {3} give {1, 2, 3}. Other references to the old first array still see the old
        /// contents.
        /// </summary>
        public static void MergeByteArray(ref byte[] aArray1, byte[] aArray2)
        {
            byte[] result = new byte[aArray1.Length + aArray2.Length];
            int i;
            for (i = 0; i < aArray1.Length; i++)
            {
                result[i] = aArray1[i];
            }
            int x = aArray1.Length;
            for (int y = 0; y < aArray2.Length; y++)
            {
                result[x] = aArray2[y];
                x++;
            }
            aArray1 = result;
        }

        #endregion

        #region Загрузка контрагента из файла

        /// <summary>
        /// Returns the code of the first SUBJECT_DATA member inside a card archive. It returns null
        /// when fo is null, the file is missing, the header check fails or the path matches no
        /// node. InnerXml is returned, so markup-escaped characters stay escaped: &amp; comes back
        /// as &amp;amp;.
        /// </summary>
        public static string LoadCode(FileObject fo)
        {
            if ((fo != null) && (File.Exists(fo.Full_name)))
            {
                byte[] binArr;
                using (FileStream fileStream = new FileStream(fo.Full_name, FileMode.Open))
                {
                    binArr = new byte[fileStream.Length];
                    fileStream.Read(binArr, 0, int.Parse(fileStream.Length.ToString()));
                    fileStream.Flush();
                }

                if (CheckFileHeader(binArr))
                {
                    Hashtable fileData = SplitData(binArr, SplitDataType.Data);
                    if (fileData["Data"] != null)
                    {
                        XmlDocument dataXml = new XmlDocument();
                        dataXml.XmlResolver = null;
                        string data = GetString((byte[])fileData["Data"]);

                        try
                        {
                            dataXml.LoadXml(data);
                            XmlNodeList CodeVal = dataXml.SelectNodes("/root/SUBJECT/members/SUBJECT_DATA/code");
                            if (CodeVal.Count > 0)
                            {
                                string result = CodeVal[0].InnerXml;
                                return result;
                            }
                        }
                        catch
                        {
                            throw new BaseSystemException("Виникла помилка при розборі даних (пошкоджені дані чи невірний Xml формат)");
                        }
                    }
                    else
                    {
                        throw new BaseSystemException("В файле архиву відсутній файл: \r\n {0}",
                                                        Path.ChangeExtension(Path.GetFileName(fo.Full_name), ".xml"));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the other readers, this one does not check the zip header first and passes the
        /// raw bytes straight to SplitData. It returns the .isf entry, or null when there is none.
        /// </summary>
        public static byte[] GetSignatures(string fileName)
        {
            byte[] signs = null;
            FileInfo fileInfo = new FileInfo(fileName);
            byte[] binArr;
            using (FileStream fileStream = fileInfo.OpenRead())
            {
                binArr = new byte[fileStream.Length];
                fileStream.Read(binArr, 0, int.Parse(fileStream.Length.ToString()));
                fileStream.Flush();
                Hashtable dataParts = SplitData(binArr, SplitDataType.Signs);
                if (dataParts["Signs"] != null)
                {
                    signs = (byte[])dataParts["Signs"];
                }
            }
            return signs;
        }

        /// <summary>
        /// Reads the signer certificates from the archive's signature entry: a two-byte count, then
        /// for each signature a four-byte length and that many bytes, each passed to GetSignerInfo.
        /// A count of -1 is treated as 0 and yields an empty array; a missing file or entry yields
        /// null. Any error is shown to the user and then rethrown.
        /// </summary>
        public static ICertificate[] GetCertificates(string fileName)
        {
            // This temp .isf path appears in the format-error message and is deleted in finally if
            // such a file exists.
            string tempFileName = Path.GetTempPath() + Path.ChangeExtension(Path.GetFileName(fileName), ".isf");
            IDataClass signerData = DataClassFactory.CreateSigners();
            signerData["id"] = 1;
            ICertificate[] result = null;
            try
            {
                if (File.Exists(fileName))
                {
                    byte[] signs = GetSignatures(fileName);
                    if (signs != null)
                    {
                        using (MemoryStream stream = new MemoryStream(signs))
                        {
                            stream.Position = 0;
                            byte[] temp = new byte[2];
                            stream.Read(temp, 0, 2);
                            // With 02 00 on a little-endian machine, two signatures follow.
                            int count = BitConverter.ToInt16(temp, 0);
                            count = count == -1 ? 0 : count;
                            result = new ICertificate[count];
                            for (int i = 0; i < count; i++)
                            {
                                temp = new byte[4];
                                stream.Read(temp, 0, 4);
                                // Each signature is preceded by a four-byte length field. For
                                // example, the bytes 10 02 00 00 on a little-endian machine give
                                // 528 bytes of signature data.
                                int length = BitConverter.ToInt32(temp, 0);
                                // A zero or negative length stops the read with
                                // ApplicationException, which the catch below shows and rethrows.
                                if (length <= 0)
                                {
                                    throw new ApplicationException(string.Format("Невірний внутрішній Формат файлу - '{0}'", Path.GetFileName(tempFileName)));
                                }
                                byte[] buff = new byte[length];
                                stream.Read(buff, 0, length);
                                ICertificate certificate = SignLibrary.Instance.GetSignerInfo(buff);
                                result[i] = certificate;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder strB = new StringBuilder();
                strB.AppendLine("Виникла помилка при перевірці підписів");
                if (ex is System.Runtime.InteropServices.COMException)
                    strB.AppendLine(GetLibErrorDesc(((System.Runtime.InteropServices.COMException)ex).ErrorCode));
                MessageExceptionBase.ShowException(ex, strB.ToString());
                throw;
            }
            finally
            {
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when any certificate's stamp status equals the stamp argument. With stamp
        /// false it asks whether a non-stamp signature exists, and with true whether a stamp
        /// exists. Null entries count as non-stamp, and a null or empty array yields false.
        /// </summary>
        public static bool HasSigns(ICertificate[] certificates, bool stamp)
        {
            if (certificates == null)
            {
                return false;
            }
            foreach (ICertificate certificate in certificates)
            {
                if(stamp == IsStamp(certificate))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A certificate counts as a stamp when one of its enhanced key usage extensions lists the
        /// OID string below; the outer loop stops after the first hit. A null certificate or an
        /// empty encoding yields false.
        /// </summary>
        public static bool IsStamp(ICertificate certificate)
        {
            if (certificate == null)
            {
                return false;
            }
            bool result = false;
            byte[] cert = certificate.SaveToBin();
            if (cert != null && cert.Length > 0)
            {
                X509Certificate2 x = new X509Certificate2(cert);
                for (int i = 0; i < x.Extensions.Count; i++)
                {
                    if (result)
                        break;
                    if (x.Extensions[i] is X509EnhancedKeyUsageExtension)
                    {
                        X509EnhancedKeyUsageExtension ext = (X509EnhancedKeyUsageExtension)x.Extensions[i];
                        for (int j = 0; j < ext.EnhancedKeyUsages.Count; j++)
                        {
                            if (ext.EnhancedKeyUsages[j].Value == "1.2.804.2.1.1.1.3.9")
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region Хеширование

        /// <summary>
        /// Returns the 32-character lower-case hex MD5 of input. The text is encoded with
        /// Encoding.Default, the system code page on .NET Framework, so non-ASCII text can hash
        /// differently on machines with different code pages.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] data = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// The comparison ignores case, so a stored hash in upper-case hex still matches.
        /// </summary>
        public static bool VerifyMd5Hash(string input, string hash)
        {
            string hashOfInput = GetMd5Hash(input);
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;
            if (comparer.Compare(hashOfInput, hash) == 0)
                return true;
            else return false;
        }
        #endregion

        /// <summary>
        /// Runs the UNIT_TEST procedure with an empty parameter table.
        /// </summary>
        public static void RunUnitTest()
        {
            Hashtable param = new Hashtable();
            DataAdapter.dbUtilsInstance.ExecuteProcedure("UNIT_TEST", param, "srvcf");
        }

    }
}
