/*
 * Declares an internal source of editing and display strategies for visualization interactions.
 * The split-flowline strategy shares the add-internal-point strategy type, and the comment
 * strategy reuses the move-node type.
 */
using Velroren.Production.Common.Visualization.Integration;

namespace Velroren.Production.Engineering.GISNetwork.StateTransitions
{
    internal interface IVisualizationStrategyProvider
    {
        IAddInternalPointStrategy GetAddInternalPointStrategy();

        IAddInternalPointStrategy GetSplitFlowlineStrategy();

        IMoveNodeStrategy GetMoveNodeStrategy();

        IMoveConnectionStrategy GetMoveConnectionStrategy();

        ISelectStrategy GetSelectStrategy();

        IEditStrategy GetEditStrategy();

        IAnnotationStrategy GetAnnotationStrategy();

        IMoveNodeStrategy GetCommentStrategy();
    }
}
