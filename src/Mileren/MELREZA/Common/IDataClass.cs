/*
 * Defines a cloneable record whose attributes are read and written by code, optionally per view,
 * copied from another record with exclusions, and announced through change events.
 */
using System;

namespace Mileren.MELREZA.Common
{
	public interface IDataClass : ICloneable
	{
		event EventHandler<DataClassEventArgs> OnAttributeChange;

		object this[string attributeCode] { get; set; }

		object this[string viewCode, string attributeCode] { get; set; }

		void Assign(IDataClass source);
		void Assign(IDataClass source, string[] attrNamesToExclude);

		bool IsEmpty { get; set; }
	}
}
