/*
 * Connects COM connection-point events of the _INetEvents source interface to .NET delegates.
 * _INetEvents_EventProvider wraps a connection point container and looks up the matching
 * connection point on the first subscription. Each add accessor then creates a new
 * _INetEvents_SinkHelper, advises it to that point and stores the returned cookie on the helper.
 * The COM side calls the sink's _INetEvents methods, and each helper forwards only to the delegate
 * it holds. Remove accessors find the helper by its delegate and unadvise its cookie; when the
 * last helper goes, the connection point is released, so the next add starts over with a fresh
 * lookup.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ZenraTia
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM sees this sink only
    /// through the _INetEvents interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _INetEvents_SinkHelper : _INetEvents
    {
        /// <summary>
        /// Each add accessor below sets just one of these four fields on a new helper. The other
        /// three stay null, so the null checks in the sink methods drop calls for the other events.
        /// </summary>
        public _INetEvents_CRLsDownloadEventHandler m_CRLsDownloadDelegate = null;
        public _INetEvents_LDAPAccessEventHandler m_LDAPAccessDelegate = null;
        public _INetEvents_TSPRequestEventHandler m_TSPRequestDelegate = null;
        public _INetEvents_OCSPRequestEventHandler m_OCSPRequestDelegate = null;
        /// <summary>
        /// Cookie that Advise returned for this helper; remove passes it back to Unadvise so that
        /// only this sink is detached.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider's add accessors, creates
        /// helpers.
        /// </summary>
        internal _INetEvents_SinkHelper()
        {
        }

        #region _INetEvents Members

        /// <summary>
        /// The connection point calls every advised helper. Only a helper holding a CRLsDownload
        /// delegate forwards the call, with the arguments unchanged.
        /// </summary>
        public void CRLsDownload(int code, string param1, string param2, string param3, string param4)
        {
            if (m_CRLsDownloadDelegate != null)
            {
                m_CRLsDownloadDelegate(code, param1, param2, param3, param4);
            }
            
        }

        public void LDAPAccess(int code, string param1, string param2, string param3, string param4)
        {
            if (m_LDAPAccessDelegate != null)
            {
                m_LDAPAccessDelegate(code, param1, param2, param3, param4);
            }
        }

        /// <summary>
        /// The last argument here is an object, while the other events pass only strings.
        /// </summary>
        public void TSPRequest(int code, string param1, string param2, string param3, object param4)
        {
            if (m_TSPRequestDelegate != null)
            {
                m_TSPRequestDelegate(code, param1, param2, param3, param4);
            }
        }

        /// <summary>
        /// Unlike the other three events, this one carries five strings, and they are forwarded in
        /// the same order.
        /// </summary>
        public void OCSPRequest(int code, string param1, string param2, string param3, string param4, string param5)
        {
            if (m_OCSPRequestDelegate != null)
            {
                m_OCSPRequestDelegate(code, param1, param2, param3, param4, param5);
            }
        }

        #endregion
    }

    internal sealed partial class _INetEvents_EventProvider : _INetEvents_Event, IDisposable
    {
        /// <summary>
        /// The source object cast to the container interface; it is read only in Init to find the
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Helpers that are currently advised, for all four events together. This is null until
        /// Init runs and becomes null again after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null here doubles as the "not initialized" flag that every add accessor checks before
        /// using the point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        public _INetEvents_EventProvider(Object container)
        {
            // The cast throws InvalidCastException at once if the object lacks the container
            // interface, so a wrong container fails at construction rather than at the first
            // subscription.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
        }

        #region IDisposable Members

        /// <summary>
        /// GC.SuppressFinalize after the teardown keeps the garbage collector from finalizing this
        /// object a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        #endregion

        #region _INetEvents_Event Members

        /// <summary>
        /// Called lazily, under the lock, from an add accessor whenever no connection point is
        /// held. It fetches the point and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            // FindConnectionPoint takes the interface identifier by ref; these 16 bytes make up
            // that identifier.
            Guid g = new Guid(new byte[] { 56, 70, 176, 74, 241, 245, 99, 69, 156, 133, 60, 32, 29, 196, 56, 204 });
            // If the lookup fails, the COM error surfaces as an exception. m_ConnectionPoint stays
            // null, and the finally block in the caller still releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)tmp;
            // The list is created only after the lookup succeeds, so a non-null list implies a
            // connection point is held.
            m_aEventSinkHelpers = new ArrayList();
        }

        public event _INetEvents_CRLsDownloadEventHandler CRLsDownload
        {
            add
            {
                // Locking on the provider means two subscribers cannot both see a null point and
                // run Init twice, and the helper list is never changed by two threads at once.
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) { Init(); }
                    // Every subscription gets its own helper and cookie, even when the same
                    // delegate is added again.
                    _INetEvents_SinkHelper sh = new _INetEvents_SinkHelper();
                    int cookie;
                    // A callback that arrives between Advise and the delegate assignment finds the
                    // delegate null and is ignored.
                    m_ConnectionPoint.Advise(sh, out cookie);
                    sh.m_dwCookie = cookie;
                    sh.m_CRLsDownloadDelegate = value;
                    // Adding the same delegate twice advises two helpers, so the handler runs
                    // twice per event until it has been removed twice.
                    m_aEventSinkHelpers.Add(sh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // If no helper holds an equal delegate, the loop ends without changing anything.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // The count is read before any removal and covers helpers of all four events,
                    // not only CRLsDownload.
                    int max = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < max; index++)
                    {
                        _INetEvents_SinkHelper sh = (_INetEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                        // Delegate Equals compares target and method, so a new delegate over the
                        // same method and object still matches. Only the first match is removed,
                        // which pairs one remove with one add.
                        if (sh.m_CRLsDownloadDelegate != null && sh.m_CRLsDownloadDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            // max is the count before RemoveAt, so a value of 1 means the list
                            // just became empty. Example: with one CRLsDownload and one LDAPAccess
                            // subscriber, max is 2 and the connection stays; removing the second
                            // later sees max 1 and releases the point.
                            if (max == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Clearing both fields makes the next add run Init again and fetch
                                // a fresh connection point.
                                m_aEventSinkHelpers = null;
                            }
                            // Stopping after one removal also keeps the loop from indexing past
                            // the list that RemoveAt just shortened.
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Uses the same add and remove scheme as CRLsDownload, matching on the LDAPAccess
        /// delegate; helpers for all events share one list and one connection point.
        /// </summary>
        public event _INetEvents_LDAPAccessEventHandler LDAPAccess
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) { Init(); }
                    _INetEvents_SinkHelper sh = new _INetEvents_SinkHelper();
                    int cookie;
                    m_ConnectionPoint.Advise(sh, out cookie);
                    sh.m_dwCookie = cookie;
                    sh.m_LDAPAccessDelegate = value;
                    m_aEventSinkHelpers.Add(sh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }

            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    int max = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < max; index++)
                    {
                        _INetEvents_SinkHelper sh = (_INetEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                        if (sh.m_LDAPAccessDelegate != null && sh.m_LDAPAccessDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if (max == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Uses the same scheme again, keyed on the TSPRequest delegate, so removing it can release
        /// a point that other events' helpers also counted toward.
        /// </summary>
        public event _INetEvents_TSPRequestEventHandler TSPRequest
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) { Init(); }
                    _INetEvents_SinkHelper sh = new _INetEvents_SinkHelper();
                    int cookie;
                    m_ConnectionPoint.Advise(sh, out cookie);
                    sh.m_dwCookie = cookie;
                    sh.m_TSPRequestDelegate = value;
                    m_aEventSinkHelpers.Add(sh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    int max = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < max; index++)
                    {
                        _INetEvents_SinkHelper sh = (_INetEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                        if (sh.m_TSPRequestDelegate != null && sh.m_TSPRequestDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if (max == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Uses the same scheme for OCSPRequest; its helpers count toward the shared max, so the
        /// point is released only when no helper of any event remains.
        /// </summary>
        public event _INetEvents_OCSPRequestEventHandler OCSPRequest
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null) { Init(); }
                    _INetEvents_SinkHelper sh = new _INetEvents_SinkHelper();
                    int cookie;
                    m_ConnectionPoint.Advise(sh, out cookie);
                    sh.m_dwCookie = cookie;
                    sh.m_OCSPRequestDelegate = value;
                    m_aEventSinkHelpers.Add(sh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    int max = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < max; index++)
                    {
                        _INetEvents_SinkHelper sh = (_INetEvents_SinkHelper)(m_aEventSinkHelpers[index]);
                        if (sh.m_OCSPRequestDelegate != null && sh.m_OCSPRequestDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                            if (max == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        #endregion
    }
}
