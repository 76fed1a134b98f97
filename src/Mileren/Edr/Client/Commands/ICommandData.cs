using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Commands
{
	/// <summary>
	/// A command that edits a subject: moves the subject and its members between the record and
	/// the command's parameters.
	/// </summary>
	public interface ICommandData
	{
		void SubjectToParameters(IDataClass subject);
		void SubjectToParameters(IDataClassCollection members);
		void ParametersToSubject(IDataClass subject);
	}
}
