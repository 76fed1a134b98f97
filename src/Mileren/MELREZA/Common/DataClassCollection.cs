/*
 * Keeps an ordered list of records. The typed Add, Remove, RemoveAt, Clear and Sort raise
 * ListChanged so that bound lists can follow the changes. Sorting is multi-key: Sort stores the
 * parameter set in a field, sorts the inner list with compareItems, which reads each code through
 * the record indexer, then clears the field and raises a reset. Find compares values as strings
 * and returns the matches in a new collection from DCFactory. Clone rebuilds each record through
 * DCFactory and Assign, keeping nulls in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
    public class DataClassCollection : IDataClassCollection
    {
        public DataClassCollection()
        {
            coll = new List<IDataClass>();
        }
        /// <summary>
        /// Wraps the given list itself rather than a copy, so changes made through either one are
        /// seen by both.
        /// </summary>
        internal DataClassCollection(List<IDataClass> sourceList)
            : this()
        {
            coll = sourceList;
        }
        /// <summary>
        /// Shares the source's inner list, so both collections show the same records. Each still
        /// keeps its own ListChanged subscribers and sort state.
        /// </summary>
        protected DataClassCollection(DataClassCollection sourceCollection)
            : this()
        {
            this.coll = sourceCollection.coll;
        }

        /// <summary>
        /// Получить внутреннюю реализацию коллекции объектов.
        /// </summary>
        protected IList<IDataClass> InnerList
        {
            get { return coll; }
        }

        /// <summary>
        /// Null records sort before non-null ones. Keys are compared in parameter order, and the
        /// first nonzero result decides. A null attribute value is ordered against a non-null one
        /// by the sign of the mode. Values that both implement IComparable use CompareTo, and any
        /// others are compared by their ToString text.
        /// </summary>
        private int compareItems(IDataClass x, IDataClass y)
        {
            if (x == null)
            {
                if (y != null) return -1;
                return 0;
            }
            if (y == null) return 1;

            int result = 0;
            IComparable mx, my;
            foreach (Param p in sortParams)
            {
                // The mode's numeric value scales each key's comparison, so the enum's values set
                // the direction.
                short sortOrder = (short)(DataClassCollectionSortMode)p.Value;
                string attrName = p.Code;
                object o1 = x[attrName];
                object o2 = y[attrName];
                if (o1 == null)
                {
                    result += ((o2 == null) ? 0 : 1) * sortOrder;
                    if (result == 0) continue;
                    return result;
                }
                if (o2 == null)
                {
                    result += -1 * sortOrder;
                    if (result == 0) continue;
                    return result;
                }
                mx = o1 as IComparable;
                my = o2 as IComparable;
                if ((mx != null) && (my != null))
                {
                    result += mx.CompareTo(my) * sortOrder;
                }
                else
                    result += o1.ToString().CompareTo(o2.ToString()) * sortOrder;
                if (result != 0) return result;
            }
            return result;
        }
        #region Реализация интерфейса IDataClassCollection

        public IDataClass this[int index]
        {
            get
            {
                return coll[index];
            }
            set
            {
                coll[index] = value;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }
        public int Count
        {
            get { return coll.Count; }
        }
        
        public bool IsSynchronized
        {
            get { return false; }
        }
        public object SyncRoot
        {
            get { return null; }
        }

        public void CopyTo(IDataClass[] array, int index)
        {
            this.coll.CopyTo(array, index);
        }
        public void Add(IDataClass dc)
        {
            this.coll.Add(dc);
            // The index is looked up after adding. If the same record already appears earlier, the
            // event reports that earlier position.
            this.OnListChanged(new ListChangedEventArgs
                (ListChangedType.ItemAdded, this.coll.IndexOf(dc)));
        }
        public void Clear()
        {
            this.coll.Clear();
            this.OnListChanged(new ListChangedEventArgs(
                ListChangedType.Reset, -1));
        }
        public bool Contains(IDataClass dc)
        {
            return this.coll.Contains(dc);
        }
        public int IndexOf(IDataClass dc)
        {
            return this.coll.IndexOf(dc);
        }
        public void Insert(int index, IDataClass dc)
        {
            this.coll.Insert(index, dc);
        }
        public bool Remove(IDataClass dc)
        {
            // The index is taken before removal so the event can report where the record was. For
            // a record that is not in the list it is -1, and the event is still raised.
            int index = this.coll.IndexOf(dc);
            bool result = this.coll.Remove(dc);
            this.OnListChanged(new ListChangedEventArgs(
                ListChangedType.ItemDeleted, index));
            return result;
        }
        public void RemoveAt(int index)
        {
            this.coll.RemoveAt(index);
            this.OnListChanged(new ListChangedEventArgs(
                ListChangedType.ItemDeleted, index));
        }
        public IDataClassCollection AsReadOnly()
        {
            IList<IDataClass> roColl = this.coll.AsReadOnly();
            return new DataClassCollection(new List<IDataClass>(roColl));
        }

        private ListChangedEventHandler onListChanged;
        public event ListChangedEventHandler ListChanged
        {
            add { onListChanged += value; }
            remove { onListChanged -= value; }
        }
        protected virtual void OnListChanged(ListChangedEventArgs ev) 
        {
            if (onListChanged != null)
                onListChanged(this, ev);
        }

        public System.Collections.Generic.IEnumerator<IDataClass> GetEnumerator()
        {
            return (System.Collections.Generic.IEnumerator<IDataClass>)this.coll.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.coll.GetEnumerator();
        }

        private List<IDataClass> coll;
        #endregion
        #region ICollection для сортировки
        private Comparison<IDataClass> cmpCallback = null;
        private ParamCollection sortParams;
        /// <summary>
        /// Throws on a null or empty parameter set. Returns without an event when there are fewer
        /// than two records. Throws if any parameter's value type is not
        /// DataClassCollectionSortMode.
        /// </summary>
        public virtual void Sort(ParamCollection Params)
        {
            if (Params == null || Params.Count == 0)
                throw new MissingParamException("Не вказані критерії сортування");

            if (this.coll.Count < 2)
                return;

            foreach (Param item in Params)
                if (item.ValueType != typeof(DataClassCollectionSortMode))
                    throw new ParamIsOfWrongTypeException(item.Code,
                        typeof(DataClassCollectionSortMode), item.ValueType);

            if (cmpCallback == null)
                cmpCallback = this.compareItems;

            // compareItems reads the keys from this field, so it is set just before the list sort
            // and cleared afterwards.
            this.sortParams = Params;
            // List.Sort is not stable, so records that are equal on every key may change their
            // order.
            this.coll.Sort(this.compareItems);
            this.sortParams = null;

            this.OnListChanged(new
                ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        public void Sort(string attr, DataClassCollectionSortMode sortMode)
        {
            ParamCollection pc = new ParamCollection();
            pc.Add(attr, sortMode);
            this.Sort(pc);
        }

        public void Sort(string attr)
        {
            this.Sort(attr, DataClassCollectionSortMode.Ascending);
        }
        #endregion

        #region ICollection для поиска
        /// <summary>
        /// Skips empty records and records whose value is null, and matches by string equality, so
        /// a lookup value of 5 matches a stored 5 or "5". A null lookup value or an empty
        /// collection gives an empty result.
        /// </summary>
        public IDataClassCollection Find(string lookupName, object lookupValue)
        {
            IDataClassCollection result = DCFactory.CreateDataClassCollection();

            if ((lookupValue == null) || (this.coll.Count == 0))
                return result;

            foreach (IDataClass item in this)
            {
                if (item.IsEmpty)
                    continue;

                if ((item[lookupName] != null) && lookupValue.ToString()
                    == item[lookupName].ToString())
                    result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Shortcut for a lookup on the Id attribute.
        /// </summary>
        public IDataClassCollection Find(object lookupValue)
        {
            return this.Find("Id", lookupValue);
        }
        #endregion

        #region IList Members

        public void AddRange(IDataClassCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");
            this.coll.AddRange(collection);
        }

        /// <summary>
        /// Returns the index of the first occurrence. That is the new position unless the record
        /// was already in the list. A value that is not an IDataClass is stored as null.
        /// </summary>
        public int Add(object value)
        {
            IDataClass dc = value as IDataClass;
            this.coll.Add(dc);
            return this.IndexOf(dc);
        }

        public bool Contains(object value)
        {
            return this.Contains(value as IDataClass);
        }

        public int IndexOf(object value)
        {
            return this.IndexOf(value as IDataClass);
        }

        public void Insert(int index, object value)
        {
            this.Insert(index, value as IDataClass);
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            this.coll.Remove(value as IDataClass);
        }

        public void CopyTo(Array array, int index)
        {
            this.CopyTo((IDataClass[])array, index);
        }

        public IList List
        {
            get { return this.coll; }
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Тут проверки на то, что элемент реализует интерфейс не делается. 
        /// </summary>
        public object Clone()
        {
            // Each item gets a fresh record of its own runtime type. Empty records are left as
            // created, without Assign. Null entries stay null at the same position, so the count
            // and order match the source.
            DataClassCollection result = new DataClassCollection();
            IDataClass newElement;
            foreach (IDataClass item in this.coll)
            {
                newElement = null;
                if (item != null)
                {
                    newElement = DCFactory.CreateDataClass(item.GetType());
                    if (!item.IsEmpty)
                        newElement.Assign(item);
                }
                result.Add(newElement);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Names only the runtime type of the first record. Three records give "3 " followed by
        /// that type name and " items".
        /// </summary>
        public override string ToString()
        {
            if (this.coll.Count == 0)
                return "no items";
            return this.coll.Count.ToString() + " "
                + this.coll[0].GetType().Name + " items";
        }
    }
}
