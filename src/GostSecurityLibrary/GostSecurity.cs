using System;
using System.Collections;
using System.Configuration;
using OblaNo;
using GostSecurityLibrary.Exceptions;

namespace GostSecurityLibrary
{
    /// <summary>
    /// Безпечний екземпляр бібліотеки CAPILite_для_NET_і_СОМ для криптографічного узахищення
    /// </summary>
    public partial class GostSecurity : IDisposable
    {
        /// <summary>
        /// The chunk size is 1048576 bytes (1 MiB). Data of this size or smaller is processed in
        /// one call, and larger data is fed to the iterators in pieces of this size.
        /// </summary>
        private const int DataKvant = 1048576;
        /// <summary>
        /// This value is passed unchanged to NewClientSession and NewServerSession.
        /// </summary>
        private const int CertificateCheckTime = 3600;
        private const string certStorageFolderRegKey = "CertificateCRLFolders";
        private LibraryClass _lib;

        /// <summary>
        /// Конструктор класу. Ініціалізує бібліотеку
        /// </summary>
        public GostSecurity()
            : base()
        {
            try
            {
                InitializeCore();
            }
            catch (System.Runtime.InteropServices.COMException ComExc)
            {
                throw new GostSecurityException(ComExc);
            }
        }

        void LibCRLsDownload(int error, string proxyServ, string proxyUser, string crlPath1, string crlPath2)
        {
        }

        void LibErrorLog(int errorRegion, int error, int errorDataType, byte[] errorData)
        {
        }

        void LibOCSPRequest(int error, string ocspServ, string proxyServ, string proxyUser, string issuer, string serial)
        {
        }

        /// <summary>
        /// Определяет необходимость проведения итераций
        /// <para>Шаг (размер блока входных данных), с которым надо выполнять итерации, равен 1048576 байт. 
        /// Этот шаг следует использовать и для зашифрования (развертывания) конверта данных, и для подписания (проверки подписи) документа.</para>  
        /// <para>Если размер подлежащих обработке данных невелик (не больше 1048576 байт), то итерации проводить не нужно.</para>
        /// </summary>
        /// <param name="data">Данные</param>
        /// <returns>Возвращает true если данные надо обрабатывать итерациями и false в противном случае.</returns>
        private bool NeedIterations(byte[] data)
        {
            // This uses a strict comparison: 1048576 bytes gives false (a single call), while
            // 1048577 bytes gives true (two chunks). A null array throws here.
            return data.Length > DataKvant;
        }

        private byte[] SignDataSwitcher(IPrivateKey privateKey, byte[] unsignedData)
        {
            if (!NeedIterations(unsignedData))
            {
                // Small data is signed in one call to the component.
                return Instance.SignData(privateKey, false, unsignedData);
            }
            else
            {
                // Begin must precede every Continue and End must follow the last one; the
                // signature is only produced by End.
                ISignIterator signIterator = Instance.NewSignIterator();
                signIterator.Begin(privateKey);
                int dataLength = 0;

                while (dataLength < unsignedData.Length)
                {
                    // The last chunk takes whatever remains. For example, 2,500,000 bytes is fed
                    // as 1048576 + 1048576 + 402848.
                    int length = (DataKvant > unsignedData.Length - dataLength ? unsignedData.Length - dataLength : DataKvant);
                    // A fresh buffer is used per chunk because the iterator takes whole arrays,
                    // not offsets.
                    byte[] dataPart = new byte[length];
                    Array.Copy(unsignedData, dataLength, dataPart, 0, length);
                    signIterator.Continue(dataPart);
                    dataLength += length;
                }

                return signIterator.End();
            }
        }

