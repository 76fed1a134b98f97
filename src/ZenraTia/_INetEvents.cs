using System;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    /// <summary>
    /// Registry root under which Initialize reads the library's settings. Nothing calls Initialize,
    /// so no root is named here.
    /// </summary>
    public enum RegKeyRoot
    {
    }

    /// <summary>
    /// Certificate-owner filters of ICertStorage.GetFirst. Nothing calls it, so no member is named
    /// here (the same library's later interop, OblaNo, lists them).
    /// </summary>
    public enum SubjectType
    {
    }

    public enum SubjSubType
    {
    }

    /// <summary>
    /// Source (event) dispinterface; its ID is the one _INetEvents_EventProvider.Init looks up.
    /// </summary>
    [ComImport, Guid("4AB04638-F5F1-4563-9C85-3C201DC438CC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _INetEvents
    {
        void CRLsDownload(int code, [MarshalAs(UnmanagedType.BStr)] string param1, [MarshalAs(UnmanagedType.BStr)] string param2, [MarshalAs(UnmanagedType.BStr)] string param3, [MarshalAs(UnmanagedType.BStr)] string param4);
        void LDAPAccess(int code, [MarshalAs(UnmanagedType.BStr)] string param1, [MarshalAs(UnmanagedType.BStr)] string param2, [MarshalAs(UnmanagedType.BStr)] string param3, [MarshalAs(UnmanagedType.BStr)] string param4);
        void TSPRequest(int code, [MarshalAs(UnmanagedType.BStr)] string param1, [MarshalAs(UnmanagedType.BStr)] string param2, [MarshalAs(UnmanagedType.BStr)] string param3, [MarshalAs(UnmanagedType.Struct)] object param4);
        void OCSPRequest(int code, [MarshalAs(UnmanagedType.BStr)] string param1, [MarshalAs(UnmanagedType.BStr)] string param2, [MarshalAs(UnmanagedType.BStr)] string param3, [MarshalAs(UnmanagedType.BStr)] string param4, [MarshalAs(UnmanagedType.BStr)] string param5);
    }

    [ComEventInterface(typeof(_INetEvents), typeof(_INetEvents_EventProvider)), ComVisible(false)]
    public interface _INetEvents_Event
    {
        event _INetEvents_CRLsDownloadEventHandler CRLsDownload;
        event _INetEvents_LDAPAccessEventHandler LDAPAccess;
        event _INetEvents_TSPRequestEventHandler TSPRequest;
        event _INetEvents_OCSPRequestEventHandler OCSPRequest;
    }

    public delegate void _INetEvents_CRLsDownloadEventHandler(int code, string param1, string param2, string param3, string param4);
    public delegate void _INetEvents_LDAPAccessEventHandler(int code, string param1, string param2, string param3, string param4);
    public delegate void _INetEvents_TSPRequestEventHandler(int code, string param1, string param2, string param3, object param4);
    public delegate void _INetEvents_OCSPRequestEventHandler(int code, string param1, string param2, string param3, string param4, string param5);

    internal sealed partial class _INetEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose (a plain method, not the destructor): unadvises every helper still
        /// attached and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_INetEvents_SinkHelper sh in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
