/*
 * Declares a COM interface for producing enveloped data in pieces. Begin sets the private key and
 * receivers, each Continue returns output for its input, and End returns a final VARIANT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("2ED71A50-846B-4648-9D05-7DBA55F2E4FB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnvelopIterator
    {
        /// <summary>
        /// Begin returns nothing, so the key and receivers must be held inside the iterator for the
        /// Continue and End calls that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Begin(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey,
            [In] [MarshalAs(UnmanagedType.Interface)] IReceivers receivers);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Continue([In] [MarshalAs(UnmanagedType.Struct)] object toEnvelop);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object End();
    }
}
