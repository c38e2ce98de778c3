/*
 * A turn-end operation command that carries no data beyond its type.
 */
namespace Wizard.Battle.Operation
{
	public class OperationTurnEndCommand : IOperationCommand
	{
	}
}
