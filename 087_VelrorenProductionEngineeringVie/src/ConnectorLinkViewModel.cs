/*
 * Views a connection between two pieces of equipment and holds one named-item view for each end.
 * The constructor builds views for ends that are set. Views are rebuilt when the model reports
 * StartEquipment or EndEquipment changed. Each setter disposes the view it replaces, and Dispose
 * clears both views before the base cleanup.
 */
using System;
using System.Linq;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Views
{
  public class ConnectorLinkViewModel : DomainObjectPropertyBagViewModel<Connection>
  {
    private NamedItemViewModel _startEquipmentViewModel;
    private NamedItemViewModel _endEquipmentViewModel;

    public ConnectorLinkViewModel(Connection connection)
      : base(connection)
    {
      // An end with no equipment leaves its view null.
      if (connection.StartEquipment != null)
      {
        this.StartEquipmentViewModel = new NamedItemViewModel(connection.StartEquipment);
      }
      if (connection.EndEquipment != null)
      {
        this.EndEquipmentViewModel = new NamedItemViewModel(connection.EndEquipment);
      }

      this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed));
    }

    public override string Title
    {
      get { return CoreStrings.Connector; }
    }

    public NamedItemViewModel StartEquipmentViewModel
    {
      get
      {
        return _startEquipmentViewModel;
      }
      private set
      {
        if (_startEquipmentViewModel != value)
        {
          // The outgoing view is disposed here, so a view handed out earlier must not be used
          // after it is replaced.
          if (_startEquipmentViewModel != null)
          {
            _startEquipmentViewModel.Dispose();
          }
          _startEquipmentViewModel = value;
          this.OnPropertyChanged("StartEquipmentViewModel");
        }
      }
    }

    public NamedItemViewModel EndEquipmentViewModel
    {
      get
      {
        return _endEquipmentViewModel;
      }
      private set
      {
        if (_endEquipmentViewModel != value)
        {
          if (_endEquipmentViewModel != null)
          {
            _endEquipmentViewModel.Dispose();
          }
          _endEquipmentViewModel = value;
          this.OnPropertyChanged("EndEquipmentViewModel");
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Setting through the properties disposes each end view and raises change notifications
      // before base disposal.
      this.StartEquipmentViewModel = null;
      this.EndEquipmentViewModel = null;
      base.Dispose(disposing);
    }

    private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
    {
      if (e.PropertyNames.Contains("StartEquipment"))
      {
        // Rebuilt whenever the change lists StartEquipment, which replaces and disposes the
        // previous view.
        this.StartEquipmentViewModel = new NamedItemViewModel(this.DataSource.StartEquipment);
      }

      if (e.PropertyNames.Contains("EndEquipment"))
      {
        this.EndEquipmentViewModel = new NamedItemViewModel(this.DataSource.EndEquipment);
      }
    }
  }
}
