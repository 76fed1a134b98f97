using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// Stores the current cursor, sets a new temporarily cursor and uses
    /// IDisposable to take back the original cursor.
    /// </summary>
    public class CursorStack : IDisposable
    {
        /// <summary>
        /// Creates a new instance of the CursorStack class with Cursors.WaitCursor as the
        /// new cursor. Use this like this:
        /// <code>
        /// using(new CursorStack())
        /// {
        ///		// do some time consuming operations here
        /// }
        /// </code>
        /// </summary>
        public CursorStack() : this(Cursors.WaitCursor)
        {
        }

        /// <summary>
        /// Creates a new instance of the CursorStack class with a user defined cursor.
        /// Use this like this:
        /// <code>
        /// using(new CursorStack(Cursors.No))
        /// {
        ///		// do something here
        /// }
        /// </code>
        /// </summary>
        /// <param name="newCursor">The new cursor object</param>
        public CursorStack(Cursor newCursor)
        {
            // The stack is static, so nested scopes restore cursors in reverse order; disposing
            // them out of order, or twice, restores the wrong cursor or throws on an empty stack.
            mStack.Push(Cursor.Current);
            Cursor.Current = newCursor;
        }

        /// <summary>
        /// Does what IDisposable.Dispose() does and sets the original cursor to the 
        /// Cursor.Current property.
        /// </summary>
        public void Dispose()
        {
            // Instances must be disposed on the UI thread that created them, since the static
            // stack has no locking.
            Cursor.Current = mStack.Pop();
        }

        static Stack<Cursor> mStack = new Stack<Cursor>();

    }
}
