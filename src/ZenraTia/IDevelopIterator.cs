/*
 * Declares a COM interface that processes enveloped data in pieces. Begin takes the private key
 * and the envelope and returns a certificate. Continue converts each further piece, and End closes
 * the sequence.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("DFAF7700-B79B-4FC3-AA86-AF89DF1F3683")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDevelopIterator
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICertificate Begin(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey,
            [In] [MarshalAs(UnmanagedType.Struct)] object envelope);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Continue([In] [MarshalAs(UnmanagedType.Struct)] object enveloped);

        /// <summary>
        /// Returns nothing, unlike IEnvelopIterator.End, so all output comes from Continue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void End();
    }
}
