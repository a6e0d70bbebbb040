using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    /// <summary>
    /// The equipment location manager: the network's equipment shown on the map, each with its
    /// longitude and latitude, which the user can edit; the list follows the map's event stream.
    /// </summary>
    public class EquipmentLocationManagerViewModel : ViewModel
    {
        private readonly ICoordinateConversionService coordinateConversionService;
        private readonly IPresentationService presentationService;
        private readonly IValidationService validationService;
        private readonly IStateService stateService;

        public EquipmentLocationManagerViewModel(Network network)
            : this(new GeographicEventStream(network),
                ServiceDirectory.GetService<ICoordinateConversionService>(),
                ServiceDirectory.GetService<IPresentationService>(),
                ServiceDirectory.GetService<IValidationService>(),
                ServiceDirectory.GetService<IStateService>())
        {
        }

        public EquipmentLocationManagerViewModel(GeographicEventStream eventStream, ICoordinateConversionService coordinateConversionService,
            IPresentationService presentationService, IValidationService validationService, IStateService stateService)
        {
            this.coordinateConversionService = coordinateConversionService;
            this.presentationService = presentationService;
            this.validationService = validationService;
            this.stateService = stateService;
            RegisterContent(eventStream);
            RegisterContent(eventStream.Subscribe(e => BeginInvoke(() => Update(e), DispatcherPriority.Normal)));
            RegisterContent(eventStream.Connect());
        }

        public ObservableCollection<EquipmentLocationViewModel> Equipments { get; } = new ObservableCollection<EquipmentLocationViewModel>();

        public override string Title => CoreStrings.EquipmentLocationManager;

        /// <summary>Selects every listed equipment in the application.</summary>
        public void SelectAll()
        {
            stateService?.SetInputContext(Equipments.Select(x => x.Equipment.Key).ToList(), this);
        }

        private void Update(IRepositoryEvent<IGeographicPresentation, IGeographicMarker> e)
        {
            foreach (var node in e.RemovedItems.OfType<IGeographicNode>())
            {
                var existing = Equipments.FirstOrDefault(x => x.Equipment.Key.Equals(node.Key));
                if (existing != null) Equipments.Remove(existing);
            }
            foreach (var node in e.AddedItems.Concat(e.UpdatedItems).OfType<IGeographicNode>())
            {
                var existing = Equipments.FirstOrDefault(x => x.Equipment.Key.Equals(node.Key));
                if (existing != null) existing.SetEquipment(node);
                else Equipments.Add(new EquipmentLocationViewModel(node, coordinateConversionService, presentationService, validationService));
            }
        }
    }
}
