/*
 * Declares a COM key object that ILibrary's hashing, signing, enveloping and session calls take as
 * input.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("D98F6658-FFEF-4623-80CC-619C183FEE67")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IPrivateKey
    {
        /// <summary>
        /// The four VARIANT outs give separate begin and end values for the certificate and for the
        /// private key.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetUsagePeriod([MarshalAsAttribute(UnmanagedType.Struct)] out object certBegin, [MarshalAsAttribute(UnmanagedType.Struct)] out object certEnd, [MarshalAsAttribute(UnmanagedType.Struct)] out object pkeyBegin, [MarshalAsAttribute(UnmanagedType.Struct)] out object pkeyEnd);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        ICertificate GetOwner();
    }
}
