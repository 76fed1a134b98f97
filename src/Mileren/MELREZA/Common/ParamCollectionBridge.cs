/*
 * Converts data class objects to and from ParamCollection instances, with one parameter per
 * property of a named view; overloads without a view name use "DEFAULT". TransferData looks up the
 * view's properties, reads each value through the object's two-key indexer and adds it to a new
 * collection, or builds one collection per item for a data class collection. ApplyData goes the
 * other way, copying values whose keys exist in a collection back onto an object. For a collection
 * target, it clears the target, then creates one new object per ParamCollection through the type's
 * parameterless constructor.
 */
using System;
using System.Reflection;

namespace Mileren.MELREZA.Common
{
	[BridgeType("PARAMCOLLECTION")]
	class ParamCollectionBridge : AbstractBridge, Mileren.MELREZA.Common.IDataBridge
	{
		public override object TransferData(Mileren.MELREZA.Common.IDataClass dc)
		{
			return this.TransferData(dc, "DEFAULT");
		}

		public override object TransferData(Mileren.MELREZA.Common.IDataClass dc, string viewName)
		{
			Mileren.MELREZA.Common.Parameters.ParamCollection coll = new Mileren.MELREZA.Common.Parameters.ParamCollection();
			// A null data object yields an empty collection, not null.
			if (dc == null)
				return coll;

			System.Collections.Hashtable hash = DCUtils.GetViewProperties(dc.GetType(), viewName);

			AddParams(coll, hash, viewName, dc);

			return coll;
		}

		public override object TransferData(Mileren.MELREZA.Common.IDataClassCollection dcs)
		{
			return this.TransferData(dcs, "DEFAULT");
		}

		public override object TransferData(Mileren.MELREZA.Common.IDataClassCollection dcs, string viewName)
		{
			// A null collection gives null, while an empty one gives an empty array.
			if (dcs == null)
				return null;

			Mileren.MELREZA.Common.Parameters.ParamCollection[] colls = new Mileren.MELREZA.Common.Parameters.ParamCollection[dcs.Count];
			if (dcs.Count == 0)
				return colls;

			System.Collections.Hashtable hash = null;
			Type type = null;

			for (int i = 0; i < dcs.Count; i++)
			{
				type = dcs[i].GetType();
				// View properties are looked up once from the first item's type and reused for
				// every later item.
				if (hash == null)
					hash = DCUtils.GetViewProperties(type, viewName);

				colls[i] = new Mileren.MELREZA.Common.Parameters.ParamCollection();

				AddParams(colls[i], hash, viewName, dcs[i]);
			}

			return colls;
		}

		public override void ApplyData(object data, Mileren.MELREZA.Common.IDataClass dc, string viewName)
		{
			Mileren.MELREZA.Common.Parameters.ParamCollection coll = data as Mileren.MELREZA.Common.Parameters.ParamCollection;
			if (coll == null || dc == null)
				return;

			System.Collections.Hashtable hash = DCUtils.GetViewProperties(dc.GetType(), viewName);

			foreach (string key in hash.Keys)
			{
				// Keys missing from the collection are skipped, so those properties keep their
				// current values.
				if (coll.Exists(key))
					dc[viewName, key] = coll[key].Value;
			}
		}

		public override void ApplyData(object data, Mileren.MELREZA.Common.IDataClass dc)
		{
			this.ApplyData(data, dc, "DEFAULT");
		}

		public override void ApplyData(object data, Mileren.MELREZA.Common.IDataClassCollection dcs, System.Type dctype, string viewName)
		{
			if (dcs == null)
				return;

			// The target is cleared before any check, so it ends up empty when data is null or of
			// another type, and also when the constructor lookup throws.
			dcs.Clear();
			ConstructorInfo ci = dctype.GetConstructor(new Type[] { });
			if (ci == null)
				throw new Mileren.MELREZA.Common.BaseSystemException("Тип {0} не містить конструктора за умовчанням", dctype.Name);
			object[] pars = new object[] { };
			if (data == null)
				return;

			// Exact type comparison: only ParamCollection[] or a single ParamCollection match, and
			// any other object adds nothing.
			if (data.GetType() == typeof(Mileren.MELREZA.Common.Parameters.ParamCollection[]))
			{
				Mileren.MELREZA.Common.Parameters.ParamCollection[] colls = data as Mileren.MELREZA.Common.Parameters.ParamCollection[];
				if (colls == null)
					return;

				for (int i = 0; i < colls.Length; i++)
				{
					Mileren.MELREZA.Common.IDataClass dc = (Mileren.MELREZA.Common.IDataClass)ci.Invoke(pars);
					this.ApplyData(colls[i], dc, viewName);
					dcs.Add(dc);
				}
			}
			else if (data.GetType() == typeof(Mileren.MELREZA.Common.Parameters.ParamCollection))
			{
				Mileren.MELREZA.Common.IDataClass dc = (Mileren.MELREZA.Common.IDataClass)ci.Invoke(pars);
				this.ApplyData(data, dc, viewName);
				dcs.Add(dc);
			}
		}

		public override void ApplyData(object data, Mileren.MELREZA.Common.IDataClassCollection dcs, System.Type dctype)
		{
			this.ApplyData(data, dcs, dctype, "DEFAULT");
		}

		private static void AddParams(Mileren.MELREZA.Common.Parameters.ParamCollection coll, System.Collections.Hashtable ht, string viewName, Mileren.MELREZA.Common.IDataClass dc)
		{
			object temp;
			foreach (string key in ht.Keys)
			{
				// The value is read by the attribute's FieldName but stored under the hash key.
				temp = dc[viewName, ((DataViewAttribute)ht[key]).FieldName];
				// A null value is recorded with DBNull as its type, otherwise with the value's
				// runtime type.
				coll.Add(key, temp, false, temp == null ? typeof(DBNull) : temp.GetType());
			}
		}
	}
}
