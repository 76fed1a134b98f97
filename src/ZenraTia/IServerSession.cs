/*
 * Declares the server side of a COM session created by ILibrary.NewServerSession. Step1 takes a
 * key and received data, returns a VARIANT and outputs the client certificate; Step2 takes further
 * received data and returns nothing. The first three members repeat ISession because a ComImport
 * interface's vtable holds only the members it declares itself, in slot order.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("70619988-2C3C-480D-AF5F-66F17A407843")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IServerSession : ISession
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void IsInitialized();
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object SaveContext();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void LoadContext([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object context);
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object Step1([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IPrivateKey privateKey, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object recvData, [MarshalAsAttribute(UnmanagedType.Interface)] out ICertificate clientCert);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Step2([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object recvData);
    }
}
