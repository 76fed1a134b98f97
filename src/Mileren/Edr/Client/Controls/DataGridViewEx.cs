/*
 * Extends the project's grid so that Enter is caught and raised as an event instead of reaching
 * the grid, and so that a data collection can be bound through SetDataSource. SetDataSource wraps
 * the collection in a bindable form and lets SortDataSource subscribers sort that wrapper in the
 * grid's current direction. Only then does it bind the wrapper.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
namespace Mileren.Edr.Client.Controls
{
    public class DataGridViewEx
        : Mileren.Edr.Client.Controls.EdrDataGridView
    {
        public event EventHandler EnterPressed;

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The key is read from the message's WParam, not from keyData. Enter is consumed
            // (returns true) whether or not anyone listens, and listeners receive a null sender
            // and null args.
            if (msg.WParam.ToInt32() == (int)Keys.Enter)
            {
                if (EnterPressed != null)
                {
                    EnterPressed(null, null);
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void SetDataSource(IDataClassCollection dataSource)
        {
            using (Mileren.Edr.Client.CursorStack stack =
                new Mileren.Edr.Client.CursorStack())
            {
                // A different collection unbinds the grid first. Passing the same instance keeps
                // the binding until the final assignment.
                if (! Object.ReferenceEquals(this.DataSource, dataSource))
                    this.DataSource = null;

                IBindableCollection bindableSource =
                    DCFactory.CreateBindableDataClassCollection(dataSource);
                // A grid with no sort direction yet is handled as Descending. Ascending maps to
                // the Ascending mode and anything else maps to Descending.
                SortOrder sortOrder = (this.SortOrder == SortOrder.None) ?
                    SortOrder.Descending : this.SortOrder;
                if (SortDataSource != null)
                    SortDataSource(
                        this,
                        new SortDataSourceEventArgs(
                            bindableSource,
                            (sortOrder == SortOrder.Ascending) ?
                                DataClassCollectionSortMode.Ascending :
                                DataClassCollectionSortMode.Descending));
                // Binding comes after the sort handlers have run, so the grid shows the collection
                // in whatever order they left it.
                this.DataSource = bindableSource;
            }
        }

        protected override void OnSortCompare(DataGridViewSortCompareEventArgs e)
        {
            base.OnSortCompare(e);
        }

        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);
        }

        [System.ComponentModel.Browsable(false)]
        public ScrollBar VerticalScrollBar
        {
            get { return base.VerticalScrollBar; }
        }
        [System.ComponentModel.Browsable(false)]
        public ScrollBar HorisontalScrollBar
        {
            get { return base.HorizontalScrollBar; }
        }

        public event EventHandler<SortDataSourceEventArgs> SortDataSource;
    }
    

    public class SortDataSourceEventArgs : EventArgs
    {
        private IDataClassCollection dataSource;
        private DataClassCollectionSortMode sortMode;

        public SortDataSourceEventArgs(
            IDataClassCollection dataSource,
            DataClassCollectionSortMode sortMode)
        {
            this.dataSource = dataSource;
            this.sortMode = sortMode;
        }

        public IDataClassCollection DataSource
        {
            get { return dataSource; }
        }
        public DataClassCollectionSortMode SortMode
        {
            get { return sortMode; }
        }
    }
}
