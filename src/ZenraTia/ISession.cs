/*
 * Declares the base COM session interface that EncryptData and DecryptData accept. SaveContext
 * returns a VARIANT, and LoadContext takes a key together with such a context. IsInitialized
 * returns nothing, so callers see only success or an exception.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("D2CD5685-0208-47A8-BA0C-7581FF4DAF15")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ISession
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void IsInitialized();
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object SaveContext();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void LoadContext([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object context);
    }
}
