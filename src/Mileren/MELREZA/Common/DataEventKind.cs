/*
 * Lists seven data event kinds as plain enum values from zero.
 */
namespace Mileren.MELREZA.Common
{
	public enum DataEventKind
	{
		Accept, Reject, Check, Save, Cancel, Load, LPPrn
	}
}
