/*
 * Defines the exception thrown by this library's wrappers; every instance is created at
 * ExceptionLevel.Error. All public constructors funnel into the protected (message,
 * innerException, errorCode) constructor, which stores the code. The COMException constructor
 * takes its message from GetLibErrorDesc and its code from the COM error. The message-only
 * constructors use ErrorCodeNotExist, and the parameterless one leaves the int field at its
 * default of 0. The KeyCarrier and ServerSession wrappers and most GostSecurity methods catch
 * COMException and rethrow it through the COMException constructor, so callers see readable text
 * plus the original code.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using OblaNo;
using CustomExceptionLibrary;
using GostSecurityLibrary.Exceptions;

namespace GostSecurityLibrary
{
    /// <summary>
    /// Виключення для бібліотеки GostSecurity
    /// </summary>
    [Serializable()]
    public class GostSecurityException : CustomException
    {
        #region Базові конструктори

        /// <summary>
        /// Constructs a new instance of the <see cref="GostSecurityException"/> class.
        /// </summary>
        public GostSecurityException()
            : base(ExceptionLevel.Error)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="GostSecurityException"/> class.
        /// </summary>
        /// <param name="message">Повідомлення</param>
        public GostSecurityException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="GostSecurityException"/> class.
        /// </summary>
        /// <param name="message">Повідомлення</param>
        /// <param name="innerException">Базове який спричинив нове виключення</param>
        public GostSecurityException(string message, Exception innerException)
            : this(message, innerException, ErrorCodeNotExist)
        {
        }
        #endregion

        /// <summary>
        /// Constructs a new instance of the <see cref="GostSecurityException"/> class.
        /// </summary>
        /// <param name="innerException">Виключення, що виникло у COM бібліотеці OblaNo</param>
        public GostSecurityException(System.Runtime.InteropServices.COMException innerException)
            : this(GetLibErrorDesc(innerException), innerException, innerException.ErrorCode)
        {
        }

        /// <summary>
        /// Отримати повідомлення на основі коду помилки
        /// </summary>
        /// <param name="except">Виключення</param>
        /// <returns>Повідомлення по помилкі</returns>
        public static string GetLibErrorDesc(System.Runtime.InteropServices.COMException except)
        {
            // Fallback text for any code not listed below, including 0 and positive values. The
            // switch only replaces it on an exact match.
            string message = "Відмова програми";
            // Matches the COM ErrorCode exactly, the same value the COMException constructor
            // stores in ErrorCode. Codes absent from the list, such as -2147221500 or -2147221501,
            // keep the fallback text.
            switch (except.ErrorCode)
            {
                // Example: a COM error with ErrorCode -2147221503 yields "Бібліотеку не
                // ініціалізовано" (library not initialised), and ErrorCode still holds
                // -2147221503.
                case -2147221503:
                    message = "Бібліотеку не ініціалізовано";
                    break;
                case -2147221502:
                    message = "Невірний параметр";
                    break;
                case -2147221499:
                    message = "Виникла помилка при передачі запиту на сервер ЦСК за протоколом HTTP";
                    break;
                case -2147221498:
                    message = "Виникла помилка при виділенні пам'яті";
                    break;
                case -2147221497:
                    message = "Перелічення закінчено";
                    break;
                case -2147221496:
                    message = "Автентифікація на proxy-сервері не можлива";
                    break;
                case -2147221494:
                    message = "Виникла помилка при завантаженні файлу з HTTP-сервера";
                    break;
                // The next four codes cover key carriers: general carrier errors, carrier access,
                // and reading or writing the personal key.
                case -2147221487:
                    message = "Виникла помилка при роботі з носіями ключової інформації";
                    break;
                case -2147221486:
                    message = "Виникла помилка при доступі до носія ключової інформації";
                    break;
                case -2147221485:
                    message = "Виникла помилка при зчитуванні особистого ключа з носія ключової інформації";
                    break;
                case -2147221484:
                    message = "Виникла помилка при записі особистого ключа на носій ключової інформації";
                    break;
                // The message itself mentions a possibly wrong password, so a bad key password can
                // surface under this code rather than under the key carrier codes above.
                case -2147221471:
                    message = "Виникла помилка при розборі даних (пошкоджені дані чи невірний формат). Можливо, некоректно заданий пароль";
                    break;
                case -2147221470:
                    message = "Виникла помилка при виконанні криптроперетворень";
                    break;
                case -2147221469:
                    message = "Невірний підпис";
                    break;
                case -2147221468:
                    message = "Виникла помилка при аутентифікації (дані аутентифікації пошкоджені)";
                    break;
                // The codes from here through -2147221449 concern the certificate and CRL file
                // storage: damaged, missing or expired certificates, and damaged or missing CRLs.
                case -2147221455:
                    message = "Виникла помилка при роботі з файловим сховищем сертифікатів та СВС";
                    break;
                case -2147221454:
                    message = "Сертифікат пошкоджений";
                    break;
                case -2147221453:
                    message = "Сертифікат не знайдено";
                    break;
                case -2147221452:
                    message = "Сертифікат не чинний за строком дії";
                    break;
                case -2147221451:
                    message = "Сертифікат не чинний (при перевірці за допомогою СВС)";
                    break;
                case -2147221450:
                    message = "СВС пошкоджений";
                    break;
                case -2147221449:
                    message = "Не знайдено діючих СВС";
                    break;
                // Time-stamp errors follow, then from -2147221423 the OCSP status check errors.
                case -2147221439:
                    message = "Виникла помилка при отриманні позначки часу";
                    break;
                case -2147221437:
                    message = "Сертифікат TSP-сервера не знайдено";
                    break;
                case -2147221423:
                    message = "Виникла помилка при спробі отримати статус сертифікату за протоколом OCSP";
                    break;
                case -2147221422:
                    message = "Відповідь від OCSP-сервера пошкоджена";
                    break;
                case -2147221421:
                    message = "Сертифікат не чинний (при перевірці за протоколом OCSP)";
                    break;
                case -2147221420:
                    message = "Сертифікат OCSP-сервера не знайдено";
                    break;
            }
            // The returned text becomes the exception's Message through the constructor chain.
            return message;
        }

        #region Поля та Властивості
        #region ErrorCode

        /// <summary>
        /// Код помилки
        /// </summary>
        private int errorCode;

        /// <summary>
        /// Значення Коду помилки
        /// </summary>
        public int ErrorCode { get { return errorCode; } }

        #endregion

        #region Констатнти

        /// <summary>
        /// Код помилки не існує
        /// </summary>
        public const int ErrorCodeNotExist = 0;

        #endregion
        #endregion


        #region SerializableConstructed
        /// <summary>
        /// Конструктор для DeSerialization
        /// </summary>
        /// <param name="info">Об’єкт</param>
        /// <param name="context">Контекст</param>
        protected GostSecurityException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// Конструктор з кодом помилки
        /// </summary>
        /// <param name="message">Повідомлення</param>
        /// <param name="innerException">Базове який спричинив нове виключення</param>
        /// <param name="errorCode">Код помилки</param>
        protected GostSecurityException(string message, Exception innerException, int errorCode)
            : base(ExceptionLevel.Error, message, innerException)
        {
            // Stored after the base constructor. ErrorCode returns it, giving the COM code for
            // wrapped COM errors and 0 otherwise.
            this.errorCode = errorCode;
        }

        #endregion
    }
}
