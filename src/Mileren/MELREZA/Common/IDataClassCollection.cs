/*
 * Extends a cloneable list of data classes with lookup by value, optionally by named attribute,
 * sorting by attribute, mode or parameter set, appending another collection, and a non-generic
 * List.
 */
using System;
using System.Collections.Generic;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
	public interface IDataClassCollection : IList<IDataClass>, ICloneable
	{
		IDataClassCollection Find(string lookupName, Object lookupValue);
		IDataClassCollection Find(Object lookupValue);
		void Sort(ParamCollection parameters);
		void Sort(String attr, DataClassCollectionSortMode sortMode);
		void Sort(String attr);

		System.Collections.IList List { get; }

		void AddRange(IDataClassCollection collection);
	}
}
