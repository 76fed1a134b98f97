/*
 * Enumerates value kinds with fixed numbers: data-class and collection references, scalar types,
 * binary, and ftNone last.
 */
namespace Mileren.MELREZA.Common
{
	public enum FTEnum
	{
		ftIDataClass = 0,
		ftIDataClassCollection = 1,
		ftInt32 = 2,
		ftInt64 = 3,
		ftDouble = 4,
		ftString = 5,
		ftDate = 6,
		ftBool = 7,
		ftObject = 8,
		ftGuid = 9,
		ftTimeSpan = 10,
		ftBinary = 11,
		ftNone = 12
	}
}