        private void VerifyDataSwitcher(byte[] signedData, byte[] signature, out Certificate certificate, 
            out ITimeStamp timeStamp)
        {
            byte[] contentInfo;
            ICertificate tmpCertificate;

            if (!NeedIterations(signedData))
            {
                // The content info output is not passed on to the caller.
                Instance.VerifyData(signedData, signature, false, out  contentInfo, out tmpCertificate, out timeStamp);
                certificate = new Certificate(tmpCertificate);
            }
            else
            {
                IVerifyIterator verifyIterator = Instance.NewVerifyIterator();

                // The signature is supplied up front; the data chunks follow in their original
                // order.
                verifyIterator.Begin(signature);
                int dataLength = 0;

                while (dataLength < signedData.Length)
                {
                    int length = (DataKvant > signedData.Length - dataLength ? signedData.Length - dataLength : DataKvant);
                    byte[] dataPart = new byte[length];
                    Array.Copy(signedData, dataLength, dataPart, 0, length);
                    verifyIterator.Continue(dataPart);
                    dataLength += length;
                }

                // The certificate and time stamp are available only after End, once all data has
                // been fed.
                verifyIterator.End(false, out tmpCertificate, out timeStamp);
                certificate = new Certificate(tmpCertificate);
            }
        }

        /// <summary>
        /// Відкриває розгорнутий конверт даних
        /// </summary>
        /// <param name="session">Сесія, у межах якої зашифровано дані</param>
        /// <param name="encryptedData">Зашифрований конверт даних</param>
        /// <returns>Розшифровані дані</returns>
        public byte[] DecryptData(Session session, byte[] encryptedData)
        {
            try
            {
                // The session must be the one the data was encrypted in. A null session throws
                // before the component is called.
                return Instance.DecryptData(session.ISession, encryptedData);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Зчитать ключ из носителя
        /// </summary>
        /// <param name="devTypeIndex">Тип носителя</param>
        /// <param name="deviceIndex">Идентификатор типа носителя</param>
        /// <param name="devPasswd">Пароль доступа к ключу</param>
        /// <param name="privKeyPasswd">Пароль к ключу</param>
        /// <returns>Приватный ключ</returns>
        public IPrivateKey ReadKey(int devTypeIndex, int deviceIndex, string devPasswd, string privKeyPasswd)
        {
            // COM exceptions from this method reach the caller as they are, without translation
            // into GostSecurityException.
            IKeyCarriers kc = Instance.GetKeyCarriers();
            return kc.ReadPrivateKey(devTypeIndex, deviceIndex, devPasswd, privKeyPasswd);
        }

        /// <summary>
        /// Відкриває розгорнутий конверт даних
        /// </summary>
        /// <param name="privateKey">Приватний ключ користувача</param>
        /// <param name="encryptedData">Зашифрований конверт даних</param>
        /// <returns>Розшифровані дані</returns>
        public byte[] DecryptData(IPrivateKey privateKey, byte[] encryptedData)
        {
            try
            {
                ICertificate certificate;
                ITimeStamp timeStamp;
                // The sender certificate and time stamp returned by the component are not passed
                // on.
                return Instance.DevelopData(privateKey, encryptedData, out certificate, out timeStamp);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Відкриває розгорнутий конверт даних
        /// </summary>
        /// <param name="privateKey">Приватний ключ користувача</param>
        /// <param name="envelopData">Зашифроване шифрувальне письмо</param>
        /// <param name="encryptedData">Зашифровані дані</param>
        /// <param name="certificate">Сертифікат відправника</param>
        /// <returns>Розшифровані дані</returns>
        public byte[] DecryptData(IPrivateKey privateKey, byte[] envelopData, byte[] encryptedData, out Certificate certificate)
        {
            try
            {
                // Begin reads the envelope and yields the sender certificate, so certificate is
                // set before any data is decrypted.
                IDevelopIterator developIterator = Instance.NewDevelopIterator();
                certificate = new Certificate(developIterator.Begin(privateKey, envelopData));
                // Decrypted chunks are gathered as boxed bytes and converted to a byte[] at the
                // end. Empty encrypted data gives an empty result.
                ArrayList decryptedData = new ArrayList();

                int dataLength = 0;
                while (dataLength < encryptedData.Length)
                {
                    int length = (DataKvant > encryptedData.Length - dataLength ? encryptedData.Length - dataLength : DataKvant);
                    byte[] dataPart = new byte[length];
                    Array.Copy(encryptedData, dataLength, dataPart, 0, length);
                    // Chunks must be fed in the same order and sizes as when encrypted, since the
                    // iterator keeps state between calls.
                    decryptedData.AddRange(developIterator.Continue(dataPart));
                    dataLength += length;
                }
                return (byte[])decryptedData.ToArray(typeof(byte));
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Відкриває розгорнутий конверт даних
        /// </summary>
        /// <param name="privateKey">Приватний ключ користувача</param>
        /// <param name="envelopData">Зашифроване шифрувальне письмо</param>
        /// <param name="encryptedData">Зашифровані дані</param>
        /// <returns>Розшифровані дані</returns>
        public byte[] DecryptData(IPrivateKey privateKey, byte[] envelopData, byte[] encryptedData)
        {
            Certificate certificate;
            return DecryptData(privateKey, envelopData, encryptedData, out certificate);
        }

        /// <summary>
        /// Шифрує конверт даних
        /// </summary>
        /// <param name="privKey">Приватний ключ відправника</param>
        /// <param name="receiversArray">Одержувачі</param>
        /// <param name="clearTextData">Незашифровані дані</param>
        /// <returns>Зашифрований конверт даних</returns>
        public byte[] EncryptData(IPrivateKey privKey, ICertificate[] receiversArray, byte[] clearTextData)
        {
            IReceivers receivers;
            byte[] envelopedData;
            try
            {
                receivers = Instance.NewReceivers();
                // A null receiver array is accepted and leaves the receiver list empty.
                if (receiversArray != null)
                {
                    for (int i = 0; i < receiversArray.Length; i++)
                    {
                        receivers.Add(receiversArray[i]);
                    }
                }
                envelopedData = Instance.EnvelopData(privKey, clearTextData, receivers, false);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
            return envelopedData;
        }

        /// <summary>
        /// Шифрує конверт даних
        /// </summary>
        /// <param name="session">Загальний ключ шифрування</param>
        /// <param name="clearTextData">Незашифровані дані</param>
        /// <returns>Зашифрований конверт даних</returns>
        public byte[] EncryptData(Session session, byte[] clearTextData)
        {
            try
            {
                // A null session throws before the component is called.
                return Instance.EncryptData(session.ISession, clearTextData);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Зашифрувати конверт даних
        /// </summary>
        /// <param name="privateKey">Приватний ключ користувача</param>
        /// <param name="recievers">Получатели</param>
        /// <param name="clearTextData">Незашифровані дані</param>
        /// <param name="envelopeData">Зашифроване шифрувальне письмо</param>
        /// <returns>Зашифровані дані</returns>
        public byte[] EncryptData(IPrivateKey privateKey, IReceivers recievers, byte[] clearTextData, out byte[] envelopeData)
        {
            try
            {
                IEnvelopIterator envelopIterator = Instance.NewEnvelopIterator();
                // Begin fixes the sender key and receivers before any data is encrypted.
                envelopIterator.Begin(privateKey, recievers);
                int dataLength = 0;
                ArrayList encryptedData = new ArrayList();

                while (dataLength < clearTextData.Length)
                {
                    int length = (DataKvant > clearTextData.Length - dataLength ? clearTextData.Length - dataLength : DataKvant);
                    byte[] dataPart = new byte[length];
                    Array.Copy(clearTextData, dataLength, dataPart, 0, length);
                    encryptedData.AddRange(envelopIterator.Continue(dataPart));
                    dataLength += length;
                }
                // End is called only after all chunks and returns the envelope separately from the
                // ciphertext. Both are needed to decrypt.
                envelopeData = envelopIterator.End();
                return (byte[])encryptedData.ToArray(typeof(byte));
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Накладає підпис на дані
        /// </summary>
        /// <param name="privateKey">Приватний ключ</param>
        /// <param name="unsignedData">Дані для підпису</param>
        /// <returns>Дані з накладеним на них підписом</returns>
        public byte[] SignData(IPrivateKey privateKey, byte[] unsignedData)
        {
            try
            {
                return SignDataSwitcher(privateKey, unsignedData);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Перевіряє підпис на даних
        /// </summary>
        /// <param name="signedData">Підписані дані</param>
        /// <param name="signature">Підпис</param>
        /// <param name="certificate">Сертифікат відправника</param>
        /// <param name="timeStamp">Позначка часу</param>
        public void VerifyData(byte[] signedData, byte[] signature, out Certificate certificate, out ITimeStamp timeStamp)
        {
            try
            {
                VerifyDataSwitcher(signedData, signature, out certificate, out timeStamp);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Інформація про відправника електронного повідомлення
        /// </summary>
        /// <param name="privateKey">Приватний ключ користувача</param>
        /// <param name="encryptedData">Зашифроване повідомлення</param>
        /// <returns>Сертифікат відправника</returns>
        public Certificate SenderInfo(IPrivateKey privateKey, byte[] encryptedData)
        {
            try
            {
                return new Certificate(Instance.GetSenderInfo(privateKey, encryptedData));
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Задає мережеві параметри проксі-сервера для операцій, пов’язаних з мережею
        /// </summary>
        /// <param name="login">Ім’я для входу на Proxy-сервер</param>
        /// <param name="password">Пароль для входу на Proxy-сервер</param>
        public void SetProxyAuthInfo(string login, string password)
        {
            try
            {
                Instance.SetProxyAuthInfo(login, password);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Перевіряє чи є переданий приватний ключ ключем якому адрессованні дані
        /// </summary>
        /// <param name="privateKey">Приватний ключ користувача</param>
        /// <param name="envelopeData">Зашифроване письмо (конверт даних)</param>
        /// <returns>True – переданий приватний ключ є ключем одержувача, false – інакше.</returns>
        public bool IsReceiverOf(IPrivateKey privateKey, byte[] envelopeData)
        {
            try
            {
                return Instance.IsReceiverOf(privateKey, envelopeData);
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        //Properties
        /// <summary>
        /// Сховище сертифікатів
        /// </summary>
        public CertificateStorage CertificateStorage
        {
            get
            {
                try
                {
                    // Every access creates a new storage wrapper, so settings made on one instance
                    // do not carry over to the next.
                    return new CertificateStorage(Instance.GetCertStorage());
                }
                catch (System.Runtime.InteropServices.COMException ComEx)
                {
                    throw new GostSecurityException(ComEx);
                }
            }
        }

        /// <summary>
        /// Сховище носіїв особистих ключів
        /// </summary>
        public KeyCarrierCollection KeyCarriers
        {
            get
            {
                try
                {
                    // Every access creates a new carrier collection over a fresh call to the
                    // component.
                    return new KeyCarrierCollection(Instance.GetKeyCarriers());
                }
                catch (System.Runtime.InteropServices.COMException ComEx)
                {
                    throw new GostSecurityException(ComEx);
                }
            }
        }

        public IReceivers CreateRecieversList()
        {
            try
            {
                return Instance.NewReceivers();
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        public ClientSession CreateClientSession()
        {
            try
            {
                // The session created here uses the shared check time constant.
                return new ClientSession(Instance.NewClientSession(CertificateCheckTime));
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        public ServerSession CreateServerSession()
        {
            try
            {
                return new ServerSession(Instance.NewServerSession(CertificateCheckTime));
            }
            catch (System.Runtime.InteropServices.COMException ComEx)
            {
                throw new GostSecurityException(ComEx);
            }
        }

        /// <summary>
        /// Отримання версії бібліотеки
        /// </summary>
        /// <returns>Версія бібліотеки</returns>
        public string Version
        {
            get
            {
                try
                {
                    return Instance.GetVersion();
                }
                catch (System.Runtime.InteropServices.COMException ComEx)
                {
                    throw new GostSecurityException(ComEx);
                }
            }
        }

        public string CertStoragePath
        {
            // This comes from the appSettings key "PathToStore" and is null when the key is
            // absent.
            get { return ConfigurationManager.AppSettings["PathToStore"]; }
        }

        public LibraryClass Instance
        {
            // The underlying component object is exposed directly, so calls made through it bypass
            // the COM error translation.
            get { return _lib; }
        }


        #region IDisposable Members

        /// <summary>
        /// Метод обов’язкового звільнення ресурсів 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~GostSecurity()
        {
            Dispose(false);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This finalizes the component on explicit dispose only, never from the finalizer
                // thread.
                Instance.Finalize();
            }
        }
    }
}
