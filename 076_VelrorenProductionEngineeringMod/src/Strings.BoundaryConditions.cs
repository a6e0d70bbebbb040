namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The messages of a nodal analysis whose boundary condition does not fit it; each names the
    /// boundary condition and the operation.
    /// </summary>
    internal static partial class Strings
    {
        internal static string BC_Invalid_PointToNoOperation(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to no operation.", boundaryCondition, operation);

        internal static string BC_Invalid_PointsToNoBoundaryNode(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to no boundary node.", boundaryCondition, operation);

        internal static string BC_Invalid_PointToNotFoundBorehole(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to a borehole that is not found.", boundaryCondition, operation);

        internal static string BC_Invalid_PointsToPerfOfAnotherBorehole(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to a perforation of another borehole.", boundaryCondition, operation);

        internal static string BC_Invalid_PointsToSourceNotNAOperation(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to a source, which only a nodal analysis operation may use.", boundaryCondition, operation);

        internal static string BC_Invalid_PointsToSourceNotContext(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to a source that is not the operation's context.", boundaryCondition, operation);

        internal static string BC_Invalid_PointsToSourceOutletWellNotInjection(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to the outlet source of a well that is not an injection well.", boundaryCondition, operation);

        internal static string BC_Invalid_PointsToSourceOutletNotOutlet(string boundaryCondition, string operation)
            => string.Format("The boundary condition {0} of {1} points to a source that is not the well's outlet.", boundaryCondition, operation);
    }
}
