/*
 * Primes properties for all local constraints of a well optimizer operation, in two groups: a
 * fixed list of constraint properties on each constraint, then the durable id on each constraint's
 * boundary node. The two handles returned by FacadeAccessor.PrimeProperties are kept until Dispose
 * releases them, so callers wrap the helper in a using block around the work that reads those
 * values.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Linq;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    /// <summary>
    /// Wrapper object for prime optimizer data.
    /// </summary>
    public class OptimizerPrimePropertiesHelper : IDisposable
    {
        private readonly IDisposable _primedBoundaryNodeProperties;
        private readonly IDisposable _primedConstraintsProperties;
        /// <summary>
        /// Property names come from nameof, so renaming a LocalConstraintItem property keeps this
        /// list in step with the class.
        /// </summary>
        private readonly string[] _constraintProperties = new string[]
        {
            nameof(LocalConstraintItem.AlhanatiCheck),
            nameof(LocalConstraintItem.ForceStableFlow),
            nameof(LocalConstraintItem.MinGasliftRate),
            nameof(LocalConstraintItem.MaxGasliftRate),
            nameof(LocalConstraintItem.MaxChpForGasInjection),
            nameof(LocalConstraintItem.MinLiquidRate),
            nameof(LocalConstraintItem.MaxLiquidRate),
            nameof(LocalConstraintItem.MinTotalGasRate),
            nameof(LocalConstraintItem.MaxTotalGasRate),
            nameof(LocalConstraintItem.MaxWaterRate),
            nameof(LocalConstraintItem.MaxWellheadTemperature),
            nameof(LocalConstraintItem.MaxDrawdownPressure),
            nameof(LocalConstraintItem.MinBubblePointPressure),
            nameof(LocalConstraintItem.MaxEvr),
            nameof(LocalConstraintItem.MaxVelocity)
        };

        public OptimizerPrimePropertiesHelper(WellOptimizerOperation operation)
        {
            // Constraints.
            var constraints = operation.LocalConstraints;
            // OfType both casts and filters, so any constraint that is not a ModelItem is skipped.
            var items = constraints.OfType<ModelItem>();
            _primedConstraintsProperties = FacadeAccessor.PrimeProperties(items, _constraintProperties);

            // Nodes
            items = constraints.Select(l => l.BoundaryNode);
            // Select does not remove duplicates, so a node shared by several constraints is listed
            // once per constraint.
            _primedBoundaryNodeProperties = FacadeAccessor.PrimeProperties(items, nameof(NamedItem.DurableId));
        }

        /// <summary>
        /// Releases the two priming handles in the order they were created; the null-conditional
        /// calls cover a null handle.
        /// </summary>
        public void Dispose()
        {
            _primedConstraintsProperties?.Dispose();

            _primedBoundaryNodeProperties?.Dispose();
        }
    }
}
