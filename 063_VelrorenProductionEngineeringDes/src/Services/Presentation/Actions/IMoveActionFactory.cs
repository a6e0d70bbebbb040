/*
 * Factory contract that builds a move action from the new and old item DurableIds and a target
 * Point.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
	using Model.Infrastructure.Data;
    using IDomainAction = Velroren.Production.Engineering.Desktop.Services.Presentation.IDomainAction;
    using Model.StandardDomain;
    using Model.Infrastructure.Transaction;
    using System.Windows;

	public interface IMoveActionFactory
	{
        MoveActionBase Create(DurableId[] newItemIds, DurableId[] oldItemIds, Point targetPosition);
	}
}
