/*
 * Adds a horizontal displacement kept in a local field that raises a property-change notice when
 * set, and, after Initialize, hooks the Changing event so that any change stamps the owning well
 * trajectory's UpdateDate with UTC time inside a transaction when PwiAsNeededFeature is on.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// Defines a TrajectoryMeasurement.
  /// </summary>
  [Serializable]
  [Description("")]
  [ExcludeFromCodeCoverage]
  public partial class TrajectoryMeasurement : ModelItem, ITrajectoryMeasurement
  {
    private double horizontalDisplacement;

    public override void Initialize(bool isCreate, bool isClone)
    {
      base.Initialize(isCreate, isClone);
      // UpdateDate stamping starts only once Initialize has attached this handler.
      base.Changing += new EventHandler<DomainObjectChangeEventArgs>(OnTrajectoryMeasurementChanging);
    }

    private void OnTrajectoryMeasurementChanging(
      object sender,
      DomainObjectChangeEventArgs e)
    {
      // Without an owning trajectory there is no date to stamp.
      if (WellTrajectory == null)
        return;
      if (Model.PwiAsNeededFeature)
      {
        using (INuTransaction transaction = NuDataManager.NewTransaction())
        {
          // Both the trajectory and this measurement are locked before UpdateDate is written and
          // committed.
          transaction.Lock(WellTrajectory);
          transaction.Lock(this);
          WellTrajectory.UpdateDate = DateTime.UtcNow;
          transaction.Commit();
        }
      }
    }

    public double HorizontalDisplacement 
    {
      get
      {
        return horizontalDisplacement;
      }
      set
      {
        // Stored in this field rather than passed to the implementation object like the other
        // properties.
        horizontalDisplacement = value;
        NotifyPropertyChanged("HorizontalDisplacement");
      }
    }
  }
}
