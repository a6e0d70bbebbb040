/*
 * Exposes an IWellCalibrationResultManager's NormalizedFactorUpdated event as a standard
 * subscription by handing the base class lambdas that attach and detach the given handler, with an
 * optional weak delegate.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
  public class WellCalibrationOperationWeightRefreshedSubscription : StandardEventSubscription<IWellCalibrationResultManager, EventArgs>
  {
    public WellCalibrationOperationWeightRefreshedSubscription(IWellCalibrationResultManager eventPublisher, EventHandler<EventArgs> eventHandler, bool useWeakDelegate = false)
        : base(eventPublisher, eventHandler, (x, y) => x.NormalizedFactorUpdated += y, (x, y) => x.NormalizedFactorUpdated -= y, useWeakDelegate)
    {
    }
  }
}
