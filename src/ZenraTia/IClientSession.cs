/*
 * Declares the client side of a two-step exchange over COM, extending ISession. Step1 builds
 * outgoing data from a private key, and Step2 takes the received reply and also yields the server
 * certificate. SaveContext exports the session state as a VARIANT, and LoadContext restores it
 * with a private key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("7F066C3F-7DFE-4A85-8F0E-E98BE90995BF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientSession : ISession
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IsInitialized();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SaveContext();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadContext(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey,
            [In] [MarshalAs(UnmanagedType.Struct)] object context);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Step1(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey);

        /// <summary>
        /// Step2 takes no key, so it depends on state the session kept from Step1 or from
        /// LoadContext.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Step2(
            [In] [MarshalAs(UnmanagedType.Struct)] object recvData,
            [MarshalAs(UnmanagedType.Interface)] out ICertificate serverCert);

    }
}
