/*
 * Session wraps the library session object so that GostSecurity.EncryptData and DecryptData can
 * pass it through the internal ISession property. ServerSession keeps the same object typed as
 * IServerSession for the handshake. Step1 takes the client's data and returns the reply plus the
 * client certificate, and Step2 passes on the client's next message.
 * GostSecurity.CreateServerSession builds these objects.
 */
using OblaNo;
using GostSecurityLibrary.Exceptions;
using System.Runtime.InteropServices;

namespace GostSecurityLibrary
{
    public class Session
    {
        private ISession session;

        internal Session(ISession session)
        {
            this.session = session;
        }

        internal ISession ISession
        {
            get { return session; }
        }
    }

    public class ServerSession : Session
    {
        private IServerSession serverSession;

        /// <summary>
        /// The base class and this field hold the same object, typed once for encryption and once
        /// for the handshake calls.
        /// </summary>
        internal ServerSession(IServerSession serverSession) :base (serverSession)
        {
            this.serverSession = serverSession;
        }

        public byte[] Step1(IPrivateKey privateKey,  byte[] recieveData, out Certificate clientCertificate)
        {
            // A null key is rejected before any COM call, so this exception carries ErrorCode 0
            // rather than a COM code.
            if (privateKey == null)
                throw new GostSecurityException(ErrorMessages.KeyCanntBeNull);
            try
            {
                ICertificate tmpCert;
                byte[] sendData = serverSession.Step1(privateKey, recieveData, out tmpCert);
                 
                // The client certificate comes back from the handshake step and is wrapped here
                // when the step returns one.
                clientCertificate = tmpCert == null ? null : new Certificate(tmpCert);
                return sendData;
            }
            catch (COMException COMEx)
            {
                throw new GostSecurityException(COMEx);
            }
        }

        public byte[] Step1(IPrivateKey privateKey, byte[] recieveData)
        {
            Certificate clientC = null;
            byte[] sendData = Step1(privateKey, recieveData, out clientC);

            // This overload turns a missing client certificate into an exception, and the reply
            // bytes are discarded in that case.
            if (clientC == null)
            {
                throw new GostSecurityException(ErrorMessages.CanntReadClientCertificate);
            }
            return sendData;
        }
        

        public void Step2(byte[] recieveData)
        {
            try
            {
                serverSession.Step2(recieveData);
            }
            catch (COMException COMEx)
            {
                throw new GostSecurityException(COMEx);
            }
        }
    }
}
