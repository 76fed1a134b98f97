/*
 * Names seven error class identifiers as an internal enum from zero.
 */
namespace Mileren.MELREZA.Common
{
	enum ErrorClassIds
	{
		ctl_name, err_message, err_code, skipping, id, parent_id, ctl_type
	}
}
