/*
 * Moves data in both directions between an untyped object and data classes: ApplyData fills one
 * data class, or a collection whose item type is passed in, from the object, and TransferData
 * builds an object from them, optionally per named view.
 */
using System;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
	public interface IDataBridge
	{
		void ApplyData(object data, IDataClass dc, string viewName);
		void ApplyData(object data, IDataClass dc);
		void ApplyData(object data, IDataClassCollection dcs, Type dctype);
		void ApplyData(object data, IDataClassCollection dcs, Type dctype, string viewName);
		object TransferData(IDataClass dc);
		object TransferData(IDataClass dc, string viewName);
		object TransferData(IDataClassCollection dcs);
		object TransferData(IDataClassCollection dcs, string viewName);
		ParamCollection Params { get; }
	}
}
