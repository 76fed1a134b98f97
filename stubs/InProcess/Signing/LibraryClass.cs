// Stand-in for the outside signing library: the COM coclass OblaNo.LibraryClass (src/OblaNo), which
// Mono cannot create. GostSecurityLibrary is in this namespace, so its `LibraryClass` finds this class
// before the one its `using OblaNo;` brings in. Only the members the project calls are here; they do the
// work with the framework's cryptography:
// - signatures are CMS SignedData (detached unless bInternal) carrying the signer certificate and a
//   signing-time attribute, which GetTimeStamp/ITimeStamp report as the signature's time stamp;
//   VerifyData checks the signature only (the test keys have no CA);
// - envelopes are CMS EnvelopedData for the receivers' certificates (RSA key transport);
// - certificates are X.509; GetSubjectInfo reads the subject name and the Subject Directory Attributes
//   extension (ДРФО 1.2.804.2.1.1.1.11.1.4.1.1, ЄДРПОУ ...4.2.1; specialCode is the ЄДРПОУ, else the ДРФО);
// - key carriers: one carrier type, "Файлова система (каталог Keys)", that needs no access (login)
//   password; its devices are the PKCS#12 key files (*.pfx, by name) in the folder Keys beside the
//   program, each opened with the key password;
// - the certificate store is the folder of the appSetting PathToStore (default: Certificates beside the
//   program): every certificate file in it, read again by ICertStorage.Refresh. A key is read only when
//   its owner's certificate is in the store.
// Errors are COMExceptions with the library's codes (OblaNo.ErrorCode): end of a list is returned as
// 0x80040007; wrong password 0x80040018; certificate not in the store 0x80040033; bad signature
// 0x80040023; not a receiver 0x80040025. Test keys: stubs/keys (README there).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using OblaNo;

namespace GostSecurityLibrary
{
    public class LibraryClass
    {
        private const string DrfoOid = "1.2.804.2.1.1.1.11.1.4.1.1";
        private const string EdrpouOid = "1.2.804.2.1.1.1.11.1.4.2.1";
        private CertStorage storage;

        // The stand-in does no network work, so these never fire.
        public event _ILibraryEvents_CRLsDownloadEventHandler CRLsDownload;
        public event _ILibraryEvents_OCSPRequestEventHandler OCSPRequest;
        public event _ILibraryEvents_ErrorLogEventHandler ErrorLog;

        public void Initialize(IPKIContext context)
        {
            storage = new CertStorage();
            storage.Refresh();
        }

        public void Finalize()
        {
            storage = null;
        }

        public IKeyCarriers GetKeyCarriers()
        {
            return new KeyCarriers(Storage);
        }

        public ICertStorage GetCertStorage()
        {
            return Storage;
        }

        public ICertificate CertificateFromBin(byte[] binary)
        {
            try
            {
                return new Cert(new X509Certificate2(binary));
            }
            catch (CryptographicException)
            {
                throw Error(ErrorCode.euErrBadCert);
            }
        }

        public byte[] SignData(IPrivateKey privateKey, bool bInternal, byte[] toBeSigned)
        {
            SignedCms cms = new SignedCms(new ContentInfo(toBeSigned), !bInternal);
            CmsSigner signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, Key(privateKey).Key);
            signer.IncludeOption = X509IncludeOption.EndCertOnly;
            signer.SignedAttributes.Add(new Pkcs9SigningTime(DateTime.Now));
            try
            {
                cms.ComputeSignature(signer, true);
            }
            catch (CryptographicException)
            {
                throw Error(ErrorCode.euErrCSPFailed);
            }
            return cms.Encode();
        }

        public ISignIterator NewSignIterator()
        {
            return new SignIterator(this);
        }

        public ICertificate GetSignerInfo(byte[] signature)
        {
            return new Cert(Decode(signature, null).SignerInfos[0].Certificate);
        }

        public ITimeStamp GetTimeStamp(byte[] signature)
        {
            return new TimeStamp(Decode(signature, null).SignerInfos[0]);
        }

