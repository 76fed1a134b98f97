/*
 * Declares a COM time-stamp object returned by GetTimeStamp and by the verify and develop calls.
 * IsStampAvailable returns a bool, and GetStampTime returns a VARIANT.
 */
namespace ZenraTia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("3009CD06-012E-4FC5-B648-EFF6F09233BA")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ITimeStamp
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsStampAvailable();
        
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object GetStampTime();
    }
}
