/*
 * Declares the managed face of a native COM cryptographic library: two enums whose integer values
 * pass straight to the native side, the LibraryClass coclass, and the delegate for the error-log
 * event. Every method and event of LibraryClass is extern and runtime-implemented, so each call is
 * forwarded through COM interop. Byte data crosses as SAFEARRAYs of unsigned bytes, strings as
 * BSTRs, and interface results come back as runtime-callable wrappers around native objects. A
 * context is handed in through Initialize, and the context calls and later work use it. Work is
 * done either in one call on whole byte arrays or through the New*Iterator objects, and native
 * events reach managed handlers through the _ILibraryEvents source interface.
 */
namespace OblaNo
{
    //
    // Enum declarations
    //
    public enum SubjSubType : int
    {
        /// <summary>
        /// The numbers cross the COM boundary as plain ints. Renumbering a member changes what the
        /// native library receives.
        /// </summary>
        euSubjSubTypeNone = 0,
        /// <summary>
        /// Value 1. The members run 0 to 3 with no gaps, so a cast from an int in that range always
        /// lands on a named member.
        /// </summary>
        euSubjSubTypeCMP = 1,
        /// <summary>
        /// Value 2. A native int outside 0 to 3 still casts to SubjSubType without error, so a
        /// switch over this enum needs a default branch to catch unknown values.
        /// </summary>
        euSubjSubTypeTSP = 2,
        /// <summary>
        /// Value 3, the last member. A member added after it must take the value the native library
        /// uses for it, not simply the next number.
        /// </summary>
        euSubjSubTypeOCSP = 3,
    }; // enum SubjSubType


    //
    // Enum declarations
    //
    public enum SubjectType : int
    {
        /// <summary>
        /// The values must stay equal to the native ones, because the cast to int is all that
        /// connects them.
        /// </summary>
        euSubjectTypeNone = 0,
        /// <summary>
        /// Value 1. Like SubjSubType, this enum starts at 0 for "none", so default(SubjectType) is
        /// euSubjectTypeNone.
        /// </summary>
        euSubjectTypeCA = 1,
        /// <summary>
        /// Value 2.
        /// </summary>
        euSubjectTypeCAServer = 2,
        /// <summary>
        /// Value 3.
        /// </summary>
        euSubjectTypeRAAdmin = 3,
        /// <summary>
        /// Value 4.
        /// </summary>
        euSubjectTypeEndUser = 4,
        /// <summary>
        /// Value 5, the highest member. An int above it from the native side casts without error
        /// into an unnamed SubjectType value, so ToString gives the bare number for it.
        /// </summary>
        euSubjectTypeCAAdmin = 5,
    }; // enum SubjectType

