/*
 * Declares a COM interface for listing key media types and devices by index, reading a private key
 * from a device, changing its password and checking a password. A device is addressed by a type
 * index plus a device index, the same pair that ReadPrivateKey and ChangeKeyPassword take.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("0892FA68-2C67-49A8-B7C7-3EF74AF3F0EB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IKeyCarriers
    {
        /// <summary>
        /// EnumTypes and EnumDevices take the index to query and return an int from the COM retval
        /// together with a description string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int EnumTypes(
            [In] int typeIndex,
            [MarshalAs(UnmanagedType.BStr)] out string description);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool DoesNeedLogin([In] int typeIndex);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int EnumDevices(
            [In] int typeIndex,
            [In] int devIndex,
            [MarshalAs(UnmanagedType.BStr)] out string description);

        /// <summary>
        /// Returns the key as IPrivateKey, the type that LoadFreshCRLs, LoadContext, Step1 and the
        /// iterators' Begin methods take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrivateKey ReadPrivateKey(
            [In] int typeIndex,
            [In] int devIndex,
            [In] [MarshalAs(UnmanagedType.BStr)] string loginPass,
            [In] [MarshalAs(UnmanagedType.BStr)] string password);

        /// <summary>
        /// Takes the login value and both passwords as BSTRs and returns nothing, so a rejected
        /// change shows only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ChangeKeyPassword(
            [In] int typeIndex,
            [In] int devIndex,
            [In] [MarshalAs(UnmanagedType.BStr)] string loginPass,
            [In] [MarshalAs(UnmanagedType.BStr)] string oldPassword,
            [In] [MarshalAs(UnmanagedType.BStr)] string newPassword);

        /// <summary>
        /// Takes only the password, with no type or device index, and returns the COM method's int
        /// retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int PasswordFilter([In] [MarshalAs(UnmanagedType.BStr)] string password);
    }
}
