/*
 * Wraps a low-level certificate store so callers can walk its certificates with foreach and narrow
 * the walk by owner type and subtype. The enumerator reads the owner's filter fields on its first
 * step and passes them to GetFirst, then pulls the rest with GetNext until the store returns
 * NoMoreItems. Setting SubjectType or SubjectSubtype to a new value also switches filtering on,
 * and this filter state applies to every walk started afterwards. COM errors from the store are
 * rethrown as GostSecurityException.
 */
using System.Collections;
using GostSecurityLibrary.Exceptions;
using OblaNo;

namespace GostSecurityLibrary
{
    /// <summary>
    /// Хранилище сертификатов.
    /// </summary>
    public class CertificateStorage : IEnumerable
    {
        #region private fields
        /// <summary>
        /// Result code from GetFirst or GetNext that ends a walk; any other code counts as a
        /// certificate fetched.
        /// </summary>
        private const int NoMoreItems = -2147221497;
        private ICertStorage storage;
        private bool filtered;
        private SubjectType subjectType;
        private SubjSubType subjectSubtype;
        #endregion
        #region internal methods
        /// <summary>
        /// Создает и инициализирует объект.
        /// </summary>
        /// <param name="storage">Низкоуровневое хранилище сертификатов.</param>
        internal CertificateStorage(ICertStorage storage)
        {
            this.storage = storage;
            // A new storage starts unfiltered, with both subject filters set to None.
            this.filtered = false;
            this.subjectType = SubjectType.euSubjectTypeNone;
            this.subjectSubtype = SubjSubType.euSubjSubTypeNone;
        }
        #endregion
        #region private class
        /// <summary>
        /// Keeps only the last certificate received; a null current means the next step starts a
        /// new walk.
        /// </summary>
        private class CertificateEnumeration : IEnumerator
        {
            #region private fields
            private CertificateStorage owner = null;
            private ICertificate current = null;
            #endregion
            #region methods
            public CertificateEnumeration(CertificateStorage owner)
            {
                this.owner = owner;
                this.current = null;
            }
            public object Current
            {
                get
                {
                    return current;
                }
            }
            public void Reset()
            {
                // Clearing current makes the next MoveNext call GetFirst, so the walk restarts
                // with the owner's filter settings as they are at that moment.
                current = null;
            }
            public bool MoveNext()
            {
                try
                {
                    int hresult;
                    // The filter fields are read only on this first step, so changing them during
                    // a walk affects the next walk and not the GetNext calls.
                    if (current == null)
                    {
                        hresult = owner.storage.GetFirst(owner.filtered,
                                                         owner.subjectType,
                                                         owner.subjectSubtype,
                                                         out current);
                    }
                    else
                    {
                        hresult = owner.storage.GetNext(out current);
                    }
                    // Only NoMoreItems ends the loop; any other returned code gives true.
                    return NoMoreItems != hresult;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new GostSecurityException(e);
                }
            }
            #endregion
        }
        #endregion
        #region IEnumerable Members
        /// <summary>
        /// Получить список сертификатов пользователей.
        /// </summary>
        /// <returns>Список сертификатов пользователей.</returns>
        public IEnumerator GetEnumerator()
        {
            return new CertificateEnumeration(this);
        }
        #endregion
        /// <summary>
        /// Обновление содержимого хранилища.
        /// </summary>
        public void Refresh()
        {
            storage.Refresh();
        }
        /// <summary>
        /// Загрузка актуальных списков отзыва сертификатов для субъектного ключа.
        /// </summary>
        /// <param name="privateKey">Секретный субъектный ключ</param>
        public void LoadCertificateByKey(IPrivateKey privateKey)
        {
            storage.LoadFreshCRLs(privateKey, true);
        }
        #region Интерфейс ICertStorage
        /// <summary>
        /// Флаг фильтрации для свойств SubjectType и SubjectSubtype
        /// </summary>
        public bool Filtered
        {
            get
            {
                return filtered;
            }
            set
            {
                // Setting false turns filtering off but keeps the stored type and subtype, so
                // setting true later reuses them.
                filtered = value;
            }
        }
        /// <summary>
        /// Тип владельца сертификата. Свойство является фильтром при выборках сертификатов из хранилища.
        /// </summary>
        public SubjectType SubjectType
        {
            get
            {
                return subjectType;
            }
            set
            {
                // Assigning the current value leaves Filtered as it is, so re-setting the same
                // type after Filtered was set to false does not turn filtering back on.
                if (subjectType == value)
                {
                    return;
                }
                subjectType = value;
                filtered = true;
            }
        }
        /// <summary>
        /// Подтип владельца сертификата. Свойство является фильтром при выборках сертификатов из хранилища.
        /// </summary>
        public SubjSubType SubjectSubtype
        {
            get
            {
                return subjectSubtype;
            }
            set
            {
                if (subjectSubtype == value)
                {
                    return;
                }
                subjectSubtype = value;
                filtered = true;
            }

        }
        #endregion
    }
}
