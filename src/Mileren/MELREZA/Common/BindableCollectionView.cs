/*
 * Adds multi-column sorting to the bindable record list. ApplySort turns each ListSortDescription
 * into a Param whose code is the property name and whose value is the matching sort mode, then
 * passes the whole set to Sort, which sorts by them. A null description set clears the sort, and
 * an empty one changes nothing. The indexer skips the base wrapper and reads and writes the inner
 * list directly.
 */
using System;
using System.ComponentModel;

using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
    internal class BindableCollectionView : BindableCollection, IBindableCollectionView
    {
        internal BindableCollectionView()
        {
            this.filter = String.Empty;
            this.sortDescriptions = new ListSortDescriptionCollection();
        }

        /// <summary>
        /// Setting a value that is not an IDataClass stores null, because the as cast yields null.
        /// </summary>
        public new object this[int index]
        {
            get { return this.InnerList[index]; }
            set { this.InnerList[index] = value as IDataClass; }
        }

        #region Реализация интерфейса IBindingListView
        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            // Null means clear: RemoveSort drops the sort property and raises a reset, so bound
            // views redraw.
            if (sorts == null)
            {
                this.RemoveSort();
                return;
            }

            if (sorts.Count == 0)
                return;

            // The order of the descriptions is kept. The first becomes the primary key and later
            // ones only break ties, because the comparer walks the parameters in order and stops
            // at the first nonzero result.
            ParamCollection pc = new ParamCollection();
            foreach (ListSortDescription item in sorts)
            {
                pc.Add(
                    item.PropertyDescriptor.Name,
                    item.SortDirection == ListSortDirection.Ascending
                        ? DataClassCollectionSortMode.Ascending
                        : DataClassCollectionSortMode.Descending);
            }

            this.Sort(pc);
        }

        private string filter;
        public string Filter
        {
            get { return this.filter; }
            set
            {
                throw new InvalidOperationException("The method or operation is not implemented.");
            }
        }

        public void RemoveFilter()
        {
            throw new InvalidOperationException("The method or operation is not implemented.");
        }

        private ListSortDescriptionCollection sortDescriptions;
        public ListSortDescriptionCollection SortDescriptions
        {
            get { return this.sortDescriptions; }
        }
        public bool SupportsAdvancedSorting
        {
            get { return true; }
        }

        public bool SupportsFiltering
        {
            get { return false; }
        }
        #endregion
    }
}
