using System.Linq;
using System.Windows;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;

using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Abstract action class of moving ACE equipments.
    /// </summary>
    public abstract class MoveActionBase: IDomainAction
    {
        /// <summary>
        /// The identifiers of the items to move.
        /// </summary>
        protected readonly DurableId[] NewItemIds;

        /// <summary>
        /// The position the items will be moved to.
        /// </summary>
        protected Point _targetPosition;
        
        /// <summary>
        /// Shift the geographic position of items 
        /// </summary>
        /// <param name="deltaShift">The shift of geographic position</param>
        /// <param name="t">Transaction to be used</param>
        /// <returns>Rules that the action will break</returns>
        protected abstract IEnumerable<IDomainRule> ShiftLocation(Point deltaShift, INuTransaction t);

        /// <summary>
        /// Gets the top left corner position of the items.
        /// </summary>
        protected abstract Point GetTopLeftCornerPosition();

        /// <summary>
        /// The ids are stored as given. Null or empty makes Execute return no rules.
        /// </summary>
        protected MoveActionBase(DurableId[] newItemIds, Point targetPosition)
		{
            this.NewItemIds = newItemIds;
			_targetPosition = targetPosition;
		}
        
        /// <summary>
        /// Executes an action with the specified transaction.
        /// </summary>
        /// <param name="t">The transaction.</param>
        /// <returns>The collection of <see cref="IDomainRule"/>.</returns>
        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            if (NewItemIds == null || !NewItemIds.Any())
            {
                return Enumerable.Empty<IDomainRule>();
            }

			Point position = this.GetTopLeftCornerPosition();
            // If the top left corner cannot be resolved, the origin is used instead, so the shift
            // equals the target position.
            if (double.IsNaN(position.X) || double.IsInfinity(position.X) || double.IsNaN(position.Y) || double.IsInfinity(position.Y))
            {
                position.X = 0;
                position.Y = 0;
            }

            // Fix for defect 80065
			// When the target position for the move is NaN, the DndMoveAdorner will pass a value of 0.0 to each coordinate of the _targetPosition.
			// Otherwise a actual value will be set to _targetPosition
			// This logic is checking previous defect reported and fixed as part of fix to 80065.
			// If not for this check, a move operation for an equipment outside the layout extent will be moving it towards 0,0.
            if( !_targetPosition.IsValid() )
            {
				// An invalid target is passed to subclasses as a NaN shift; they decide how to
				// handle it, rather than moving items toward the origin.
				return ShiftLocation(new Point(double.NaN, double.NaN), t);
            }

            // The shift is the target minus the current top left. For example, a target of (300,
            // 200) with a corner at (100, 50) gives a shift of (200, 150).
            Point deltaShift = new Point(this._targetPosition.X - position.X,this. _targetPosition.Y - position.Y);

            return ShiftLocation(deltaShift, t);
        }
	}
}
