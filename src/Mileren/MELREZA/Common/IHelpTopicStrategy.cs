/*
 * Maps template text to a help topic inside the exposed help file.
 */
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
	public interface IHelpTopicStrategy
	{
		string GetHelpTopic(string templateText);
		string HelpFile { get; }
	}
}
