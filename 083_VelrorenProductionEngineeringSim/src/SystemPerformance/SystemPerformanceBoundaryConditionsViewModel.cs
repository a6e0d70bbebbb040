using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Controls;

namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
    /// <summary>
    /// The boundary conditions of a system performance operation: a well stream outlet, a
    /// completion or an injection point per boundary pair, each reporting the changes of its pair;
    /// written back to the well's equipment.
    /// </summary>
    public class SystemPerformanceBoundaryConditionsViewModel : TaskBoundaryConditionsViewModel
    {
        private readonly SystemPerformanceOperation _operation;
        private readonly Action<string> _boundaryPairChanged;

        public SystemPerformanceBoundaryConditionsViewModel(SystemPerformanceOperation operation, Action<string> boundaryPairChanged)
            : base(operation, null)
        {
            _operation = operation;
            _boundaryPairChanged = boundaryPairChanged;
        }

        protected override RateRatioViewModel CreateViewModel(BoundaryPair pair)
        {
            SystemPerformanceBoundaryPairViewModel viewModel;
            if (pair.IsWellStreamNode)
                viewModel = new SystemPerformanceStreamOutletBoundaryPairViewModel(pair);
            else if (pair.BoundaryNode is Perforation)
                viewModel = new SystemPerformancePerforationBoundaryPairViewModel(pair);
            else
                viewModel = new SystemPerformanceInjectorBoundaryPairViewModel(pair);
            RegisterSubscription(new DomainObjectChangedSubscription(pair, (sender, e) =>
            {
                foreach (var propertyName in e.PropertyNames)
                    _boundaryPairChanged?.Invoke(propertyName);
            }));
            return viewModel;
        }

        public override void UpdateBackToModelAction(Operation operation = null)
        {
            _operation.UpdateBackToModelFromBoundaryConditions();
        }
    }
}
