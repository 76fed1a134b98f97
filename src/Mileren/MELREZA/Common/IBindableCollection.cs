using System.ComponentModel;

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// A record collection that grids and combo boxes can bind to: sorting and change
	/// notification through IBindingList, columns through ITypedList.
	/// </summary>
	public interface IBindableCollection : IDataClassCollection, IBindingList, ITypedList
	{
	}
}
