/*
 * Declares a COM interface for hashing data supplied in pieces: Begin with a private key, Continue
 * with each piece, then End for the result as a VARIANT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("CD2E1681-8113-43FA-AA55-230E44F054DF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHashIterator
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Begin([In] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey);

        /// <summary>
        /// Continue returns nothing, so the state builds up inside the object until End hands back
        /// the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Continue([In] [MarshalAs(UnmanagedType.Struct)] object dataToHash);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object End();
    }
}
