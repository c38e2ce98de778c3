/*
 * Marker interface with no members, shared by battle operation commands.
 */
namespace Wizard.Battle.Operation
{
	public interface IOperationCommand
	{
	}
}
