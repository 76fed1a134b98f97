using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Binds the record collection to grids. Columns come from the DEFAULT and EXTENDED views of
    /// the first record, and index holds the current sort column.
    /// </summary>
    public class BindableCollection : DataClassCollection, IBindableCollection
    {
        /// <summary>
        /// The current sort column. IsSorted and SortProperty read it, and RemoveSort clears it.
        /// </summary>
        private PropertyDescriptor index;
        private ListSortDirection sortDirection;
        private PropertyDescriptorCollection propColl;
        private bool propCollFromRecords;
        private readonly ListChangedEventArgs resetEvent =
            new ListChangedEventArgs(ListChangedType.Reset, -1);

        /// <summary>
        /// Shares the list of the given collection and does not copy it.
        /// </summary>
        public BindableCollection(DataClassCollection coll)
            : base(coll)
        {
        }
        public BindableCollection()
            : base()
        {
        }

        public object this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = value as IDataClass;
            }
        }

        #region Реализация интерфейса IBindingList
        public void AddIndex(PropertyDescriptor property)
        {
            this.index = property;
        }

        public object AddNew()
        {
            throw new NotSupportedException("The method or operation is not supported.");
        }

        public bool AllowEdit
        {
            get { return true; }
        }

        public bool AllowNew
        {
            get { return false; }
        }

        public bool AllowRemove
        {
            get { return true; }
        }

        /// <summary>
        /// A null property leaves the order as it is. Otherwise one Reset is raised by the base
        /// Sort and a second one here.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            if (property == null)
                return;
            this.index = property;
            DataClassCollectionSortMode sortMode = direction == ListSortDirection.Ascending ?
                DataClassCollectionSortMode.Ascending :
                DataClassCollectionSortMode.Descending;
            // The property name is used as the field code for the DEFAULT view, so a column from
            // EXTENDED only can match no field and sort all rows as equal.
            this.Sort(property.Name, sortMode);
            this.sortDirection = direction;
            this.OnListChanged(this.resetEvent);
        }

        public void ApplySort(string propertyName, ListSortDirection direction)
        {
            // GetItemProperties keeps the columns once built from records. While the list is
            // empty, only Id and Name are offered.
            this.propColl = this.GetItemProperties(null);

            PropertyDescriptor prop = (this.propColl.Find(propertyName, true));
            if (prop != null)
                this.ApplySort(prop, direction);
        }

        /// <summary>
        /// A null Params returns quietly here, where the base throws. The sort runs only when the
        /// first field names a known column, and index follows that first field. If no column
        /// matches, nothing is sorted, and index is left null, so the list no longer counts as
        /// sorted.
        /// </summary>
        public override void Sort(ParamCollection Params)
        {
            this.propColl = this.GetItemProperties(null);

            if (Params == null)
                return;

            IEnumerator item = Params.GetEnumerator();
            if (item.MoveNext())
            {
                Param p = item.Current as Param;
                if (p != null)
                {
                    this.index = this.propColl.Find(p.Code, true);
                    if (index != null)
                    {
                        base.Sort(Params);
                        this.sortDirection = (DataClassCollectionSortMode)(p.Value) ==
                            DataClassCollectionSortMode.Ascending ?
                            ListSortDirection.Ascending : ListSortDirection.Descending;
                    }
                }
            }
        }

        /// <summary>
        /// With no property, the current sort column is used. Values are matched by ToString, so a
        /// null field value or a null key throws NullReferenceException.
        /// </summary>
        public int Find(PropertyDescriptor property, object key)
        {
            if (property == null)
                property = this.index;

            IList<IDataClass> coll = this.InnerList;
            for (int i = 0; i < coll.Count; i++)
            {
                if (coll[i][property.Name].ToString()
                    == key.ToString())
                    return i;
            }
            return -1;
        }

        public bool IsSorted
        {
            get { return this.index != null; }
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            this.index = null;
        }

        public void RemoveSort()
        {
            this.index = null;
            this.OnListChanged(resetEvent);
        }

        public ListSortDirection SortDirection
        {
            get { return this.sortDirection; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return this.index; }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return true; }
        }

        public bool SupportsSorting
        {
            get { return true; }
        }
        #endregion
        #region Реализация интерфейса ITypedList
        /// <summary>
        /// The columns are built from the first record only, so every record is expected to have
        /// the same type. The EXTENDED view is joined to DEFAULT by DCUtils.UniteHashtables.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(
            PropertyDescriptor[] listAccessors)
        {
            if (this.propColl != null && (this.propCollFromRecords || this.InnerList.Count == 0))
                return this.propColl;

            if (listAccessors != null)
                throw new BaseSystemException("listAccessors");

            List<PropertyDescriptor> descCollection = new List<PropertyDescriptor>();
            Hashtable viewProperties;
            if (this.InnerList.Count == 0)
            {
                // With no records, only Id and Name are offered as columns, so an empty grid still
                // has a shape.
                viewProperties = new Hashtable(2);
                viewProperties.Add("Id", new DataViewAttribute("id", FTEnum.ftDouble));
                viewProperties.Add("Name", new DataViewAttribute("name", FTEnum.ftString));
            }
            else
            {
                viewProperties = DCUtils.GetViewProperties(this.InnerList[0].GetType(), "DEFAULT");
                viewProperties = DCUtils.UniteHashtables(viewProperties,
                    DCUtils.GetViewProperties(this.InnerList[0].GetType(), "EXTENDED"));
            }

            foreach (DictionaryEntry item in viewProperties)
            {
                PropertyDescriptor desc = new dcPropertyDescriptor(
                    item.Key as string, (DataViewAttribute)item.Value);
                descCollection.Add(desc);
            }
            this.propColl = new PropertyDescriptorCollection(descCollection.ToArray(), true);
            this.propCollFromRecords = this.InnerList.Count > 0;

            return this.propColl;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors != null)
                throw new BaseSystemException("listAccessors");
            return null;
        }
        #endregion
        #region class dcPropertyDescriptor

        /// <summary>
        /// Column descriptor that reads and writes a record through the view and field named in its
        /// attribute.
        /// </summary>
        private class dcPropertyDescriptor : PropertyDescriptor
        {
            private readonly DataViewAttribute dva;

            internal dcPropertyDescriptor(string name, DataViewAttribute dva)
                : base(name, new Attribute[] { })
            {
                this.dva = dva;
            }

            #region Реализация интерфейса PropertyDescriptor
            #region Свойства
            /// <summary>
            /// When overridden in a derived class, gets the type of the component this property is bound to.
            /// </summary>
            /// <returns>
            /// A <see cref="T:System.Type"/> that represents the type of component this property is bound to. When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)"/> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)"/> methods are invoked, the object specified might be an instance of this type.
            /// </returns>
            public override Type ComponentType
            {
                get { return typeof(IDataClass); }
            }

            /// <summary>
            /// When overridden in a derived class, gets a value indicating whether this property is read-only.
            /// </summary>
            /// <returns>
            /// true if the property is read-only; otherwise, false.
            /// </returns>
            public override bool IsReadOnly
            {
                // The same rule as DataClass: only Write fields are read-only.
                get { return dva.AccessMode == StreamerAccess.Write; }
            }

            /// <summary>
            /// When overridden in a derived class, gets the type of the property.
            /// </summary>
            /// <returns>
            /// A <see cref="T:System.Type"/> that represents the type of the property.
            /// </returns>
            public override Type PropertyType
            {
                get { return GetColumnType(dva.FieldType); }
            }
            #endregion
            #region Методы
            /// <summary>
            /// When overridden in a derived class, returns whether resetting an object changes its value.
            /// </summary>
            /// <returns>
            /// true if resetting the component changes its value; otherwise, false.
            /// </returns>
            /// <param name="component">The component to test for reset capability.</param>
            public override bool CanResetValue(object component)
            {
                return false;
            }

            /// <summary>
            /// When overridden in a derived class, gets the current value of the property on a component.
            /// </summary>
            /// <returns>
            /// The value of a property for a given component.
            /// </returns>
            /// <param name="component">The component with the property for which to retrieve the value.</param>
            public override object GetValue(object component)
            {
                IDataClass dc = component as IDataClass;
                if (dc == null)
                    return null;

                object result = dc[dva.ViewName, dva.FieldName];
                // Nested records are shown as their ToString text, which matches the string column
                // type given for DEPENDANT.
                if (result is IDataClass)
                    return result.ToString();

                return result;
            }

            /// <summary>
            /// When overridden in a derived class, resets the value for this property of the component to the default value.
            /// </summary>
            /// <param name="component">The component with the property value that is to be reset to the default value.</param>
            public override void ResetValue(object component)
            {
                throw new NotSupportedException("The method or operation is not supported.");
            }

            /// <summary>
            /// When overridden in a derived class, sets the value of the component to a different value.
            /// </summary>
            /// <param name="component">The component with the property value that is to be set.</param>
            /// <param name="value">The new value.</param>
            public override void SetValue(object component, object value)
            {
                IDataClass dc = component as IDataClass;
                if (dc == null)
                    return;

                dc[dva.ViewName, dva.FieldName] = value;
            }

            /// <summary>
            /// When overridden in a derived class, determines a value indicating whether the value of this property needs to be persisted.
            /// </summary>
            /// <returns>
            /// true if the property should be persisted; otherwise, false.
            /// </returns>
            /// <param name="component">The component with the property to be examined for persistence.</param>
            public override bool ShouldSerializeValue(object component)
            {
                return this.GetValue(component) != null;
            }
            #endregion

            private static Type GetColumnType(FTEnum aFType)
            {
                switch (aFType)
                {
                    case FTEnum.ftInt32:
                        return typeof(int);
                    case FTEnum.ftInt64:
                        return typeof(long);
                    case FTEnum.ftDouble:
                        return typeof(double);
                    case FTEnum.ftString:
                        return typeof(string);
                    case FTEnum.ftDate:
                        return typeof(DateTime);
                    case FTEnum.ftBool:
                        return typeof(bool);
                    case FTEnum.ftIDataClass:
                    case FTEnum.ftIDataClassCollection:
                        return typeof(string);
                    default:
                        // Field types not listed give no column type.
                        return null;
                }
            }
            #endregion
        }
        #endregion
    }
}