    //
    // TypeDefs
    //
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("EF905FEB-B565-4C74-83F4-F8863DF2B5C6")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.ComSourceInterfaces("OblaNo._ILibraryEvents\0\0")]
    public class LibraryClass : ILibrary, Library, _ILibraryEvents_Event
    {

        /// <summary>
        /// The byte array result is marshalled as a SAFEARRAY of unsigned bytes. Any byte data
        /// works, because no text conversion takes place.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] SignTimeStampedData([System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] toBeSigned,
            [System.Runtime.InteropServices.In] bool bInternal);

        /// <summary>
        /// This sets the state that IsOfflineMode reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetOfflineMode(
            [System.Runtime.InteropServices.In] bool offline);

        /// <summary>
        /// Reads back the state written by SetOfflineMode. The return has no MarshalAs, so it uses
        /// COM's default bool marshalling, a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool IsOfflineMode();

        /// <summary>
        /// The step-by-step counterpart of DecryptData. It takes the same ISession argument, so the
        /// session must be the same kind that DecryptData would accept.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IDecryptIterator NewDecryptIterator(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ISession session);

        /// <summary>
        /// The step-by-step counterpart of EncryptData, bound to a session in the same way.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IEncryptIterator NewEncryptIterator(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ISession session);

        /// <summary>
        /// The native side allocates the BSTR. The interop marshaller copies it into a managed
        /// string and frees the native copy, so the caller has nothing to release.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern string GetVersion();

        /// <summary>
        /// The context passed here is the one SwitchContext and NewContext later work against.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Initialize(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPKIContext context);

        /// <summary>
        /// This is a COM call made explicitly after Initialize. It is declared virtual without
        /// override, so it is a separate slot and not the garbage collector's finalizer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Finalize();

        /// <summary>
        /// Both strings are marshalled as BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetProxyAuthInfo(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string userLogin,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);

        /// <summary>
        /// Returns a wrapper around a native object. The native reference is held until the wrapper
        /// is released with Marshal.ReleaseComObject or collected.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IKeyCarriers GetKeyCarriers();

        /// <summary>
        /// Returns the native certificate store object, held by its wrapper in the same way as
        /// GetKeyCarriers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern ICertStorage GetCertStorage();

        /// <summary>
        /// The managed array is copied into a SAFEARRAY for the call. The returned ICertificate is
        /// a separate native object, so later changes to the array do not reach it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern ICertificate CertificateFromBin(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] binary);

        /// <summary>
        /// expireTime goes to the native library as a 32-bit int.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IServerSession NewServerSession(
            [System.Runtime.InteropServices.In] int expireTime);

        /// <summary>
        /// Takes the same 32-bit expireTime as NewServerSession. Like every method here it has no
        /// PreserveSig, so a failed HRESULT is thrown as an exception and never returns a null
        /// session.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IClientSession NewClientSession(
            [System.Runtime.InteropServices.In] int expireTime);

        /// <summary>
        /// Unlike NewHashIterator, which takes no arguments, this one-call form takes privateKey
        /// along with the data. The whole input is copied into one SAFEARRAY.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] HashData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] dataToHash);

        /// <summary>
        /// Takes no key, unlike HashData. The iterator takes the data in parts, so a large input
        /// need not be held in one array.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IHashIterator NewHashIterator();

        /// <summary>
        /// bInternal comes before toBeSigned here, the reverse of SignTimeStampedData.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] SignData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey,
            [System.Runtime.InteropServices.In] bool bInternal,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] toBeSigned);

        /// <summary>
        /// Takes no private key at creation, unlike SignData, which needs privateKey in the same
        /// call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern ISignIterator NewSignIterator();

        /// <summary>
        /// The certificate is read from the signature bytes alone, without verification. VerifyData
        /// does the full check.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern ICertificate GetSignerInfo(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] signature);

        /// <summary>
        /// Failure is reported only by exception, because the method returns void and has no
        /// PreserveSig. A failed native HRESULT becomes a COMException, so a bad signature never
        /// reaches the out values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void VerifyData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] rawData,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] signature,
            [System.Runtime.InteropServices.In] bool forceCRLAndOCSPCheck,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] out byte[] outRawData,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out ICertificate signerCert,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out ITimeStamp timeStamp);

        /// <summary>
        /// The iterator methods hand back native objects for step-by-step work on data too large
        /// for a single array call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IVerifyIterator NewVerifyIterator();

        /// <summary>
        /// Returns a native collection object. EnvelopData is the call in this class that takes one
        /// as receivers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IReceivers NewReceivers();

        /// <summary>
        /// receivers comes from NewReceivers, and bWithSign chooses whether the envelope is also
        /// signed with privateKey.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] EnvelopData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] toEnvelop,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IReceivers receivers,
            [System.Runtime.InteropServices.In] bool bWithSign);

        /// <summary>
        /// A plain bool result that can be tested before DevelopData, so the envelope does not have
        /// to be opened to know whether the key can read it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool IsReceiverOf(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] envelope);

        /// <summary>
        /// Takes the same privateKey and envelope pair as IsReceiverOf. It returns only the
        /// sender's certificate, while DevelopData returns the opened data together with the sender
        /// certificate and the time stamp.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern ICertificate GetSenderInfo(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] envelope);

        /// <summary>
        /// Both out values are set by the native call, and errors surface as COMException as with
        /// VerifyData.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] DevelopData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] envelope,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out ICertificate senderCert,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out ITimeStamp timeStamp);

        /// <summary>
        /// ProtectData and UnprotectData must be given the same password for the data to come back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] ProtectData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] toEncrypt);

        /// <summary>
        /// The reverse of ProtectData. A failure in the native call, which covers a wrong password
        /// if the library reports it as a failed HRESULT, is thrown as an exception, because the
        /// method has no PreserveSig.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] UnprotectData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] toDecrypt);

        /// <summary>
        /// Reads the time stamp from the same signature bytes that GetSignerInfo reads the
        /// certificate from, without returning the signed data.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern ITimeStamp GetTimeStamp(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] signature);

        /// <summary>
        /// Later calls on this object use the context passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SwitchContext(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPKIContext context);

        /// <summary>
        /// IPKIContext declares no members, so managed code can do nothing with the returned object
        /// except pass it back to Initialize or SwitchContext.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IPKIContext NewContext();

        /// <summary>
        /// DecryptData needs the same session state that EncryptData used on the other side.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] DecryptData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ISession session,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] toDecrypt);

        /// <summary>
        /// Pairs with DecryptData through the session argument. The result is a new array, and
        /// toEncrypt is copied into a SAFEARRAY and not changed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] EncryptData(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ISession session,
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] toEncrypt);

        /// <summary>
        /// Returns the native object that holds certificate revocation lists. Its wrapper holds the
        /// native reference until it is released or collected.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern ICRLStorage GetCRLStorage();

        /// <summary>
        /// The step-by-step counterpart of EnvelopData.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IEnvelopIterator NewEnvelopIterator();

        /// <summary>
        /// The step-by-step counterpart of DevelopData.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern IDevelopIterator NewDevelopIterator();

        /// <summary>
        /// Builds the request bytes from privateKey alone, with no other input. The result is a new
        /// byte array copied out of the returned SAFEARRAY.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern byte[] GenCertSignRequest(
            [System.Runtime.InteropServices.In,
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrivateKey privateKey);

        /// <summary>
        /// Has no arguments and no result, so its effect shows only in the native library's own
        /// state. A failure surfaces as an exception, like every other call here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void PackUsersCertificates();

        /// <summary>
        /// iErrCode is the error value from the error-log event or a failed call.
        /// GetErrorRegionDescription takes the region code.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern string GetErrorDescription(
            [System.Runtime.InteropServices.In] int iErrCode);

        /// <summary>
        /// iRegCode matches the first argument of the ErrorLog event, named errorRegion in the
        /// delegate and apiCode in the dispinterface. Only the position ties them together.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern string GetErrorRegionDescription(
            [System.Runtime.InteropServices.In] int iRegCode);

        //
        // Events of the source interface _ILibraryEvents
        //
        public virtual extern event _ILibraryEvents_CRLsDownloadEventHandler CRLsDownload;

        /// <summary>
        /// Like the other extern events, adding a handler makes the runtime advise a sink on the
        /// native connection point. The handler is then called with the six OCSPRequest arguments
        /// each time the library raises it.
        /// </summary>
        public virtual extern event _ILibraryEvents_OCSPRequestEventHandler OCSPRequest;

        /// <summary>
        /// oInfo arrives as an object marshalled from a VARIANT, so its managed type depends on
        /// what the native side puts in it.
        /// </summary>
        public virtual extern event _ILibraryEvents_TSPRequestEventHandler TSPRequest;

        /// <summary>
        /// Uses the ErrorLog delegate declared below. Its errorData bytes come from a SAFEARRAY and
        /// are copied into a new managed array for each call.
        /// </summary>
        public virtual extern event _ILibraryEvents_ErrorLogEventHandler ErrorLog;
    }

    //
    // Delegate declarations
    //
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ILibraryEvents_ErrorLogEventHandler(
        [System.Runtime.InteropServices.In] int errorRegion,
        [System.Runtime.InteropServices.In] int error,
        [System.Runtime.InteropServices.In] int errorDataType,
        [System.Runtime.InteropServices.In,
        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] errorData);
}
