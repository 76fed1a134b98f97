/*
 * Declares a COM interface, called through its IUnknown vtable, for walking a stored list one
 * entry at a time. GetFirst starts the walk and GetNext continues it, each reporting an issuer, a
 * number and two time values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("0F86DD1D-9797-42A3-A566-D1FB93448769")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICRLStorage
    {
        /// <summary>
        /// The int result is the COM method's retval. The two time values arrive as VARIANTs
        /// unpacked into object, so check their runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetFirst(
            [MarshalAs(UnmanagedType.BStr)] out string issuer,
            out int crlNumber,
            [MarshalAs(UnmanagedType.Struct)] out object thisUpdate,
            [MarshalAs(UnmanagedType.Struct)] out object nextUpdate);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetNext(
            [MarshalAs(UnmanagedType.BStr)] out string issuer,
            out int crlNumber,
            [MarshalAs(UnmanagedType.Struct)] out object thisUpdate,
            [MarshalAs(UnmanagedType.Struct)] out object nextUpdate);
    }
}
