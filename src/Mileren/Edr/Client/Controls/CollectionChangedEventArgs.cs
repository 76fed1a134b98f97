using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
	/// <summary>
	/// Аргументы события изменения коллекции.
	/// </summary>
	public class CollectionChangedEventArgs : EventArgs
	{
		private IDataClassCollection coll;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public CollectionChangedEventArgs(IDataClassCollection coll)
		{
			// The collection is stored as given; null is accepted.
			this.coll = coll;
		}

		/// <summary>
		/// Изменённая коллекция.
		/// </summary>
		public IDataClassCollection Collection
		{
			get { return coll; }
		}
	}
}
