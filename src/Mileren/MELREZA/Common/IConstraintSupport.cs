/*
 * Lets a control receive a ControlConstraint through one setter method.
 */
namespace Mileren.MELREZA.Common
{
	public interface IConstraintSupport
	{
		void SetConstraint(ControlConstraint constraint);
	}
}
