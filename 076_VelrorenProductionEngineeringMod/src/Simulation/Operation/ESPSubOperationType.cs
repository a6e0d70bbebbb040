namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// This class help manage the different sub-operations of the esp design operations.
    /// </summary>
    public enum ESPSubOperationType
    {
        /// <summary>
        /// None is -1 and the steps start at 1, so 0 is not a valid step; the values follow the
        /// order of the design steps.
        /// </summary>
        None = -1,
        InitialNodalOperation = 1,
        CalculateIntakeRate = 2,
        CalculateNumberOfStages = 3,
        NodalOperationAtPumpIntake = 4,
        CalculatePumpPerformanceCurve = 5,
        NotApplicable,
        Unknown,
    }
}
