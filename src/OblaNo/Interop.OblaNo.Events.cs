using System;
using System.Runtime.InteropServices;
using System.Threading;
namespace OblaNo
{
    /// <summary>
    /// The library's user context (Initialize, SwitchContext, NewContext). The project calls none of
    /// its members and passes no context of its own, so none are declared; the IID is not known here,
    /// so the interface is not marked ComImport.
    /// </summary>
    public interface IPKIContext
    {
    }

    /// <summary>
    /// Coclass interface of LibraryClass: the same IID as ILibrary, together with the library's events.
    /// </summary>
    [ComImport, Guid("A8A4EF1B-3BF9-4444-9033-AF1F0443ACB7"), CoClass(typeof(LibraryClass))]
    public interface Library : ILibrary, _ILibraryEvents_Event
    {
    }

    /// <summary>
    /// Source (event) dispinterface of the library. The dispatch IDs follow the order of
    /// _ILibraryEvents_SinkHelper; the type library is not at hand to confirm them.
    /// </summary>
    [ComImport, Guid("616D9C17-EF63-4F02-B6A3-C91A051C9550"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ILibraryEvents
    {
        [DispId(1)]
        void CRLsDownload([In] int Error, [In, MarshalAs(UnmanagedType.BStr)] string Issuer, [In, MarshalAs(UnmanagedType.BStr)] string Distrib, [In, MarshalAs(UnmanagedType.BStr)] string Comment, [In, MarshalAs(UnmanagedType.BStr)] string CRLNumber);
        [DispId(2)]
        void OCSPRequest([In] int Error, [In, MarshalAs(UnmanagedType.BStr)] string Problem, [In, MarshalAs(UnmanagedType.BStr)] string Problem2, [In, MarshalAs(UnmanagedType.BStr)] string Comment, [In, MarshalAs(UnmanagedType.BStr)] string Responder, [In, MarshalAs(UnmanagedType.BStr)] string CertSerial);
        [DispId(3)]
        void TSPRequest([In] int Error, [In, MarshalAs(UnmanagedType.BStr)] string Problem, [In, MarshalAs(UnmanagedType.BStr)] string Problem2, [In, MarshalAs(UnmanagedType.BStr)] string Comment, [In, MarshalAs(UnmanagedType.Struct)] object oInfo);
        [DispId(4)]
        void ErrorLog([In] int apiCode, [In] int errCode, [In] int extData, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] byte[] description);
    }

    [ComEventInterface(typeof(_ILibraryEvents), typeof(_ILibraryEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ILibraryEvents_Event
    {
        event _ILibraryEvents_CRLsDownloadEventHandler CRLsDownload;
        event _ILibraryEvents_OCSPRequestEventHandler OCSPRequest;
        event _ILibraryEvents_TSPRequestEventHandler TSPRequest;
        event _ILibraryEvents_ErrorLogEventHandler ErrorLog;
    }

    [ComVisible(false)]
    public delegate void _ILibraryEvents_CRLsDownloadEventHandler(int Error, string Issuer, string Distrib, string Comment, string CRLNumber);
    [ComVisible(false)]
    public delegate void _ILibraryEvents_OCSPRequestEventHandler(int Error, string Problem, string Problem2, string Comment, string Responder, string CertSerial);
    [ComVisible(false)]
    public delegate void _ILibraryEvents_TSPRequestEventHandler(int Error, string Problem, string Problem2, string Comment, object oInfo);

    internal sealed partial class _ILibraryEvents_EventProvider
    {
        event _ILibraryEvents_CRLsDownloadEventHandler _ILibraryEvents_Event.CRLsDownload { add { add_CRLsDownload(value); } remove { remove_CRLsDownload(value); } }
        event _ILibraryEvents_OCSPRequestEventHandler _ILibraryEvents_Event.OCSPRequest { add { add_OCSPRequest(value); } remove { remove_OCSPRequest(value); } }
        event _ILibraryEvents_TSPRequestEventHandler _ILibraryEvents_Event.TSPRequest { add { add_TSPRequest(value); } remove { remove_TSPRequest(value); } }
        event _ILibraryEvents_ErrorLogEventHandler _ILibraryEvents_Event.ErrorLog { add { add_ErrorLog(value); } remove { remove_ErrorLog(value); } }

        /// <summary>
        /// Detaches every sink still advised and releases the connection point (also run by Dispose).
        /// </summary>
        ~_ILibraryEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_ILibraryEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
