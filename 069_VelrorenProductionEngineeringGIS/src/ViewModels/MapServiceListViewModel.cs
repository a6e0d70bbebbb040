using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    /// <summary>
    /// The map services stored in the user's settings, as the options page and the "add map
    /// service layer" dialog list them; the dialog hands on the one selected.
    /// </summary>
    public class MapServiceListViewModel : ViewModel
    {
        private readonly IViewService viewService;
        private readonly IMapServiceValidatorFactory validatorFactory;
        private readonly IWebClientFactory webClientFactory;
        private MapServiceViewModel selectedMapService;

        public MapServiceListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(),
                new MapServiceSettingsStore(ServiceDirectory.GetService<ISettingsService>()),
                new MapServiceValidatorFactory(), new WebClientFactory(), true)
        {
        }

        public MapServiceListViewModel(IViewService viewService, IMapServiceSettingsService mapServiceSettingsService,
            IMapServiceValidatorFactory validatorFactory, IWebClientFactory webClientFactory, bool isSelectionMode)
        {
            this.viewService = viewService;
            this.validatorFactory = validatorFactory;
            this.webClientFactory = webClientFactory;
            IsSelectionMode = isSelectionMode;
            MapServices = RegisterContent(mapServiceSettingsService).GetMapServices();
        }

        /// <summary>Whether the list is shown to pick a service (rather than to manage them).</summary>
        public bool IsSelectionMode { get; }

        public ObservableCollection<MapServiceViewModel> MapServices { get; }

        public MapServiceViewModel SelectedMapService
        {
            get => selectedMapService;
            set
            {
                selectedMapService = value;
                OnPropertyChanged(nameof(SelectedMapService));
            }
        }

        /// <summary>The settings of the selected service, or null when none is selected.</summary>
        public IMapServiceSettings SelectMapServiceSettings => SelectedMapService?.MapServiceSettings;
    }
}
