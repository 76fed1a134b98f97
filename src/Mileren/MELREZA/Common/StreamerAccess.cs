/*
 * Access modes with fixed numbers: None, ReadWrite, Read and Write.
 */
namespace Mileren.MELREZA.Common
{
	public enum StreamerAccess
	{
		None = 0,
		ReadWrite = 1,
		Read = 2,
		Write = 3,
	}


}
