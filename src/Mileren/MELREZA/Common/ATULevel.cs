/*
 * Orders the levels Region=1, District=2, Settlement=3.
 */
namespace Mileren.MELREZA.Common
{
	public enum ATULevel
	{
		None=0,
		Region=1,
		District=2,
		Settlement=3,
		/// <summary>
		/// LowValue and HighValue share values with Region and Settlement, so they name the range
		/// ends.
		/// </summary>
		LowValue=1,
		HighValue=3
	}
}