        /// <summary>
        /// forceCRLAndOCSPCheck is ignored here and no revocation list or OCSP responder is
        /// consulted, whereas the library checks the signer's certificate for revocation when
        /// asked.
        /// </summary>
        public void VerifyData(byte[] rawData, byte[] signature, bool forceCRLAndOCSPCheck, out byte[] outRawData,
            out ICertificate signerCert, out ITimeStamp timeStamp)
        {
            SignedCms cms = Decode(signature, rawData);
            try
            {
                cms.CheckSignature(true);
            }
            catch (CryptographicException)
            {
                throw Error(ErrorCode.euErrBadSignature);
            }
            outRawData = cms.ContentInfo.Content;
            signerCert = new Cert(cms.SignerInfos[0].Certificate);
            timeStamp = new TimeStamp(cms.SignerInfos[0]);
        }

        public IVerifyIterator NewVerifyIterator()
        {
            return new VerifyIterator(this);
        }

        public IReceivers NewReceivers()
        {
            return new Receivers();
        }

        public byte[] EnvelopData(IPrivateKey privateKey, byte[] toEnvelop, IReceivers receivers, bool bWithSign)
        {
            CmsRecipientCollection recipients = new CmsRecipientCollection();
            foreach (X509Certificate2 receiver in ((Receivers)receivers).List)
                recipients.Add(new CmsRecipient(SubjectIdentifierType.IssuerAndSerialNumber, receiver));
            if (recipients.Count == 0)
                throw Error(ErrorCode.euErrBadParameter);
            EnvelopedCms envelope = new EnvelopedCms(new ContentInfo(bWithSign ? SignData(privateKey, true, toEnvelop) : toEnvelop));
            envelope.Encrypt(recipients);
            return envelope.Encode();
        }

        public byte[] DevelopData(IPrivateKey privateKey, byte[] envelope, out ICertificate senderCert, out ITimeStamp timeStamp)
        {
            // Here the sender certificate and time stamp are always null, and no signature inside
            // the envelope is checked or removed: an envelope made with bWithSign gives back its
            // inner CMS SignedData, not the data that was signed. The library's DevelopData
            // reports the sender of a signed envelope.
            senderCert = null;
            timeStamp = null;
            return Develop(envelope, Key(privateKey).Key);
        }

        // Members that only the project's unused wrappers (sessions, iterators, version) call.
        public byte[] DecryptData(ISession session, byte[] toDecrypt) { throw NotHere(); }
        public byte[] EncryptData(ISession session, byte[] toEncrypt) { throw NotHere(); }
        public IDevelopIterator NewDevelopIterator() { throw NotHere(); }
        public IEnvelopIterator NewEnvelopIterator() { throw NotHere(); }
        public ICertificate GetSenderInfo(IPrivateKey privateKey, byte[] envelope) { throw NotHere(); }
        public bool IsReceiverOf(IPrivateKey privateKey, byte[] envelope) { throw NotHere(); }
        public void SetProxyAuthInfo(string userLogin, string password) { throw NotHere(); }
        public IClientSession NewClientSession(int expireTime) { throw NotHere(); }
        public IServerSession NewServerSession(int expireTime) { throw NotHere(); }
        public string GetVersion() { throw NotHere(); }

        private CertStorage Storage
        {
            get
            {
                if (storage == null)
                    throw Error(ErrorCode.euErrNotInitialized);
                return storage;
            }
        }

        private static COMException Error(ErrorCode code)
        {
            return new COMException(code.ToString(), (int)code);
        }

        private static Exception NotHere()
        {
            return new NotSupportedException("The signing-library stand-in does not implement this member");
        }

        private static PrivateKey Key(IPrivateKey privateKey)
        {
            PrivateKey key = privateKey as PrivateKey;
            if (key == null)
                throw Error(ErrorCode.euErrBadParameter);
            return key;
        }

        /// <summary>
        /// A signature with its signer; data is the signed content of a detached one, null to read the
        /// signature alone.
        /// </summary>
        private static SignedCms Decode(byte[] signature, byte[] data)
        {
            SignedCms cms = data == null ? new SignedCms() : new SignedCms(new ContentInfo(data), true);
            try
            {
                cms.Decode(signature);
            }
            catch (CryptographicException)
            {
                throw Error(ErrorCode.euErrPKIFormatsFailed);
            }
            if (cms.SignerInfos.Count == 0 || cms.SignerInfos[0].Certificate == null)
                throw Error(ErrorCode.euErrCertNotFound);
            return cms;
        }

