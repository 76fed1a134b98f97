/*
 * Declares a COM interface for reading one certificate: issuer, subject, serial and common name as
 * strings, a binary export, a validity check, the subject fields and the usage periods. Strings
 * cross as BSTRs and become .NET strings, while the composite values arrive as VARIANTs unpacked
 * into object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("DA410466-F7BA-4731-99A7-28EDD7B8CE04")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICertificate
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIssuer();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSubject();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerial();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommonName();

        /// <summary>
        /// The VARIANT result's managed type depends on what the COM object puts in it, for example
        /// a byte array for a byte SAFEARRAY, so check it before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SaveToBin();

        /// <summary>
        /// Returns nothing; any verdict that the COM object reports as a failing HRESULT reaches
        /// the caller as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IsValid();

        /// <summary>
        /// Fills fourteen out strings in one call, in the declared order. Callers must supply a
        /// variable for each one, and the parameter order must match the COM method exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetSubjectInfo(
            [MarshalAs(UnmanagedType.BStr)] out string commonName,
            [MarshalAs(UnmanagedType.BStr)] out string country,
            [MarshalAs(UnmanagedType.BStr)] out string state,
            [MarshalAs(UnmanagedType.BStr)] out string locality,
            [MarshalAs(UnmanagedType.BStr)] out string orgName,
            [MarshalAs(UnmanagedType.BStr)] out string orgUnitName,
            [MarshalAs(UnmanagedType.BStr)] out string title,
            [MarshalAs(UnmanagedType.BStr)] out string surname,
            [MarshalAs(UnmanagedType.BStr)] out string givenName,
            [MarshalAs(UnmanagedType.BStr)] out string address,
            [MarshalAs(UnmanagedType.BStr)] out string eMailAddress,
            [MarshalAs(UnmanagedType.BStr)] out string dnsName,
            [MarshalAs(UnmanagedType.BStr)] out string phone,
            [MarshalAs(UnmanagedType.BStr)] out string specialCode);

        /// <summary>
        /// Four VARIANT outs: begin and end for the certificate, then begin and end for the private
        /// key. Their managed type follows the VARIANT type, such as DateTime for VT_DATE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetUsagePeriod(
            [MarshalAs(UnmanagedType.Struct)] out object certBegin,
            [MarshalAs(UnmanagedType.Struct)] out object certEnd,
            [MarshalAs(UnmanagedType.Struct)] out object pkeyBegin,
            [MarshalAs(UnmanagedType.Struct)] out object pkeyEnd);
    }
}
