/*
 * Holds one object value whose reads and writes are serialized across threads by an auto-reset
 * event, which is used as a lock.
 */
using System;
using System.Threading;
namespace DataObjectLibrary
{
    public class ThreadSafeObject
    {
        private AutoResetEvent syncEvent;
        private Object objValue;

        public ThreadSafeObject()
        {
            // The event starts signaled, so the first WaitOne passes at once; WaitOne then resets
            // it, and other threads block until Set is called.
            syncEvent = new AutoResetEvent(true);
            objValue = null;
        }

        public object Value
        {
            get
            {
                syncEvent.WaitOne();
                try
                {
                    return objValue;
                }
                finally
                {
                    // Calling Set in a finally block signals the event again even if the body
                    // throws, so waiting threads are released.
                    syncEvent.Set();
                }
            }
            set
            {
                syncEvent.WaitOne();
                try
                {
                    objValue = value;
                }
                finally
                {
                    syncEvent.Set();
                }
            }
        }
    }
}