        private static byte[] Develop(byte[] envelope, X509Certificate2 key)
        {
            EnvelopedCms cms = new EnvelopedCms();
            try
            {
                cms.Decode(envelope);
            }
            catch (CryptographicException)
            {
                throw Error(ErrorCode.euErrPKIFormatsFailed);
            }
            try
            {
                cms.Decrypt(new X509Certificate2Collection(key));
            }
            catch (CryptographicException)
            {
                throw Error(ErrorCode.euErrNotReceiver);
            }
            return cms.ContentInfo.Content;
        }

        /// <summary>
        /// Adds to values the (OID, text) pairs of a DER structure: a text value that follows an OID, in
        /// the same SEQUENCE or inside the SET after it, as in a distinguished name and in Subject
        /// Directory Attributes. The first value of an OID stays.
        /// </summary>
        private static void ReadNames(byte[] der, int pos, int end, string oid, Dictionary<string, string> values)
        {
            while (pos < end)
            {
                int tag = der[pos++];
                int length = der[pos++];
                if ((length & 0x80) != 0)
                {
                    int count = length & 0x7F;
                    for (length = 0; count > 0; count--)
                        length = length << 8 | der[pos++];
                }
                if (tag == 0x06)
                {
                    StringBuilder sb = new StringBuilder((der[pos] / 40) + "." + (der[pos] % 40));
                    for (long arc = 0, i = pos + 1; i < pos + length; i++)
                    {
                        arc = arc << 7 | (der[i] & 0x7Fu);
                        if ((der[i] & 0x80) == 0)
                        {
                            sb.Append('.').Append(arc);
                            arc = 0;
                        }
                    }
                    oid = sb.ToString();
                }
                else if ((tag & 0x20) != 0)
                {
                    ReadNames(der, pos, pos + length, oid, values);
                    oid = null;
                }
                else if (oid != null && (tag == 0x0C || tag == 0x13 || tag == 0x16 || tag == 0x14 || tag == 0x12 || tag == 0x1E))
                {
                    if (!values.ContainsKey(oid))
                        values[oid] = (tag == 0x1E ? Encoding.BigEndianUnicode : Encoding.UTF8).GetString(der, pos, length);
                    oid = null;
                }
                pos += length;
            }
        }

        private class Cert : ICertificate
        {
            internal readonly X509Certificate2 X;

            internal Cert(X509Certificate2 x)
            {
                X = x;
            }

            private Dictionary<string, string> Names()
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                ReadNames(X.SubjectName.RawData, 0, X.SubjectName.RawData.Length, null, values);
                X509Extension codes = X.Extensions["2.5.29.9"];
                if (codes != null)
                    ReadNames(codes.RawData, 0, codes.RawData.Length, null, values);
                return values;
            }

            private static string Name(Dictionary<string, string> values, string oid)
            {
                string value;
                return values.TryGetValue(oid, out value) ? value : "";
            }

