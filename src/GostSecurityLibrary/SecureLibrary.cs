using System;
using System.Collections;

namespace GostSecurityLibrary
{    
    /// <summary>
    /// Список сертифікатів
    /// </summary>
    public struct CertificateInfo
    {
        /// <summary>
        /// Ім’я власника сертифікату
        /// </summary>
        public string Name;

        /// <summary>
        /// Посада власника
        /// </summary>
        public string Position;

        /// <summary>
        /// Дата початку дії сертифікату
        /// </summary>
        public string DateFrom;

        /// <summary>
        /// Дата закінчення сертифікату
        /// </summary>
        public string DateTo;

        /// <summary>
        /// Серійний номер сертифікату
        /// </summary>
        public string Serial;

        /// <summary>
        /// Конструктор для структури CertificateInfo
        /// </summary>
        /// <param name="name">Ім’я власника сертифікату</param>
        /// <param name="position">Посада власника</param>
        /// <param name="dateFrom">Дата початку дії сертифікату</param>
        /// <param name="dateTo">Дата закінчення сертифікату</param>
        /// <param name="serial">Серійний номер сертифікату</param>
        public CertificateInfo(string name, string position, string dateFrom, string dateTo, string serial)
        {
            Name = name;
            Position = position;
            DateFrom = dateFrom;
            DateTo = dateTo;
            Serial = serial;
        }

        /// <summary>
        /// Функція метод перетворення структури в представлення символьного рядка
        /// </summary>
        /// <returns>Представлення значення поточного об’єкта у вигляді рядка</returns>
        public override string ToString()
        {
            // The owner name doubles as the display text in lists. A null name gives the literal
            // text "Null" rather than a null string.
            if (Name != null) return Name;            
            else return "Null";
        }
    }

    /// <summary>
    /// Обертка для GostSecurityLibrary. Рекомендується використовувати ці класи.
    /// <para>Інтерфейс для роботи з бібліотекою OblaNo</para>
    /// </summary>
    public class SecureLibrary : IDisposable
    {
        /// <summary>
        /// Безпечний екземпляр бібліотеки
        /// </summary>
        public GostSecurity securityInstance;

        /// <summary>
        /// This wrapper owns the GostSecurity instance it creates here and releases it in Dispose.
        /// </summary>
        public SecureLibrary()
        {
            securityInstance = new GostSecurity();
            securityInstance.InitializeCore();
        }

        /// <summary>
        /// Повертає список сертифікатів вибраного типу з сховища сертифікатів та СВС
        /// </summary>
        /// <param name="subject">Тип користувача, сертифікати якого необхідно отримати</param>
        /// <param name="subjSubtype">Підтип користувача, сертифікати якого необхідно отримати</param>
        /// <returns>Масив сертифікатів</returns>
        private Certificate[] GetCertificates(OblaNo.SubjectType subject, OblaNo.SubjSubType subjSubtype)
        {
            // The storage is configured before Refresh, so the filter by subject type and subtype
            // is applied to what the foreach enumerates. Changing the order would list unfiltered
            // or stale contents.
            CertificateStorage cs = securityInstance.CertificateStorage;
            cs.SubjectType = subject;
            cs.SubjectSubtype = subjSubtype;
            cs.Filtered = true;
            cs.Refresh();
            // Each COM certificate is wrapped in Certificate, which reads its subject fields once.
            // An empty store gives an empty array, never null.
            ArrayList certificates = new ArrayList();
            foreach (OblaNo.ICertificate certificate in cs)
            {
                certificates.Add(new Certificate(certificate));
            }
            return (Certificate[])certificates.ToArray(typeof(Certificate));
        }


        /// <summary>
        /// Делает инициалицазию библиотеки, вызыается в конструкторе, можно использовать после закрытия.
        /// </summary>
        public void Init()
        {
            securityInstance.InitializeCore();
        }

        /// <summary>
        /// Повертає масив структур CertificateInfo з сертифікатами з сховища сертифікатів та СВС
        /// </summary>
        /// <returns>Масив структур з сертифікатами</returns>
        public CertificateInfo[] GetCertificatesInfo()
        {
            ArrayList certificates = new ArrayList();
            // The CertificateStorage property builds a new storage on every access with no filter
            // set here, so this lists whatever that storage enumerates by default. Position and
            // dates are always left as empty strings.
            foreach (OblaNo.ICertificate certificate in securityInstance.CertificateStorage)
            {
                // Only the common name and serial are taken from each certificate.
                certificates.Add(new CertificateInfo(certificate.GetCommonName(), "", "", "", certificate.GetSerial()));
            }
            return (CertificateInfo[])certificates.ToArray(typeof(CertificateInfo));
        }

        /// <summary>
        /// Повертає сертифікат, серійний номер якого співпадає з переданим значенням
        /// </summary>
        /// <param name="serialNumber">Серійний номер сертифіката</param>
        /// <returns>Сертифікат або null</returns>
        public Certificate FindCertificate(string serialNumber)
        {
            // Only end-user certificates are searched. UserCertificates re-reads the storage on
            // every access, so each call hits the library again.
            foreach (Certificate certificate in UserCertificates)
            {
                // This is an exact, case-sensitive string comparison. The first match wins, and
                // null is returned when nothing matches.
                if (certificate.Serial == serialNumber)
                {
                    return certificate;
                }
            }
            return null;
        }

        /// <summary>
        /// Повертає безпечний екземпляр бібліотеки
        /// </summary>
        public GostSecurity Library
        {
            get { return securityInstance; }
        }


        /// <summary>
        /// Повертає список сертифікатів користувача
        /// </summary>
        public Certificate[] UserCertificates
        {
            get { return GetCertificates(OblaNo.SubjectType.euSubjectTypeEndUser, OblaNo.SubjSubType.euSubjSubTypeNone); }
        }
        #region IDisposable Members

        /// <summary>
        /// Метод обов’язкового звільнення ресурсів 
        /// </summary>
        public void Dispose()
        {
            // This is the standard dispose pattern: releasing explicitly makes the finalizer
            // unnecessary.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~SecureLibrary()
        {
            // The finalizer passes false, so the COM-backed instance is never touched from the
            // finalizer thread.
            Dispose(false);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing this wrapper also finalizes the underlying library, so the instance
                // must not be used afterwards.
                securityInstance.Dispose();
            }
        }
    }
}
