/*
 * Connects a COM component's outgoing event interface to .NET delegates, and declares an error
 * code enumeration and several imported COM interfaces. The first handler added makes the event
 * provider find the event connection point on the wrapped container. Each added handler gets its
 * own sink helper, which is registered with Advise and kept with its cookie in one shared list.
 * The component then calls the sink's methods, and each sink forwards to the single delegate it
 * holds. Removing a handler unadvises its sink, and removing the last sink releases the connection
 * point so the next add starts over from Init.
 */
using OblaNo;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
namespace OblaNo
{
    /// <summary>
    /// Receives calls from the COM event source. With ClassInterface set to None, COM sees only the
    /// _ILibraryEvents interface it implements. The provider advises each instance separately and
    /// gives it only one delegate, so calls for the other three events reach it and return without
    /// doing anything.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ILibraryEvents_SinkHelper : _ILibraryEvents
    {
        /// <summary>
        /// Set only by add_CRLsDownload and stays null on helpers created for the other events.
        /// </summary>
        public _ILibraryEvents_CRLsDownloadEventHandler m_CRLsDownloadDelegate;

        /// <summary>
        /// Set only by add_OCSPRequest.
        /// </summary>
        public _ILibraryEvents_OCSPRequestEventHandler m_OCSPRequestDelegate;

        /// <summary>
        /// Set only by add_TSPRequest.
        /// </summary>
        public _ILibraryEvents_TSPRequestEventHandler m_TSPRequestDelegate;

        /// <summary>
        /// Set only by add_ErrorLog.
        /// </summary>
        public _ILibraryEvents_ErrorLogEventHandler m_ErrorLogDelegate;

        /// <summary>
        /// Cookie that Advise returned for this helper. The remove methods pass it to Unadvise, so
        /// it must belong to the registration that created this helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the COM source. The null check makes the call a no-op on a helper that was
        /// registered for another event.
        /// </summary>
        public void CRLsDownload(int Error, string Issuer, string Distrib, string Comment, string CRLNumber)
        {
            if (m_CRLsDownloadDelegate != null)
            {
                m_CRLsDownloadDelegate(Error, Issuer, Distrib, Comment, CRLNumber);
            }
        }

        public void OCSPRequest(int Error, string Problem, string Problem2, string Comment, string Responder, string CertSerial)
        {
            if (m_OCSPRequestDelegate != null)
            {
                m_OCSPRequestDelegate(Error, Problem, Problem2, Comment, Responder, CertSerial);
            }
        }

        /// <summary>
        /// oInfo arrives as an object and is passed on unchanged, with no cast or check here.
        /// </summary>
        public void TSPRequest(int Error, string Problem, string Problem2, string Comment, object oInfo)
        {
            if (m_TSPRequestDelegate != null)
            {
                m_TSPRequestDelegate(Error, Problem, Problem2, Comment, oInfo);
            }
        }

        /// <summary>
        /// description arrives as a byte array rather than a string and is forwarded as is.
        /// </summary>
        public void ErrorLog(int apiCode, int errCode, int extData, byte[] description)
        {
            if (m_ErrorLogDelegate != null)
            {
                m_ErrorLogDelegate(apiCode, errCode, extData, description);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks. The provider sets the cookie and one
        /// delegate right after Advise. These assignments repeat the values the fields would hold
        /// by default.
        /// </summary>
        internal _ILibraryEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_CRLsDownloadDelegate = null;
            m_OCSPRequestDelegate = null;
            m_TSPRequestDelegate = null;
            m_ErrorLogDelegate = null;
        }
    }

    internal sealed partial class _ILibraryEvents_EventProvider : _ILibraryEvents_Event, IDisposable
    {
        /// <summary>
        /// Object given to the constructor, cast to IConnectionPointContainer. Init queries it each
        /// time the connection point has to be found again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One list holds the sink helpers for all four events, so its size decides when the
        /// connection point is released. It is null before the first add and after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until the first add and again after the last handler is removed. Each add tests it
        /// to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only from the add methods, while they hold the provider lock. It finds the
        /// connection point for the event interface and starts a new empty sink list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid iID_ILibraryEvents;
            // These 16 bytes form the event interface ID passed to FindConnectionPoint, so they
            // must match the ID the component uses for its events.
            byte[] array = new byte[16];
            array[0] = 23;
            array[1] = 156;
            array[2] = 109;
            array[3] = 97;
            array[4] = 99;
            array[5] = 239;
            array[6] = 2;
            array[7] = 79;
            array[8] = 182;
            array[9] = 163;
            array[10] = 201;
            array[11] = 26;
            array[12] = 5;
            array[13] = 28;
            array[14] = 149;
            array[15] = 80;
            iID_ILibraryEvents = new Guid(array);
            m_ConnectionPointContainer.FindConnectionPoint(ref iID_ILibraryEvents, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink. Adding the same delegate twice therefore creates two
        /// registrations, each forwarding to it.
        /// </summary>
        public void add_CRLsDownload(_ILibraryEvents_CRLsDownloadEventHandler newDelegate)
        {
            // Locks on the provider itself, so adds and removes for all four events run one at a
            // time. The finally block releases the lock even if Init or Advise throws.
            Monitor.Enter(this);
            try
            {
                // Lazy setup. The first add, or the first add after the last remove, has to locate
                // the connection point before Advise can be called.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = new _ILibraryEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the delegate is stored and before the list Add. If it throws,
                // the helper never enters the list.
                m_ConnectionPoint.Advise(_ILibraryEvents_SinkHelper, out cookie);
                _ILibraryEvents_SinkHelper.m_dwCookie = cookie;
                _ILibraryEvents_SinkHelper.m_CRLsDownloadDelegate = newDelegate;
                // The list keeps the helper reachable and holds its cookie for the later Unadvise.
                m_aEventSinkHelpers.Add(_ILibraryEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first sink whose CRLs delegate equals oldDelegate, which for delegates means
        /// the same target and method, and unregisters only that one. A delegate that is not found,
        /// or a remove before any add, changes nothing.
        /// </summary>
        public void remove_CRLsDownload(_ILibraryEvents_CRLsDownloadEventHandler oldDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    // count is taken before the removal and includes the sinks for every event,
                    // not just this one.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = (_ILibraryEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (_ILibraryEvents_SinkHelper.m_CRLsDownloadDelegate != null && (_ILibraryEvents_SinkHelper.m_CRLsDownloadDelegate.Equals(oldDelegate) ? true : false))
                        {
                            // The loop breaks right after this removal, so the shift of later
                            // items cannot cause one to be skipped.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(_ILibraryEvents_SinkHelper.m_dwCookie);
                            // count > 1 means other sinks remain. Example: one CRLs handler and
                            // one ErrorLog handler give count 2, so removing the CRLs one keeps
                            // the connection point. Removing the ErrorLog one afterwards sees
                            // count 1 and tears it down.
                            if (count > 1)
                            {
                                break;
                            }
                            // The last sink is gone, so the connection point is released. Both
                            // fields are nulled so the next add calls Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_CRLsDownload, except the new sink carries the OCSP delegate.
        /// </summary>
        public void add_OCSPRequest(_ILibraryEvents_OCSPRequestEventHandler newDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = new _ILibraryEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ILibraryEvents_SinkHelper, out cookie);
                _ILibraryEvents_SinkHelper.m_dwCookie = cookie;
                _ILibraryEvents_SinkHelper.m_OCSPRequestDelegate = newDelegate;
                m_aEventSinkHelpers.Add(_ILibraryEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and teardown as remove_CRLsDownload, comparing each sink's OCSP delegate.
        /// </summary>
        public void remove_OCSPRequest(_ILibraryEvents_OCSPRequestEventHandler oldDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = (_ILibraryEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (_ILibraryEvents_SinkHelper.m_OCSPRequestDelegate != null && (_ILibraryEvents_SinkHelper.m_OCSPRequestDelegate.Equals(oldDelegate) ? true : false))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(_ILibraryEvents_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_CRLsDownload, except the new sink carries the TSP delegate.
        /// </summary>
        public void add_TSPRequest(_ILibraryEvents_TSPRequestEventHandler newDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = new _ILibraryEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ILibraryEvents_SinkHelper, out cookie);
                _ILibraryEvents_SinkHelper.m_dwCookie = cookie;
                _ILibraryEvents_SinkHelper.m_TSPRequestDelegate = newDelegate;
                m_aEventSinkHelpers.Add(_ILibraryEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and teardown as remove_CRLsDownload, comparing each sink's TSP delegate.
        /// </summary>
        public void remove_TSPRequest(_ILibraryEvents_TSPRequestEventHandler oldDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = (_ILibraryEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (_ILibraryEvents_SinkHelper.m_TSPRequestDelegate != null && (_ILibraryEvents_SinkHelper.m_TSPRequestDelegate.Equals(oldDelegate) ? true : false))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(_ILibraryEvents_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_CRLsDownload, except the new sink carries the error log delegate.
        /// </summary>
        public void add_ErrorLog(_ILibraryEvents_ErrorLogEventHandler newDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = new _ILibraryEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(_ILibraryEvents_SinkHelper, out cookie);
                _ILibraryEvents_SinkHelper.m_dwCookie = cookie;
                _ILibraryEvents_SinkHelper.m_ErrorLogDelegate = newDelegate;
                m_aEventSinkHelpers.Add(_ILibraryEvents_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and teardown as remove_CRLsDownload, comparing each sink's error log
        /// delegate.
        /// </summary>
        public void remove_ErrorLog(_ILibraryEvents_ErrorLogEventHandler oldDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ILibraryEvents_SinkHelper _ILibraryEvents_SinkHelper = (_ILibraryEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (_ILibraryEvents_SinkHelper.m_ErrorLogDelegate != null && (_ILibraryEvents_SinkHelper.m_ErrorLogDelegate.Equals(oldDelegate) ? true : false))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(_ILibraryEvents_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast happens immediately, so an object without IConnectionPointContainer fails here
        /// with InvalidCastException. No connection point is looked up until the first add.
        /// </summary>
        public _ILibraryEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Invokes Finalize through reflection. Virtual dispatch runs the most derived Finalize
            // for this instance, and SuppressFinalize then keeps the garbage collector from
            // running it a second time.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// The underlying type is int, and every member except euErrNone is negative. The values have
    /// gaps, so casting an int from the component can give a value with no named member.
    /// Enum.IsDefined tells the two cases apart.
    /// </summary>
    public enum ErrorCode
    {
        euErrNone = 0,
        euErrUnknown = -2147155969,
        euErrNotInitialized = -2147221503,
        euErrBadParameter = -2147221502,
        euErrTransmitRequest = -2147221499,
        euErrMemoryAllocation = -2147221498,
        euErrEndOfEnum = -2147221497,
        euErrProxyNotAuth = -2147221496,
        euErrDownloadFile = -2147221494,
        euErrCanceledByGUI = -2147221492,
        euErrOfflineMode = -2147221491,
        euErrKeyMediasFailed = -2147221487,
        euErrKeyMediasAccessFailed = -2147221486,
        euErrKeyMediasReadFailed = -2147221485,
        euErrKeyMediasWriteFailed = -2147221484,
        euErrKeyMediasReadOnly = -2147221483,
        euErrKeyMediasDeleteFailed = -2147221482,
        euErrKeyMediasClearFailed = -2147221481,
        euErrKeyBadPrivateKey = -2147221480,
        euErrPKIFormatsFailed = -2147221471,
        euErrCSPFailed = -2147221470,
        euErrBadSignature = -2147221469,
        euErrAuthFailed = -2147221468,
        euErrNotReceiver = -2147221467,
        euErrStorageFailed = -2147221455,
        euErrBadCert = -2147221454,
        euErrCertNotFound = -2147221453,
        euErrInvalidCertTime = -2147221452,
        euErrCertInCRL = -2147221451,
        euErrBadCRL = -2147221450,
        euErrNoValidCRLs = -2147221449,
        euErrGetTimeStamp = -2147221439,
        euErrBadTimeStamp = -2147221438,
        euErrTSPCertNotFound = -2147221437,
        euErrGetOCSPStatus = -2147221423,
        euErrBadOCSPResponse = -2147221422,
        euErrCertBadByOCSP = -2147221421,
        euErrOCSPCertNotFound = -2147221420,
        euErrDifferentParamsForDH = -2147221248,
        euErrSharedKeyCreationFailed = -2147221247,
        euErrFileNotFound = -2147221246,
        euErrFileIO = -2147221245,
        euErrInvalidCertChain = -2147221244,
        euErrWrongCRLDistribPoints = -2147221243
    }

    /// <summary>
    /// COM reaches the methods of this and the other imported interfaces through vtable slots that
    /// follow the three IUnknown slots, in declaration order. Members must therefore not be
    /// reordered, inserted or removed.
    /// </summary>
    [ComImport, Guid("6988C74E-007F-47FE-A986-2ED288FB47D6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ICRLStorage
    {
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from the component is thrown as an exception, and
        /// the int is the method's retval, not the HRESULT. The issuer BSTR is converted and freed
        /// by the marshaler, and the DateTime outs travel as OLE dates.
        /// </summary>
        int GetFirst([MarshalAs(UnmanagedType.BStr)] out string issuer, out int crlNumber, out DateTime thisUpdate, out DateTime nextUpdate);

        /// <summary>
        /// Same signature as GetFirst and marshaled the same way. The component keeps the
        /// enumeration position between calls.
        /// </summary>
        int GetNext([MarshalAs(UnmanagedType.BStr)] out string issuer, out int crlNumber, out DateTime thisUpdate, out DateTime nextUpdate);
    }

    [ComImport, Guid("1655B1A8-9F1F-4CA2-B736-B6119CA63968"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ICertStorage
    {
        void Refresh();

        /// <summary>
        /// bool parameters on these COM interfaces marshal as VARIANT_BOOL by default, not as a
        /// four-byte BOOL.
        /// </summary>
        void LoadFreshCRLs([In][MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] bool forceDownload);

        /// <summary>
        /// The certificate comes back as an interface pointer wrapped in a runtime callable
        /// wrapper. The int is the retval and follows the same rule as ICRLStorage.GetFirst.
        /// </summary>
        int GetFirst([In] bool filtered, [In] SubjectType SubjectType, [In] SubjSubType SubjSubType, [MarshalAs(UnmanagedType.Interface)] out ICertificate certificate);

        int GetNext([MarshalAs(UnmanagedType.Interface)] out ICertificate certificate);

        /// <summary>
        /// A byte array with no MarshalAs marshals as a SAFEARRAY of bytes by default. The same
        /// holds for byte array returns in these interfaces.
        /// </summary>
        void LoadCertificate([In] byte[] certificate);

        void DeleteCertificate([In][MarshalAs(UnmanagedType.Interface)] ICertificate certificate);

        void LoadCRL([In] byte[] certRevList, [In] bool full);

        /// <summary>
        /// Both the issuer passed in and the certificate returned cross as interface pointers. SN
        /// is a byte array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICertificate GetCertBySN([In][MarshalAs(UnmanagedType.Interface)] ICertificate issuer, [In] byte[] SN);

        void ForcedCRLLoad([In][MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] bool bLoadFull, [In] bool bLoadDelta);

        /// <summary>
        /// Takes the raw revocation list bytes and the issuer certificate. Nothing is returned, so
        /// any failure arrives as an exception.
        /// </summary>
        void VerifyCRLSignature([In] byte[] certRevList, [In][MarshalAs(UnmanagedType.Interface)] ICertificate issuerCert);
    }

    [ComImport, Guid("1BC721BB-9862-45AB-B3CF-C0B0CC8A5A68"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ICertificate
    {
        /// <summary>
        /// Each BSTR return is converted to a string and freed by the marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIssuer();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSubject();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerial();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommonName();

        byte[] SaveToBin();

        bool IsValid();

        /// <summary>
        /// Fifteen out strings are filled by position, so their order must match the component's
        /// signature exactly.
        /// </summary>
        void GetSubjectInfo([MarshalAs(UnmanagedType.BStr)] out string commonName, [MarshalAs(UnmanagedType.BStr)] out string country, [MarshalAs(UnmanagedType.BStr)] out string state, [MarshalAs(UnmanagedType.BStr)] out string locality, [MarshalAs(UnmanagedType.BStr)] out string orgName, [MarshalAs(UnmanagedType.BStr)] out string orgUnitName, [MarshalAs(UnmanagedType.BStr)] out string title, [MarshalAs(UnmanagedType.BStr)] out string surname, [MarshalAs(UnmanagedType.BStr)] out string givenName, [MarshalAs(UnmanagedType.BStr)] out string address, [MarshalAs(UnmanagedType.BStr)] out string eMailAddress, [MarshalAs(UnmanagedType.BStr)] out string dnsName, [MarshalAs(UnmanagedType.BStr)] out string phone, [MarshalAs(UnmanagedType.BStr)] out string specialCode, [MarshalAs(UnmanagedType.BStr)] out string drfoCode);

        /// <summary>
        /// Four DateTime outs, each marshaled as an OLE date.
        /// </summary>
        void GetUsagePeriod(out DateTime certBegin, out DateTime certEnd, out DateTime pkeyBegin, out DateTime pkeyEnd);

        /// <summary>
        /// oidIndex goes in and oid comes back. The int is the retval, not a status code.
        /// </summary>
        int EnumExtKeyUsages([In] int oidIndex, [MarshalAs(UnmanagedType.BStr)] out string oid);

        void GetSubjectType(out SubjectType SubjectType, out SubjSubType SubjSubType);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilePath();

        byte[] GetPublicKeyID();

        /// <summary>
        /// Returns another ICertificate wrapper, and each call may hand back a separate wrapper
        /// object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICertificate GetIssuerCert();
    }

    [ComImport, Guid("2400DA3C-756F-4FBC-9715-185F9DE7FA2F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IClientSession : ISession
    {
        /// <summary>
        /// Takes a private key interface and a byte array. ISession members are not redeclared
        /// here.
        /// </summary>
        void LoadContext([In][MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] byte[] context);

        byte[] SaveContext();

        bool IsInitialized();

        byte[] Step1([In][MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey);

        /// <summary>
        /// Returns a byte array and also hands back a certificate through an out interface pointer.
        /// </summary>
        byte[] Step2([In] byte[] recvData, [MarshalAs(UnmanagedType.Interface)] out ICertificate serverCert);
    }

    [ComImport, Guid("B0E11391-78D2-42F4-BB3D-0A8DEBE94586"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IDecryptIterator
    {
        /// <summary>
        /// Each call passes one whole byte array in and gets one back, both as SAFEARRAYs.
        /// </summary>
        byte[] First([In] byte[] toDecrypt);

        byte[] Next([In] byte[] toDecrypt);
    }

    [ComImport, Guid("CF5AF7E9-EDBF-4FBC-94EA-017F641D2DD6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IDevelopIterator
    {
        /// <summary>
        /// Takes the private key and the envelope bytes, and returns an ICertificate.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICertificate Begin([In][MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In] byte[] envelope);

        /// <summary>
        /// The parameter is named enveloped here, while Begin names its parameter envelope. Both
        /// are plain byte arrays.
        /// </summary>
        byte[] Continue([In] byte[] enveloped);

        void End();
    }

    [ComImport, Guid("EA0E5A9F-48CE-4E3C-A1A3-2341DC5BB3AF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEncryptIterator
    {
        /// <summary>
        /// Same shape as IDecryptIterator, byte array in and byte array out per call.
        /// </summary>
        byte[] First([In] byte[] toEncrypt);

        byte[] Next([In] byte[] toEncrypt);
    }

    [ComImport, Guid("FE8FFFC1-4A1C-45E1-919D-16AB5D7190B3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEnvelopIterator
    {
        /// <summary>
        /// Takes two interface pointers and returns nothing. Output comes only from Continue and
        /// End.
        /// </summary>
        void Begin([In][MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey, [In][MarshalAs(UnmanagedType.Interface)] IReceivers receivers);

        byte[] Continue([In] byte[] toEnvelop);

        byte[] End();
    }

    [ComImport, Guid("9E6DBEF1-950B-4C1A-82FA-25FA93FC29DA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IHashIterator
    {
        /// <summary>
        /// Only End returns data. Begin and Continue report failure only by throwing.
        /// </summary>
        void Begin([In][MarshalAs(UnmanagedType.Interface)] IPrivateKey privateKey);

        void Continue([In] byte[] dataToHash);

        byte[] End();
    }
}
