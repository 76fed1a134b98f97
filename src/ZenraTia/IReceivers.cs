/*
 * Declares a COM receiver list from ILibrary.NewReceivers; each Add takes one certificate, and
 * EnvelopData and EnvelopEncryptionData take the list.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("CB697762-0CC5-4A8D-8ACC-B10B60F8D065")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IReceivers
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ICertificate recvCert);
    }
}
