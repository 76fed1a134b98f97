using System.ComponentModel;

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// A bindable collection that also sorts by several columns at once (IBindingListView).
	/// </summary>
	public interface IBindableCollectionView : IBindableCollection, IBindingListView
	{
	}
}
