/*
 * Declares managed views of COM interfaces that an unmanaged library implements, covering private
 * keys, recipient lists, stateful sessions, streamed signing and verification, and timestamps.
 * Every method is marked as runtime-implemented, so each call is dispatched through the COM
 * object's vtable rather than into managed code. The order in which members are declared therefore
 * sets their slots. Objects pass between these interfaces: an IPrivateKey goes into sessions and
 * sign iterators, and ICertificate objects come back from GetOwner, Step1 and IVerifyIterator.End.
 * Byte arrays cross as automation SAFEARRAYs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace OblaNo
{
    /// <summary>
    /// Member order here must match the native interface layout. Reordering or inserting a method
    /// shifts every later slot, so calls would reach the wrong native function.
    /// </summary>
    [ComImport, Guid("C59F0E91-6C3C-4817-BA78-6C41870E9CA2"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPrivateKey
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetUsagePeriod(out DateTime certBegin, out DateTime certEnd, out DateTime pkeyBegin, out DateTime pkeyEnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICertificate GetOwner();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        byte[] SaveToBin([In, MarshalAs(UnmanagedType.BStr)] string password);
    }
    [ComImport, Guid("71F3EB25-0425-4076-B5DC-BFC28050265E"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IReceivers
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] ICertificate recvCert);
    }
    [ComImport, Guid("6D29DF4C-BB0D-4A4D-A08B-9F812A356FFF"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IServerSession : ISession
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void LoadContext([In, MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] byte[] context);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new byte[] SaveContext();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new bool IsInitialized();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        byte[] Step1([In, MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] byte[] recvData, [MarshalAs(UnmanagedType.Interface)] out ICertificate clientCert);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Step2([In] byte[] recvData);
    }
    [ComImport, Guid("FF1A40A0-F857-489C-8735-E3E1D1BAB2C6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISession
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadContext([In, MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] byte[] context);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        byte[] SaveContext();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsInitialized();
    }
    [ComImport, Guid("9F06F792-E36B-46A9-8664-3200225697DE"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISignIterator
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Begin([In, MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Continue([In] byte[] toBeSigned);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        byte[] End();
    }
    [ComImport, Guid("4DC2189A-0F0A-4FB7-BF7D-BB6D178D2201"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ITimeStamp
    {
        /// <summary>
        /// Lets a caller test whether a stamp is present before reading its time with GetStampTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsStampAvailable();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        DateTime GetStampTime();
    }
    [ComImport, Guid("BA54DB8F-1AED-4FB5-A9A5-7E6EE5D311EF"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IVerifyIterator
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Begin([In] byte[] signature);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Continue([In] byte[] signedData);
        /// <summary>
        /// The flag asks for CRL and OCSP revocation checks, and the call outputs both the signer
        /// certificate and a timestamp object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void End([In] bool forceCRLAndOCSPCheck, [MarshalAs(UnmanagedType.Interface)] out ICertificate signerCert, [MarshalAs(UnmanagedType.Interface)] out ITimeStamp timeStamp);
    }
}
