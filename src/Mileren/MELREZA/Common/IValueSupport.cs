/*
 * Exposes one untyped Value property that can be read and written.
 */
namespace Mileren.MELREZA.Common
{
	public interface IValueSupport
	{

		object Value
		{
			get;
			set;
		}
	}
}
