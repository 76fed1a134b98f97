namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Data class collection sort modes
	/// </summary>
	public enum DataClassCollectionSortMode
	{
		/// <summary>
		/// Ascending
		/// </summary>
		Ascending = +1,

		/// <summary>
		/// Descending
		/// </summary>
		Descending = -1,
	}
}
