/*
 * Presents a zone link and keeps a child ZoneViewModel in step with the link's associated zone.
 * The child is rebuilt when the domain object reports an AssociatedZone change. Some of the
 * child's own changes are raised again as a ZoneViewModel change so that bindings through it
 * refresh. SelectedZone writes the zone inside a locked transaction.
 */
namespace Velroren.Production.Engineering.Views.Well
{
  using Velroren.Production.Engineering.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
  using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
  using Velroren.Production.Engineering.Model.StandardDomain;

  public class ZoneLinkViewModel : DomainObjectPropertyBagViewModel<ZoneLink>
  {
    private ZoneViewModel _zoneViewModel;

    public ZoneLinkViewModel(ZoneLink link)
      : base(link)
    {
      this.ZoneViewModel = this.DataSource.AssociatedZone == null
        ? null
        : this.RegisterContent(new ZoneViewModel(this.DataSource.AssociatedZone));
      RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed, false));
    }

    public ZoneViewModel ZoneViewModel
    {
      get { return _zoneViewModel; }
      // Unhooks and disposes the previous child before storing the new one, so a replaced child no
      // longer forwards its changes.
      private set
      {
        if (_zoneViewModel != null)
        {
          _zoneViewModel.PropertyChanged -= _zoneViewModel_PropertyChanged;
          _zoneViewModel.Dispose();
        }

        _zoneViewModel = value;

        if (_zoneViewModel != null)
        {
          _zoneViewModel.PropertyChanged += _zoneViewModel_PropertyChanged;
        }

        OnPropertyChanged("ZoneViewModel");
      }
    }

    public Zone SelectedZone
    {
      get
      {
        return DataSource.AssociatedZone;
      }
      set
      {
        // When IsGood is false, nothing is written and no change is raised.
        if (!DataSource.IsGood)
        {
          return;
        }

        // The link is locked within the transaction before its zone is assigned, and the change is
        // then committed.
        using (INuTransaction transaction = NuDataManager.NewTransaction())
        {
          transaction.Lock(DataSource);
          DataSource.AssociatedZone = value;
          transaction.Commit();
        }

        OnPropertyChanged("SelectedZone");
      }
    }

    private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
    {
      // The child is rebuilt only when AssociatedZone is among the changed names, and a null zone
      // leaves no child.
      bool update = false;
      foreach (var p in e.PropertyNames)
      {
        if (p == "AssociatedZone")
        {
          this.ZoneViewModel = this.DataSource.AssociatedZone == null
            ? null
            : this.RegisterContent(new ZoneViewModel(this.DataSource.AssociatedZone));
          update = true;
        }
      }

      if (update)
      {
        // Passes null instead of a single name, which in the INotifyPropertyChanged convention
        // means all properties changed.
        OnPropertyChanged(null);
      }
    }

    private void _zoneViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      bool update = false;
      // Only Pressure, Temperature and GlobalFluid are forwarded; the child's other changes are
      // ignored.
      switch (e.PropertyName)
      {
        case "Pressure":
        case "Temperature":
        case "GlobalFluid":
          update = true;
          break;
      }

      if (update)
      {
        OnPropertyChanged("ZoneViewModel");
      }
    }
  }
}
