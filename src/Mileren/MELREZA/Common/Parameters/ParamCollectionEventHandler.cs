/*
 * Handler delegate taking only ParamCollectionEventArgs, with no sender argument.
 */
namespace Mileren.MELREZA.Common.Parameters
{
	public delegate void ParamCollectionEventHandler(ParamCollectionEventArgs args);
}
