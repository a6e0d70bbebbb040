namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// optimize target
    /// </summary>
    public enum OptimizerResultOptimizationTarget
    {
        /// <summary>
        /// optimize producing rate(liquid, oil or gas), injection gas rate is
        /// determined by backpressure determining method.
        /// </summary>
        MaximumGasInjection,
        /// <summary>
        /// optimize power rate while keeping producing rate(liquid,oil or gas) constraint
        /// </summary>
        MaximizePower,
        /// <summary>
        /// keeping current rate(liquid,oil or gas) constraints
        /// </summary>
        Fixed,
        GasFlow,
        ValueOfError,
        Power = MaximizePower,
    }
}
