/*
 * An ArrayList of DataSourceObject items. Lookup by object compares keys through EqualKeys, and
 * lookup by string compares each item's ToString text.
 */
namespace DataObjectLibrary
{
	using System;
	using System.Collections;

	public class DataSourceCollection : System.Collections.ArrayList
	{
		public DataSourceCollection(ICollection c) : base(c)
		{

		}

		public DataSourceCollection() : base()
		{

		}

		public void Add(DataSourceObject dsObject)
		{
			base.Add(dsObject);
		}

		/// <summary>
		/// Removes the first item with equal keys, which may be a different instance from the
		/// argument. When no key matches, it falls back to ArrayList removal by Equals.
		/// </summary>
		public new void Remove(DataSourceObject dsObject)
		{
			int index = this.IndexOf(dsObject);
			if(index > -1)
				RemoveAt(index);
			else
				base.Remove(dsObject);
		}

		/// <summary>
		/// Compares with EqualKeys, so an object whose type has no key properties matches the first
		/// item of the same runtime type.
		/// </summary>
		public int IndexOf(DataSourceObject dsObject)
		{
            for(int i = 0; i < this.Count; i++)
			{
				if(this[i].EqualKeys(dsObject))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The new list holds the same instances, not copies of them.
		/// </summary>
		public DataSourceCollection CloneDataSource()
		{
			DataSourceCollection res =  new DataSourceCollection();
			res.AddRange(this.ToArray(typeof(DataSourceObject)));
			return res;
		}

		public DataSourceObject[] ToArrayDataSource()
		{
			return (DataSourceObject[])this.ToArray(typeof(DataSourceObject));
		}

		#region properties section
		public new DataSourceObject this[int Index]
		{
			get 
			{
				return (DataSourceObject)base[Index];
			} 
			set
			{
				base[Index] = value;
			}
		}

		public DataSourceObject this[string dsObjectName]
		{
			get 
			{
				foreach(DataSourceObject child in this)
				{
					if(child.ToString() == dsObjectName)
						return child;
				}
				// The getter throws when no name matches, while the setter below does nothing in
				// that case.
				throw new Exception("DataSourceObject " + dsObjectName + "не найден");
			} 
			set
			{
				for(int i = 0; i < base.Count; i++)
				{
					if(((DataSourceObject)base[i]).ToString() == dsObjectName)
					{
						base[i] = value;
						return;
					}
				}
			}
		}
		#endregion
	}
}
