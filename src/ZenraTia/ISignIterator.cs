/*
 * Declares an incremental signing interface returned by ILibrary.NewSignIterator. Begin takes the
 * private key, Continue takes data to be signed, and End returns the VARIANT result; these are the
 * same inputs SignData takes in one call.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("AD25C2E4-D5A8-4FE6-8E46-F5F6B9D30942")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ISignIterator
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Begin([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Continue([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object toBeSigned);
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object End();
    }
}
