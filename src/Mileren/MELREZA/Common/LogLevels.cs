/*
 * Declares internal log level values under the Flags attribute, None being zero.
 */
using System;

namespace Mileren.MELREZA.Common
{
	[Flags()]
	enum LogLevels
	{
		None, RegFrame, FormEvents, FindingError, FoundEntity, FoundControl
	}
}
