namespace OblaNo {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	///An entity for key management
	/// </summary>
	[ComImport()]
	[Guid("4FB897FA-AEC3-496E-9C75-E9B2890A4E12")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IKeyCarriers {
		
		/// <summary>
		/// Without PreserveSig, a failing HRESULT is thrown as a COMException, and the int seen
		/// here is the native [out, retval] value. The description comes back as a BSTR that the
		/// marshaler frees after copying it into a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int EnumTypes(
			[In()] int typeIndex, 
			[MarshalAs(UnmanagedType.BStr)] out string description);
		
		/// <summary>
		/// In a COM interface method, bool is marshaled as a two-byte VARIANT_BOOL by default, not
		/// as a four-byte Win32 BOOL. Changing it with MarshalAs would break the call unless the
		/// native signature changes too.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoesNeedLogin(
			[In()] int typeIndex);
		
		/// <summary>
		/// The device index is taken within the carrier type picked by typeIndex, so both values
		/// must come from the same enumeration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int EnumDevices(
			[In()] int typeIndex, 
			[In()] int devIndex, 
			[MarshalAs(UnmanagedType.BStr)] out string description);
		
		/// <summary>
		/// The returned interface is wrapped in a runtime callable wrapper. The native object stays
		/// alive until that wrapper is released or collected.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IPrivateKey ReadPrivateKey(
			[In()] int typeIndex, 
			[In()] int devIndex, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string loginPass, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string password);
		
		/// <summary>
		/// The login pass and the old password are separate arguments, as in ReadPrivateKey for the
		/// same carrier and device.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ChangeKeyPassword(
			[In()] int typeIndex, 
			[In()] int devIndex, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string loginPass, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string oldPassword, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string newPassword);
		
		/// <summary>
		/// A byte[] with no MarshalAs is marshaled as a SAFEARRAY of bytes in COM interop, so the
		/// native side receives the whole buffer along with its length.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IPrivateKey GetPrivateKeyFromBin(
			[In()] byte[] obj, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string password);
		
		/// <summary>
		/// This overload takes no carrier or device indexes, unlike ReadPrivateKey.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IPrivateKey ReadPrivateKeyGUI();
		
		/// <summary>
		/// The result is a managed copy of a native SAFEARRAY. Changing it has no effect on the
		/// native key.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] GetPublicKeyID(
			[In()] int typeIndex, 
			[In()] int devIndex, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string loginPass, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string password);
		
		/// <summary>
		/// The key object crosses as an interface pointer. A key created by GeneratePrivateKey or
		/// read from a carrier can be passed back in here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WritePrivateKey(
			[In()] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, 
			[In()] int typeIndex, 
			[In()] int devIndex, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string loginPass, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string password);
		
		/// <summary>
		/// Both arguments go to native code as they are. The managed side checks neither value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IPrivateKey GeneratePrivateKey(
			[In()] bool bIsONB, 
			[In()] int ECNum);
		
		/// <summary>
		/// This is the counterpart of WritePrivateKey that takes no carrier, device or password
		/// arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WritePrivateKeyGUI(
			[In()] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey);
	}

	
	/// <summary>
	/// Because this interface derives from IUnknown, the runtime calls its methods by position in
	/// the native vtable. Adding, removing or reordering members here shifts every later slot, so
	/// the managed declaration must keep the native order exactly.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("A8A4EF1B-3BF9-4444-9033-AF1F0443ACB7")]
	public interface ILibrary {
		
		/// <summary>
		/// The argument order differs from SignData, where bInternal comes before the data.
		/// Positional calls must follow each declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] SignTimeStampedData(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey, 
			[In()] byte[] toBeSigned, 
			[In()] bool bInternal);
		
		/// <summary>
		///Sets false for online, true for offline mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetOfflineMode(
			[In()] bool offline);
		
		/// <summary>
		///True for offline, false for online mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsOfflineMode();
		
		/// <summary>
		///Allocates new decrypting job.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IDecryptIterator NewDecryptIterator(
			[MarshalAs(UnmanagedType.Interface)] [In()] ISession session);
		
		/// <summary>
		/// Takes a session, as NewDecryptIterator does. The session given here decides which
		/// session the encrypting job is tied to.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEncryptIterator NewEncryptIterator(
			[MarshalAs(UnmanagedType.Interface)] [In()] ISession session);
		
		/// <summary>
		///Gets library version number.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetVersion();
		
		/// <summary>
		///Initializes library for use in user context.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPKIContext context);
		
		/// <summary>
		/// This is a COM vtable slot, not the managed finalizer. The CLR never calls it, so it runs
		/// only when the caller invokes it through the interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Finalize();
		
		/// <summary>
		///Sets web proxy server user and password.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetProxyAuthInfo(
			[In()] [MarshalAs(UnmanagedType.BStr)] string userLogin, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string password);
		
		/// <summary>
		///Returns key carriers operator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IKeyCarriers GetKeyCarriers();
		
		/// <summary>
		///Returns certificate storage object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICertStorage GetCertStorage();
		
		/// <summary>
		///Creates a certificate object from certificate binary.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICertificate CertificateFromBin(
			[In()] byte[] binary);
		
		/// <summary>
		///Allocates new server session.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IServerSession NewServerSession(
			[In()] int expireTime);
		
		/// <summary>
		///Allocates new client session.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IClientSession NewClientSession(
			[In()] int expireTime);
		
		/// <summary>
		/// The private key is passed as well as the data, so the hash depends on the native key
		/// object and not only on the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] HashData(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey, 
			[In()] byte[] dataToHash);
		
		/// <summary>
		///Allocates new hashing job.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IHashIterator NewHashIterator();
		
		/// <summary>
		///Signs data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] SignData(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey, 
			[In()] bool bInternal, 
			[In()] byte[] toBeSigned);
		
		/// <summary>
		///Allocates new signing job.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ISignIterator NewSignIterator();
		
		/// <summary>
		///Retrieves the signer information.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICertificate GetSignerInfo(
			[In()] byte[] signature);
		
		/// <summary>
		/// The results come back through out parameters rather than a return value. A failed
		/// verification surfaces as a COMException carrying the native HRESULT, and the out values
		/// should not be used after that.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VerifyData(
			[In()] byte[] rawData, 
			[In()] byte[] signature, 
			[In()] bool forceCRLAndOCSPCheck, 
			out byte[] outRawData, 
			[MarshalAs(UnmanagedType.Interface)] out ICertificate signerCert, 
			[MarshalAs(UnmanagedType.Interface)] out ITimeStamp timeStamp);
		
		/// <summary>
		///Allocates new verifying job.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IVerifyIterator NewVerifyIterator();
		
		/// <summary>
		///Allocates a receivers list object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IReceivers NewReceivers();
		
		/// <summary>
		///Envelops data using private key and receiver list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] EnvelopData(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey, 
			[In()] byte[] toEnvelop, 
			[MarshalAs(UnmanagedType.Interface)] [In()] IReceivers receivers, 
			[In()] bool bWithSign);
		
		/// <summary>
		///Checks if private owner is receiver of envelope.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsReceiverOf(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey, 
			[In()] byte[] envelope);
		
		/// <summary>
		///Retrieves the sender info.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICertificate GetSenderInfo(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey, 
			[In()] byte[] envelope);
		
		/// <summary>
		///Opens envelopes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] DevelopData(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey, 
			[In()] byte[] envelope, 
			[MarshalAs(UnmanagedType.Interface)] out ICertificate senderCert, 
			[MarshalAs(UnmanagedType.Interface)] out ITimeStamp timeStamp);
		
		/// <summary>
		///Protects data by password. Same password is needed to decrypt the data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] ProtectData(
			[In()] [MarshalAs(UnmanagedType.BStr)] string password, 
			[In()] byte[] toEncrypt);
		
		/// <summary>
		///Unprotects data, protected by password using ProtectData() method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] UnprotectData(
			[In()] [MarshalAs(UnmanagedType.BStr)] string password, 
			[In()] byte[] toDecrypt);
		
		/// <summary>
		///Retrieves timestamp data.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ITimeStamp GetTimeStamp(
			[In()] byte[] signature);
		
		/// <summary>
		///Switches context of library to new user.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SwitchContext(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPKIContext context);
		
		/// <summary>
		///Creates new context.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IPKIContext NewContext();
		
		/// <summary>
		/// Only data encrypted under the same session by EncryptData is expected to decrypt here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] DecryptData(
			[MarshalAs(UnmanagedType.Interface)] [In()] ISession session, 
			[In()] byte[] toDecrypt);
		
		/// <summary>
		/// Each call is one whole buffer. For streamed data, use the iterator from
		/// NewEncryptIterator with the same session.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] EncryptData(
			[MarshalAs(UnmanagedType.Interface)] [In()] ISession session, 
			[In()] byte[] toEncrypt);
		
		/// <summary>
		/// The returned storage is a COM object. Its lifetime follows the runtime callable wrapper,
		/// not this library object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICRLStorage GetCRLStorage();
		
		/// <summary>
		///Retrieves a new envelope iterator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnvelopIterator NewEnvelopIterator();
		
		/// <summary>
		///Obtains new develop iterator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IDevelopIterator NewDevelopIterator();
		
		/// <summary>
		///Generates certification request.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		byte[] GenCertSignRequest(
			[MarshalAs(UnmanagedType.Interface)] [In()] IPrivateKey privateKey);
		
		/// <summary>
		/// This call takes no arguments and returns nothing. Any failure shows up only as a thrown
		/// COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PackUsersCertificates();
		
		/// <summary>
		///Retrieves description of error code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetErrorDescription(
			[In()] int iErrCode);
		
		/// <summary>
		///Retrieves description of error region code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetErrorRegionDescription(
			[In()] int iRegCode);
	}
}
