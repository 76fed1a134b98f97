/*
 * Declares an incremental verify interface returned by ILibrary.NewVerifyIterator. Begin takes the
 * signature, Continue takes signed data, and End returns the signer certificate and time stamp
 * through out parameters. Continue returns nothing, so only End delivers results.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("F792F2D3-E2E7-46B2-A17A-4DCF86913D2A")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IVerifyIterator
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Begin([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object signature);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Continue([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object signedData);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void End([MarshalAsAttribute(UnmanagedType.Interface)] out ICertificate signerCert, [MarshalAsAttribute(UnmanagedType.Interface)] out ITimeStamp timeStamp);
    }
}
