/*
 * Declares the top-level COM interface of a native cryptographic library, which managed code uses
 * to reach the other interfaces in this namespace. Factory calls return certificate, key-carrier,
 * CRL and time-stamp objects, along with sessions, receiver lists and Begin/Continue/End
 * iterators. One-shot calls hash, sign, verify, envelop, develop, encrypt and decrypt data passed
 * as VARIANTs. Keys and sessions returned by one call are passed back as arguments to others. No
 * member sets PreserveSig, so when the native side returns a failing HRESULT, the caller gets an
 * exception instead of a return code.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The GUID is the interface ID the runtime asks the native object for, so it has to match the
    /// native definition. ComImport marks the type as implemented outside managed code.
    /// </summary>
    [GuidAttribute("66CB7094-0BE3-4EE2-9294-8FF687E1E504")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ILibrary
    {
        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and frees it, so callers
        /// hold only the managed copy.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string GetVersion();
        
        /// <summary>
        /// rootKey is passed as the RegKeyRoot enumeration, and its ComAliasName keeps that type's
        /// type library name. path is passed as a BSTR built for the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Initialize([InAttribute()] [ComAliasNameAttribute("ZenraTia.RegKeyRoot")] RegKeyRoot rootKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string path);
        
        /// <summary>
        /// This is an interface method, so it runs only when called through ILibrary; the garbage
        /// collector never calls it as a finalizer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Finalize();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetProxyAuthInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string userLogin, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string password);
        
        /// <summary>
        /// Interface results arrive wrapped in runtime callable wrappers. The native object stays
        /// alive until its wrapper is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IKeyCarriers GetKeyCarriers();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICertStorage GetCertStorage();
        
        /// <summary>
        /// binary is marshaled as a VARIANT, so the managed value is converted by the standard
        /// VARIANT rules.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICertificate CertificateFromBin([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object binary);
        
        /// <summary>
        /// The returned server session derives from ISession, so it can go to EncryptData and
        /// DecryptData as well as through Step1 and Step2.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IServerSession NewServerSession([InAttribute()] int expireTime);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IClientSession NewClientSession([InAttribute()] int expireTime);
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object HashData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object dataToHash);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IHashIterator NewHashIterator();
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object SignData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toBeSigned);
        
        /// <summary>
        /// ISignIterator takes the same inputs as SignData, a key and the data to be signed, but
        /// spread over Begin, Continue and End.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ISignIterator NewSignIterator();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICertificate GetSignerInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object signature);
        
        /// <summary>
        /// Nothing is returned. The signer certificate and time stamp come back through the out
        /// parameters, and a rejected input can only show up as a thrown exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void VerifyData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object signedData, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object signature, [MarshalAsAttribute(UnmanagedType.Interface)] out ICertificate signerCert, [MarshalAsAttribute(UnmanagedType.Interface)] out ITimeStamp timeStamp);
        
        /// <summary>
        /// IVerifyIterator takes VerifyData's signature and signed data in separate calls and
        /// returns the same two out values from End.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IVerifyIterator NewVerifyIterator();
        
        /// <summary>
        /// Fill the result with IReceivers.Add, then pass it to EnvelopData or
        /// EnvelopEncryptionData.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IReceivers NewReceivers();
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object EnvelopData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toEnvelop, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IReceivers receivers);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IEnvelopIterator NewEnvelopIterator();
        
        /// <summary>
        /// IsReceiverOf, GetSenderInfo and DevelopData all take the same key and envelope pair.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsReceiverOf([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object envelope);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICertificate GetSenderInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object envelope);
        
        /// <summary>
        /// Here the content is the return value, and the sender certificate and time stamp are out
        /// parameters.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object DevelopData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object envelope, [MarshalAsAttribute(UnmanagedType.Interface)] out ICertificate senderCert, [MarshalAsAttribute(UnmanagedType.Interface)] out ITimeStamp timeStamp);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IDevelopIterator NewDevelopIterator();
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object EncryptData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ISession session, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toEncrypt);
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object DecryptData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ISession session, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toDecrypt);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICRLStorage GetCRLStorage();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ITimeStamp GetTimeStamp([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object signature);
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object EnvelopEncryptionData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toEnvelop, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IReceivers receivers);
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object SignDataInternal([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toBeSigned);
        
        /// <summary>
        /// Unlike VerifyData, this takes a single signedData value and returns data as an extra out
        /// parameter, next to the signer certificate and time stamp.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void VerifyDataInternal([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object signedData, [MarshalAsAttribute(UnmanagedType.Struct)] out object data, [MarshalAsAttribute(UnmanagedType.Interface)] out ICertificate signerCert, [MarshalAsAttribute(UnmanagedType.Interface)] out ITimeStamp timeStamp);
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object SignTimeStampedData([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toBeSigned);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetOfflineMode([InAttribute()] bool offline);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsOfflineMode();
    }
}
