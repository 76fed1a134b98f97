using OblaNo;
using GostSecurityLibrary.Exceptions;

namespace GostSecurityLibrary
{
    /// <summary>
    /// Прикладной контекст криптографического сеанса - клиент.
    /// </summary>
    public class ClientSession : Session
    {
        #region private fields
        private IClientSession clientSession = null;
        #endregion
        #region internal methods
        /// <summary>
        /// Клиентская сессия.
        /// </summary>
        /// <param name="clientSession"></param>
        internal ClientSession(IClientSession clientSession)
            : base(clientSession)
        {
            this.clientSession = clientSession;
        }
        #endregion
        #region Интерфейс IClientSession
        /// <summary>
        /// Проверка подлинности пользователя с помощью субъектного секретного ключа. Первый шаг.
        /// Создает данные сеанса.
        /// </summary>
        /// <param name="privateKey">Приватный ключ.</param>
        /// <returns>Данные сеанса.</returns>
        public byte[] Step1(IPrivateKey privateKey)
        {
            // A null key is rejected here with the library's own exception rather than being
            // passed into the COM call.
            if (privateKey == null)
            {
                throw new GostSecurityException(ErrorMessages.KeyCanntBeNull);
            }
            try
            {
                // This must be called before Step2; its result is the data sent to the server to
                // open the handshake.
                return clientSession.Step1(privateKey);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM failures are rewrapped so that callers only have to catch
                // GostSecurityException.
                throw new GostSecurityException(e);
            }
        }
        /// <summary>
        /// Проверка подлинности пользователя с помощью субъектного секретного ключа. Второй шаг.
        /// </summary>
        /// <param name="recieveData">Данные, полученные от сервера.</param>
        /// <param name="serverSertificate">Сертификат сервера.</param>
        /// <returns>Данные сеанса.</returns>
        public byte[] Step2(byte[] recieveData, out Certificate serverSertificate)
        {
            try
            {
                ICertificate serverCert;
                byte[] transmitBuf = clientSession.Step2(recieveData, out serverCert);
                // The certificate wrapper is built only if the COM call returns a certificate;
                // only the overload without the out parameter checks for that.
                serverSertificate = serverCert == null ? null : new Certificate(serverCert);
                return transmitBuf;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new GostSecurityException(e);
            }
        }
        /// <summary>
        /// Второй шаг проверки подлинности без возврата сертификата сервера.
        /// Если сертификат сервера не получен, выбрасывается исключение.
        /// </summary>
        /// <param name="recieveData">Данные, полученные от сервера.</param>
        /// <returns>Данные сеанса.</returns>
        public byte[] Step2(byte[] recieveData)
        {
            Certificate serverSertificate = null;
            // This overload turns a missing server certificate into an error, so a successful
            // return means the server sent one.
            byte[] transmitBuf = Step2(recieveData, out serverSertificate);
            if (serverSertificate == null)
            {
                throw new GostSecurityException(ErrorMessages.CanntReadServerCertificate);
            }
            return transmitBuf;
        }
        #endregion
    }
}
