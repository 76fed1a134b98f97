/*
 * Declares a COM interface over a certificate store: refreshing, loading CRLs, filtered
 * enumeration, loading and deleting certificates, and an LDAP check. The void methods report
 * success or failure only through their HRESULT, which .NET turns into an exception on failure.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    [ComImport]
    [Guid("8A539C7C-483C-4358-8007-C8D8142E6024")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICertStorage
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Refresh();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadFreshCRLs([In] [MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] bool forceDownload);

        /// <summary>
        /// Only GetFirst carries the filter and subject type arguments. The store object must
        /// therefore keep them as enumeration state for the GetNext calls that follow, so start
        /// each pass with GetFirst.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetFirst([In] bool filtered,
            [In] [ComAliasName("ZenraTia.SubjectType")] SubjectType SubjectType,
            [In] [ComAliasName("ZenraTia.SubjSubType")] SubjSubType SubjSubType,
            [MarshalAs(UnmanagedType.Interface)] out ICertificate certificate);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetNext([MarshalAs(UnmanagedType.Interface)] out ICertificate certificate);

        /// <summary>
        /// The certificate goes in as a VARIANT built from the managed object; LoadCRL does the
        /// same with its list and adds the full flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadCertificate([In] [MarshalAs(UnmanagedType.Struct)] object certificate);

        /// <summary>
        /// Deletion takes the certificate interface itself, such as one obtained from GetFirst or
        /// GetNext, rather than its binary form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteCertificate([In] [MarshalAs(UnmanagedType.Interface)] ICertificate certificate);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadCRL([In] [MarshalAs(UnmanagedType.Struct)] object certRevList, [In] bool full);

        /// <summary>
        /// Returns nothing, so the outcome shows only as whether the call throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IsLDAPServerAvaible();
    }
}