            /// <summary>
            /// The issuer's common name (Mono's formatting of whole names loses quotes).
            /// </summary>
            public string GetIssuer()
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                ReadNames(X.IssuerName.RawData, 0, X.IssuerName.RawData.Length, null, values);
                return Name(values, "2.5.4.3");
            }

            public string GetSubject() { return X.Subject; }
            public string GetSerial() { return X.SerialNumber; }
            public string GetCommonName() { return Name(Names(), "2.5.4.3"); }
            public byte[] SaveToBin() { return X.RawData; }

            public bool IsValid()
            {
                return X.NotBefore <= DateTime.Now && DateTime.Now <= X.NotAfter;
            }

            public void GetSubjectInfo(out string commonName, out string country, out string state, out string locality,
                out string orgName, out string orgUnitName, out string title, out string surname, out string givenName,
                out string address, out string eMailAddress, out string dnsName, out string phone, out string specialCode,
                out string drfoCode)
            {
                Dictionary<string, string> n = Names();
                commonName = Name(n, "2.5.4.3");
                country = Name(n, "2.5.4.6");
                state = Name(n, "2.5.4.8");
                locality = Name(n, "2.5.4.7");
                orgName = Name(n, "2.5.4.10");
                orgUnitName = Name(n, "2.5.4.11");
                title = Name(n, "2.5.4.12");
                surname = Name(n, "2.5.4.4");
                givenName = Name(n, "2.5.4.42");
                address = Name(n, "2.5.4.9");
                eMailAddress = Name(n, "1.2.840.113549.1.9.1");
                dnsName = X.GetNameInfo(X509NameType.DnsFromAlternativeName, false) ?? "";
                phone = Name(n, "2.5.4.20");
                drfoCode = Name(n, DrfoOid);
                specialCode = n.ContainsKey(EdrpouOid) ? n[EdrpouOid] : drfoCode;
            }

            public void GetUsagePeriod(out DateTime certBegin, out DateTime certEnd, out DateTime pkeyBegin, out DateTime pkeyEnd) { throw NotHere(); }
            public int EnumExtKeyUsages(int oidIndex, out string oid) { throw NotHere(); }
            public void GetSubjectType(out SubjectType SubjectType, out SubjSubType SubjSubType) { throw NotHere(); }
            public string GetFilePath() { throw NotHere(); }
            public byte[] GetPublicKeyID() { throw NotHere(); }
            public ICertificate GetIssuerCert() { throw NotHere(); }
        }

        private class PrivateKey : IPrivateKey
        {
            internal readonly X509Certificate2 Key;
            private readonly X509Certificate2 owner;

            internal PrivateKey(X509Certificate2 key, X509Certificate2 owner)
            {
                Key = key;
                this.owner = owner;
            }

            public ICertificate GetOwner() { return new Cert(owner); }
            public void GetUsagePeriod(out DateTime certBegin, out DateTime certEnd, out DateTime pkeyBegin, out DateTime pkeyEnd) { throw NotHere(); }
            public byte[] SaveToBin(string password) { throw NotHere(); }
        }

        private class TimeStamp : ITimeStamp
        {
            private readonly DateTime? time;

            internal TimeStamp(SignerInfo signer)
            {
                foreach (CryptographicAttributeObject attribute in signer.SignedAttributes)
                    if (attribute.Values.Count > 0 && attribute.Values[0] is Pkcs9SigningTime)
                        time = ((Pkcs9SigningTime)attribute.Values[0]).SigningTime.ToLocalTime();
            }

            public bool IsStampAvailable() { return time.HasValue; }
            public DateTime GetStampTime() { return time ?? DateTime.MinValue; }
        }

        private class Receivers : IReceivers
        {
            internal readonly List<X509Certificate2> List = new List<X509Certificate2>();

            public void Add(ICertificate recvCert)
            {
                Cert cert = recvCert as Cert;
                if (cert == null)
                    throw Error(ErrorCode.euErrBadParameter);
                List.Add(cert.X);
            }
        }

        private class SignIterator : ISignIterator
        {
            private readonly LibraryClass library;
            private IPrivateKey key;
            private MemoryStream data;

            internal SignIterator(LibraryClass library)
            {
                this.library = library;
            }

            public void Begin(IPrivateKey privateKey)
            {
                key = privateKey;
                data = new MemoryStream();
            }

            public void Continue(byte[] toBeSigned) { data.Write(toBeSigned, 0, toBeSigned.Length); }
            public byte[] End() { return library.SignData(key, false, data.ToArray()); }
        }

        private class VerifyIterator : IVerifyIterator
        {
            private readonly LibraryClass library;
            private byte[] signature;
            private MemoryStream data;

            internal VerifyIterator(LibraryClass library)
            {
                this.library = library;
            }

            public void Begin(byte[] signature)
            {
                this.signature = signature;
                data = new MemoryStream();
            }

            public void Continue(byte[] signedData) { data.Write(signedData, 0, signedData.Length); }

            public void End(bool forceCRLAndOCSPCheck, out ICertificate signerCert, out ITimeStamp timeStamp)
            {
                byte[] content;
                library.VerifyData(data.ToArray(), signature, forceCRLAndOCSPCheck, out content, out signerCert, out timeStamp);
            }
        }

        private class CertStorage : ICertStorage
        {
            private List<X509Certificate2> certificates = new List<X509Certificate2>();

            public void Refresh()
            {
                string folder = ConfigurationManager.AppSettings["PathToStore"];
                folder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Certificates") : folder);
                List<X509Certificate2> list = new List<X509Certificate2>();
                if (Directory.Exists(folder))
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        try
                        {
                            list.Add(new X509Certificate2(File.ReadAllBytes(file)));
                        }
                        catch (CryptographicException)
                        {
                            // not a certificate: the store holds other files too (lists of revoked certificates)
                        }
                    }
                certificates = list;
            }

            /// <summary>
            /// The store's certificate of a key's owner (the same public key), or null.
            /// </summary>
            internal X509Certificate2 FindOwner(X509Certificate2 key)
            {
                return certificates.Find(c => c.GetPublicKeyString() == key.GetPublicKeyString());
            }

            public void LoadFreshCRLs(IPrivateKey privateKey, bool forceDownload) { throw NotHere(); }
            public int GetFirst(bool filtered, SubjectType SubjectType, SubjSubType SubjSubType, out ICertificate certificate) { throw NotHere(); }
            public int GetNext(out ICertificate certificate) { throw NotHere(); }
            public void LoadCertificate(byte[] certificate) { throw NotHere(); }
            public void DeleteCertificate(ICertificate certificate) { throw NotHere(); }
            public void LoadCRL(byte[] certRevList, bool full) { throw NotHere(); }
            public ICertificate GetCertBySN(ICertificate issuer, byte[] SN) { throw NotHere(); }
            public void ForcedCRLLoad(IPrivateKey privateKey, bool bLoadFull, bool bLoadDelta) { throw NotHere(); }
            public void VerifyCRLSignature(byte[] certRevList, ICertificate issuerCert) { throw NotHere(); }
        }

        private class KeyCarriers : IKeyCarriers
        {
            private readonly CertStorage storage;

            internal KeyCarriers(CertStorage storage)
            {
                this.storage = storage;
            }

            private static void CheckType(int typeIndex)
            {
                if (typeIndex != 0)
                    throw Error(ErrorCode.euErrBadParameter);
            }

            private static string[] Devices(int typeIndex)
            {
                CheckType(typeIndex);
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Keys");
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pfx") : new string[0];
                Array.Sort(files, StringComparer.Ordinal);
                return files;
            }

            public int EnumTypes(int typeIndex, out string description)
            {
                description = typeIndex == 0 ? "Файлова система (каталог Keys)" : null;
                return typeIndex == 0 ? 0 : (int)ErrorCode.euErrEndOfEnum;
            }

            public bool DoesNeedLogin(int typeIndex)
            {
                CheckType(typeIndex);
                return false;
            }

            public int EnumDevices(int typeIndex, int devIndex, out string description)
            {
                string[] files = Devices(typeIndex);
                bool exists = devIndex >= 0 && devIndex < files.Length;
                description = exists ? Path.GetFileNameWithoutExtension(files[devIndex]) : null;
                return exists ? 0 : (int)ErrorCode.euErrEndOfEnum;
            }

            public IPrivateKey ReadPrivateKey(int typeIndex, int devIndex, string loginPass, string password)
            {
                string[] files = Devices(typeIndex);
                if (devIndex < 0 || devIndex >= files.Length)
                    throw Error(ErrorCode.euErrBadParameter);
                X509Certificate2 key;
                try
                {
                    key = new X509Certificate2(files[devIndex], password);
                }
                catch (CryptographicException)
                {
                    throw Error(ErrorCode.euErrKeyBadPrivateKey);
                }
                if (!key.HasPrivateKey)
                    throw Error(ErrorCode.euErrKeyBadPrivateKey);
                X509Certificate2 owner = storage.FindOwner(key);
                if (owner == null)
                    throw Error(ErrorCode.euErrCertNotFound);
                return new PrivateKey(key, owner);
            }

            public void ChangeKeyPassword(int typeIndex, int devIndex, string loginPass, string oldPassword, string newPassword) { throw NotHere(); }
            public IPrivateKey GetPrivateKeyFromBin(byte[] obj, string password) { throw NotHere(); }
            public IPrivateKey ReadPrivateKeyGUI() { throw NotHere(); }
            public byte[] GetPublicKeyID(int typeIndex, int devIndex, string loginPass, string password) { throw NotHere(); }
            public void WritePrivateKey(IPrivateKey privateKey, int typeIndex, int devIndex, string loginPass, string password) { throw NotHere(); }
            public IPrivateKey GeneratePrivateKey(bool bIsONB, int ECNum) { throw NotHere(); }
            public void WritePrivateKeyGUI(IPrivateKey privateKey) { throw NotHere(); }
        }
    }
}
