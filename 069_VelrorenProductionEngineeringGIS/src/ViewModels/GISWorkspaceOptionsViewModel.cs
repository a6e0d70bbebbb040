/*
 * Holds the options page for the map viewer workspace. The parameterless constructor gets the
 * geographical options and view services from the service directory, builds a map service settings
 * store over the settings service, and creates new validator and web client factories, then passes
 * all of them to the second constructor. That constructor keeps the options service and builds one
 * map service list view model, which it registers as content and exposes as a property.
 */
namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Common.Services;
	using Velroren.Production.Engineering.GISNetwork.MapService;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.Model.StandardDomain.Properties;

	public class GISWorkspaceOptionsViewModel : ViewModel
	{
		#region Constructors

		/// <summary>
		/// Use this constructor at runtime, where the service directory can supply the services;
		/// tests can call the second constructor with their own implementations.
		/// </summary>
		public GISWorkspaceOptionsViewModel()
			: this(ServiceDirectory.GetService<IGeographicalOptionsService>(),
				ServiceDirectory.GetService<IViewService>(),
				new Velroren.Production.Engineering.GISNetwork.MapService.MapServiceSettingsStore(Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<Velroren.Production.Engineering.Model.Infrastructure.ISettingsService>()),
				new MapServiceValidatorFactory(),
				new WebClientFactory()
				)
		{
		}

		public GISWorkspaceOptionsViewModel(IGeographicalOptionsService geographicalOptionsService,
			IViewService viewService,
			IMapServiceSettingsService mapServiceSettingsService,
			IMapServiceValidatorFactory validatorFactory,
			IWebClientFactory webClientFactory)
		{
			this.geographicalOptionsService = geographicalOptionsService;

			// Instantiate and Register all the view models for all views
			RegisterContent(MapServiceListViewModel = new MapServiceListViewModel(viewService, mapServiceSettingsService,
				validatorFactory, webClientFactory, false));
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The setter is public, but only the instance built in the constructor is registered as
		/// content, so assigning a new list here does not register it.
		/// </summary>
		public MapServiceListViewModel MapServiceListViewModel { get; set; }

		public override string Title
		{
			get { return CoreStrings.MapViewer; }
		}

		#endregion Properties

		#region Private fields

		private readonly IGeographicalOptionsService geographicalOptionsService;

		#endregion Private fields
	}
}
