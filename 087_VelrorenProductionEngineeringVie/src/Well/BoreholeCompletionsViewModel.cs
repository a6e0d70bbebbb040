/*
 * Shows a borehole's zone links and perforations as two editable grids, keeps those grids in step
 * with the domain objects, and syncs grid selection with a shared active-well-item notifier. The
 * constructor checks its inputs, builds both grids with row callbacks, subscribes to the well
 * head, well strings, zone accessor and zone links, then loads zones, zone links and perforations.
 * Domain changes come back through collection-changed handlers, which add or remove grid rows by
 * DurableId, while grid edits go through transactions. Selecting in one grid clears the other, and
 * each selection handler suspends the opposite subscriptions so the change does not echo back.
 * Validation needs at least one casing section, and NavigateTo selects the perforation that
 * matches a validation issue.
 */
namespace Velroren.Production.Engineering.Views.Well
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Media;

	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Common.Primitives;
	using Velroren.Production.Engineering.Common.Services;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.UI;


/// <summary>
/// View model for the completions page of one borehole; it also serves as a navigation target for
/// validation issues.
/// </summary>
public class BoreholeCompletionsViewModel : DomainObjectPropertyBagViewModel<Borehole>, IPelriTecNavigateFromValidation
	{
		private readonly ISubscription _wellActiveItemSubscription;
		private readonly ITabbedActiveItemNotifier _activeWellItemNotifier;
		private readonly ISubscription _selectedBoreholePerforationsChangedSubscription;
		private readonly ISubscription _selectedBoreholeZoneLinksChangedSubscription;
		private readonly IPresentationService _presentationService;
		/// <summary>
		/// Model that new perforation view models are built against; chosen in the constructor from
		/// the well head.
		/// </summary>
		private readonly Model _model;
		private readonly IDomainObjectHost _domainObjectHost;
		/// <summary>
		/// Unsorted backing list of zones; ZoneOptions sorts it by name on every read.
		/// </summary>
		private readonly IList<Zone> _zoneOptions;
		/// <summary>
		/// Holds a perforation's DurableId only while its teardown transaction commits, so
		/// DownholeEquipment_CollectionChanged does not remove the row the grid is already
		/// removing.
		/// </summary>
		private DurableId _pendingDelete;
		/// <summary>
		/// Kept so InitializeNewZoneLink can suspend it; otherwise ZoneLinks_CollectionChanged
		/// would add a second row for the link that the grid row already represents.
		/// </summary>
		private ISubscription _zoneLinkSubscription;

		/// <summary>
		/// Resolves the presentation service and domain object host from ServiceDirectory and
		/// passes them to the full constructor.
		/// </summary>
		public BoreholeCompletionsViewModel(Borehole borehole, ITabbedActiveItemNotifier activeWellItemNotifier, IPelriTecNavigationService pelriTecNavigationService = null)
			: this(
				borehole,
				activeWellItemNotifier,
				ServiceDirectory.GetService<IPresentationService>(),
				ServiceDirectory.GetService<IDomainObjectHost>(),
				pelriTecNavigationService)
		{
		}

		public BoreholeCompletionsViewModel(Borehole borehole, ITabbedActiveItemNotifier activeWellItemNotifier, IPresentationService presentationService, IDomainObjectHost domainObjectHost, IPelriTecNavigationService pelriTecNavigationService = null)
			: base(borehole)
		{
			if (borehole == null)
			{
				throw new ArgumentNullException("borehole");
			}

			if (activeWellItemNotifier == null)
			{
				throw new ArgumentNullException("activeWellItemNotifier");
			}

			if (presentationService == null)
			{
				throw new ArgumentNullException("presentationService");
			}

			if (domainObjectHost == null)
			{
				throw new ArgumentNullException("domainObjectHost");
			}

			// Navigation is optional; when a service is given, this instance registers so
			// validation issues can be routed to NavigateTo.
			if (pelriTecNavigationService != null)
			{
				pelriTecNavigationService.Register(this);
			}

			this._presentationService = presentationService;
			this._domainObjectHost = domainObjectHost;
			this.SelectedBoreholeZoneLinks = new System.Collections.ObjectModel.ObservableCollection<ViewModelGridItem<ZoneLink>>();
			this.SelectedBoreholePerforations = new System.Collections.ObjectModel.ObservableCollection<ViewModelGridItem<Perforation>>();
            this._activeWellItemNotifier = activeWellItemNotifier;
			// These three subscriptions are kept in fields so the selection handlers can suspend
			// one another and avoid feedback loops.
			this._wellActiveItemSubscription = this.RegisterSubscription(new ActiveItemSelectionChangedSubscription(this._activeWellItemNotifier, this.WellActiveItemChanged));
			this._selectedBoreholeZoneLinksChangedSubscription = this.RegisterSubscription(new CollectionChangedSubscription(this.SelectedBoreholeZoneLinks, this.SelectedBoreholeZoneLinksChanged));
			this._selectedBoreholePerforationsChangedSubscription = this.RegisterSubscription(new CollectionChangedSubscription(this.SelectedBoreholePerforations, this.SelectedBoreholePerforationsChanged));
			// A template well head has its own Model; any other takes the model of its network.
			this._model = this.DataSource.WellHead.IsTemplate ? this.DataSource.WellHead.Model : this.DataSource.WellHead.Network.Model;
			this._zoneOptions = new List<Zone>();

			// The zone-link grid calls InitializeNewZoneLink for a new row; the perforation grid
			// also gets TeardownPerforation, which deletes the backing perforation.
			this.BoreholeZoneLinks = this.RegisterContent(new GridItemCollection<ViewModelGridItem<ZoneLink>>(ViewModel.CurrentDispatcher, this.InitializeNewZoneLink));
			this.BoreholePerforations = this.RegisterContent(new GridItemCollection<ViewModelGridItem<Perforation>>(ViewModel.CurrentDispatcher, this.InitializeNewPerforation, this.TeardownPerforation));

			this.DeleteSelectedZoneLinkItemsCommand = new RelayCommand(this.DeleteSelectedZoneLinkItems, this.CanDeleteSelectedZoneLinkItems);
			this.DeleteSelectedPerforationItemsCommand = new RelayCommand(this.DeleteSelectedPerforationItems, this.CanDeleteSelectedPerforationItems);

			// Listeners come first so _zoneLinkSubscription exists before any new-row callback
			// tries to suspend it.
			this.SetUpListeners();
			this.LoadExistingZonesData();
			this.LoadExistingZoneLinkData();
			this.LoadExistingPerforationsData();
		}

		/// <summary>
		/// Detail view for the current perforation. Setting a PerforationViewModel also activates
		/// its view; null just clears it.
		/// </summary>
		public ViewModel SelectedBoreholePerforationViewModel
		{
			get
			{
				return this.selectedBoreholePerforationViewModel;
			}

			set
			{
				if (!ReferenceEquals(this.selectedBoreholePerforationViewModel, value))
				{
					this.selectedBoreholePerforationViewModel = value;
					this.OnPropertyChanged(ViewModel.GetPropertyName(() => this.SelectedBoreholePerforationViewModel));
					if (this.selectedBoreholePerforationViewModel as PerforationViewModel != null)
					{
						((PerforationViewModel)this.selectedBoreholePerforationViewModel).SetActiveView(true);
					}
				}
			}
		}

		public System.Collections.ObjectModel.ObservableCollection<ViewModelGridItem<Perforation>> SelectedBoreholePerforations
		{
			get;
			private set;
		}

		public System.Collections.ObjectModel.ObservableCollection<ViewModelGridItem<ZoneLink>> SelectedBoreholeZoneLinks
		{
			get;
			private set;
		}

		/// <summary>
		/// Maps to the borehole's ShowZones. Clearing the zone-link selection triggers
		/// SelectedBoreholeZoneLinksChanged, which also clears the perforation selection and
		/// publishes a null active item.
		/// </summary>
		public bool UseZones
		{
			get
			{
				return this.DataSource.ShowZones;
			}

			set
			{
				if (this.DataSource != null && this.UseZones != value)
				{
                    // Written through SetValue under the property name "ShowZones", not as a
                    // direct assignment.
                    this.SetValue("ShowZones", () => this.DataSource.ShowZones = value);
                    this.SelectedBoreholeZoneLinks.Clear();
					this.OnPropertyChanged("UseZones");
				}
			}
		}

		public override ImageSource Image
		{
			get
			{
				return ImageKey.Completion.ToImageSource();
			}
		}

		/// <summary>
		/// Builds a new sorted snapshot on each read, so bindings only see zone changes when
		/// "ZoneOptions" is raised, as the zone handlers do.
		/// </summary>
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<Zone> ZoneOptions
		{
			get
			{
				return new System.Collections.ObjectModel.ReadOnlyObservableCollection<Zone>(new System.Collections.ObjectModel.ObservableCollection<Zone>(this._zoneOptions.OrderBy(x => x.Name)));
			}
		}

		/// <summary>
		/// Hidden for advanced well types and when no zones exist.
		/// </summary>
		public bool ShowZoneOption
		{
			get
			{
				return !this.DataSource.WellHead.IsAdvancedType() && this.ZoneOptions.Count != 0;
			}
		}

		public GridItemCollection<ViewModelGridItem<ZoneLink>> BoreholeZoneLinks
		{
			get;
			private set;
		}

		public GridItemCollection<ViewModelGridItem<Perforation>> BoreholePerforations
		{
			get;
			private set;
		}
		
		public ICommand DeleteSelectedZoneLinkItemsCommand
		{
			get;
			private set;
		}

		public ICommand DeleteSelectedPerforationItemsCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// The grid collections are owned here and disposed before the base releases its registered
		/// subscriptions and content.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			this.BoreholeZoneLinks.Dispose();
			this.BoreholePerforations.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Counts non-null casing sections across all well strings. For example, strings with 2 and
		/// 0 casing sections give 2, which is valid. A string with only tubing gives 0, which is
		/// invalid.
		/// </summary>
		protected override bool OnValidate()
		{
			var casingCount = this.DataSource.WellStrings.Sum(ws => ws.GetSections().Count(x => x != null && x.IsCasing));

			return casingCount > 0;
		}

		/// <summary>
		/// Each zone gets a change subscription, so renaming a zone refreshes the options and the
		/// zone-link rows.
		/// </summary>
		private void LoadExistingZonesData()
		{
			this._zoneOptions.Clear();
			foreach (var zone in this._model.DefaultNetwork.Zones)
			{
				this.RegisterSubscription(new DomainObjectChangedSubscription(zone, this.Zone_DataChanged));
				this._zoneOptions.Add(zone);
			}

			this.OnPropertyChanged("ZoneOptions");
		}

		/// <summary>
		/// Rebuilds every zone-link row from the borehole's current links.
		/// </summary>
		private void LoadExistingZoneLinkData()
		{
			this.BoreholeZoneLinks.Clear();
			foreach (var zoneLink in this.DataSource.ZoneLinks)
			{
				this.BoreholeZoneLinks.Add(new ViewModelGridItem<ZoneLink>(new ZoneLinkViewModel(zoneLink)));
			}
		}

		/// <summary>
		/// Only inflows of type Perforation become rows; other inflow kinds are ignored.
		/// </summary>
		private void LoadExistingPerforationsData()
		{
			this.BoreholePerforations.Clear();
			foreach (var perforation in this.DataSource.GetInflows().OfType<Perforation>())
			{
				this.BoreholePerforations.Add(new ViewModelGridItem<Perforation>(new PerforationViewModel(perforation, this._model)));
			}
		}

		/// <summary>
		/// Creates and locks the zone link in one transaction with both depths set to zero, then
		/// attaches the view model to the row the grid just added.
		/// </summary>
		private void InitializeNewZoneLink(ViewModelGridItem<ZoneLink> item)
		{
			using (this._zoneLinkSubscription.Suspend())
			using (var transaction = NuDataManager.NewTransaction())
			{
				var zoneLink = ZoneLinkAccessor.GetFacadeAccessor(this._domainObjectHost).Create(this.DataSource.DataSource);
				transaction.Lock(item, zoneLink, this.DataSource);
				zoneLink.ZoneTopMeasuredDepth = 0;
				zoneLink.ZoneBottomMeasuredDepth = 0;
				var zoneLinkViewModel = new ZoneLinkViewModel(zoneLink);
				zoneLink.Borehole = this.DataSource;

				item.ViewModel = zoneLinkViewModel;
				transaction.Commit();
			}
		}

		/// <summary>
		/// With no inner-most casing, the row's ViewModel is left unset. The casing's equipment
		/// subscription is dropped while the perforation is created and restored afterward, so
		/// DownholeEquipment_CollectionChanged does not add a duplicate row.
		/// </summary>
		private void InitializeNewPerforation(ViewModelGridItem<Perforation> item)
		{
			var innerMostCasing = this.DataSource.GetInnerMostCasing();
			if (!DataHelper.IsNullObject(innerMostCasing))
			{
				this.UnregisterSubscriptions(innerMostCasing.DownholeEquipment);
				var durableId = this._presentationService.CreateDownholeItem(innerMostCasing, ModelItemType.Perforation);
				var perforation = FacadeAccessor.Resolve<Perforation>(durableId);
				// Unlike _model, this prefers the network's model whenever the well head has a
				// network.
				item.ViewModel = new PerforationViewModel(perforation, (this.DataSource.WellHead.Network != null) ? this.DataSource.WellHead.Network.Model : this.DataSource.WellHead.Model);
				this.RegisterSubscription(new CollectionChangedSubscription(innerMostCasing.DownholeEquipment, this.DownholeEquipment_CollectionChanged));
			}
		}

		/// <summary>
		/// Deletes the backing perforation only when it exists and IsGood. _pendingDelete marks it
		/// during Commit so the collection handler leaves the row to the grid.
		/// </summary>
		private void TeardownPerforation(ViewModelGridItem<Perforation> obj)
		{
			var perforation = obj.Data;
			if (perforation != null && perforation.IsGood)
			{
				using (var transaction = NuDataManager.NewTransaction())
				{
					transaction.Lock(obj.Data);
					FacadeAccessor.Delete(obj.Data);
					this._pendingDelete = obj.Data.DurableId;
					transaction.Commit();
					this._pendingDelete = null;
				}
			}
		}

		/// <summary>
		/// Section changes drive IsValid, zone creation and deletion maintain ZoneOptions,
		/// well-string changes re-wire per-string subscriptions, and equipment changes feed the
		/// perforation grid.
		/// </summary>
		private void SetUpListeners()
		{
			this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource.WellHead, this.OnWellHeadDataSourceChanged));

			foreach (var wellString in this.DataSource.WellStrings)
			{
                this.RegisterSubscription(new CollectionChangedSubscription(wellString.Sections, this.TubingCasingCollection_ModelCollectionChanged));
            }

            var zoneAccessor = ZoneAccessor.GetFacadeAccessor(this._domainObjectHost);
            this.RegisterSubscription(new AccessorCreatedSubscription(zoneAccessor, this.ZoneCreated));
            this.RegisterSubscription(new AccessorDeletedSubscription(zoneAccessor, this.ZoneDeleted));

            this.RegisterSubscription(new CollectionChangedSubscription(this.DataSource.WellStrings, this.WellStrings_CollectionChanged));

            foreach (var wellString in this.DataSource.WellStrings)
			{
				this.RegisterSubscription(new CollectionChangedSubscription(wellString.DownholeEquipment, this.DownholeEquipment_CollectionChanged));
			}

			this._zoneLinkSubscription = this.RegisterSubscription(new CollectionChangedSubscription(this.DataSource.ZoneLinks, this.ZoneLinks_CollectionChanged));
		}

		/// <summary>
		/// Only a WellType change affects zone visibility, so other property changes are ignored.
		/// </summary>
		private void OnWellHeadDataSourceChanged(object sender, DomainObjectChangeEventArgs e)
		{
			if (e.PropertyNames.Contains("WellType"))
			{
				this.OnPropertyChanged("ShowZoneOption");
				this.OnPropertyChanged("UseZones");
			}
		}

		/// <summary>
		/// Enabled when the parameter is a list holding at least one zone-link row.
		/// </summary>
		private bool CanDeleteSelectedZoneLinkItems(object parameter)
		{
			var items = parameter as System.Collections.IList;
			return items != null
				   && items.OfType<ViewModelGridItem<ZoneLink>>().Any();
		}

		/// <summary>
		/// Deletes all selected links in one transaction and skips rows without data. Rows are not
		/// removed here; ZoneLinks_CollectionChanged drops a row when its link leaves the
		/// borehole's ZoneLinks.
		/// </summary>
		private void DeleteSelectedZoneLinkItems(object parameter)
		{
			var selectedItems = ((System.Collections.IList)parameter).OfType<ViewModelGridItem<ZoneLink>>().ToList();

			using (var transaction = NuDataManager.NewTransaction())
			{
				foreach (var target in selectedItems.Select(x => x.Data).Where(x => x != null))
				{
					transaction.Lock(target);
					FacadeAccessor.Delete(target);
				}

				transaction.Commit();
			}
		}

		private bool CanDeleteSelectedPerforationItems(object parameter)
		{
			var items = parameter as System.Collections.IList;
			return items != null
				   && items.OfType<ViewModelGridItem<Perforation>>().Any();
		}

		/// <summary>
		/// Only removes rows; the perforation grid's teardown callback, TeardownPerforation,
		/// deletes the domain objects.
		/// </summary>
		private void DeleteSelectedPerforationItems(object parameter)
		{
			var selectedItems = ((System.Collections.IList)parameter).OfType<ViewModelGridItem<Perforation>>().ToList();
			foreach (var item in selectedItems)
			{
				this.BoreholePerforations.Remove(item);
			}
		}

		/// <summary>
		/// An accessor event group may carry several events; only creation events for Zone objects
		/// are taken.
		/// </summary>
		private void ZoneCreated(object sender, DomainObjectEventGroup args)
		{
			foreach (var zone in args.OfType<DomainObjectCreatedEventArgs>().Select(x => x.AffectedObject).OfType<Zone>())
			{
				this.RegisterSubscription(new DomainObjectChangedSubscription(zone, this.Zone_DataChanged));
				this._zoneOptions.Add(zone);
			}

			this.OnPropertyChanged("ZoneOptions");
			this.OnPropertyChanged("ShowZoneOption");
		}

		/// <summary>
		/// Drops the subscriptions keyed by each deleted zone before removing it from the options.
		/// </summary>
		private void ZoneDeleted(object sender, DomainObjectEventGroup args)
		{
			foreach (var zone in args.OfType<DomainObjectDeletedEventArgs>().Select(x => x.AffectedObject).OfType<Zone>())
			{
				this.UnregisterSubscriptions(zone);
				this._zoneOptions.Remove(zone);
			}

			this.OnPropertyChanged("ZoneOptions");
			this.OnPropertyChanged("ShowZoneOption");
		}

		/// <summary>
		/// Removed strings lose their equipment and section subscriptions and added strings gain
		/// them. IsValid is raised because the casing count may have changed.
		/// </summary>
		private void WellStrings_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (var item in e.OldItems)
				{
					var wellString = item as WellString;
					if (wellString != null)
					{
						this.UnregisterSubscriptions(wellString.DownholeEquipment);
						this.UnregisterSubscriptions(wellString.Sections);
					}
				}
			}

			if (e.NewItems != null)
			{
				foreach (var item in e.NewItems)
				{
					var wellString = item as WellString;
					if (wellString != null)
					{
						this.RegisterSubscription(new CollectionChangedSubscription(wellString.DownholeEquipment, this.DownholeEquipment_CollectionChanged));
						this.RegisterSubscription(new CollectionChangedSubscription(wellString.Sections, this.TubingCasingCollection_ModelCollectionChanged));
					}
				}
			}

			this.OnPropertyChanged("IsValid");
		}

		/// <summary>
		/// Needs measurements sorted by ascending measured depth. It returns 0 for an empty list,
		/// and an md outside the surveyed range takes the inclination of the nearest end. Otherwise
		/// it uses the last station at or above md. For stations at 100, 200 and 300 and md 250,
		/// that is the station at 200, and the angle is taken from it to the TVD interpolated at
		/// md.
		/// </summary>
		private static double GetDeviationAngleFromMd(IList<TrajectoryMeasurement> sortedMeasurements, DeviationSurveyType surveyType, double md)
		{
			if (sortedMeasurements.Count == 0)
			{
				return 0;
			}

			if (md >= sortedMeasurements.Last().MeasuredDepth)
			{
				return sortedMeasurements.Last().Inclination;
			}

			if (md <= sortedMeasurements.First().MeasuredDepth)
			{
				return sortedMeasurements.First().Inclination;
			}

			var indexOfPrevious = -1;
			var index = 0;
			foreach (var measurement in sortedMeasurements)
			{
				if (md >= measurement.MeasuredDepth)
				{
					indexOfPrevious = index;
				}

				index++;
			}

			if (indexOfPrevious == -1)
			{
				return 0;
			}

			var tvd = DataHelper.GetTvdFromMd(sortedMeasurements, surveyType, md);
			return CalculateAngle(sortedMeasurements[indexOfPrevious], md, tvd);
		}

		/// <summary>
		/// Returns radians, taken as the arccosine of vertical over measured change since the
		/// previous station. With dMd 100 and dTvd 50, acos(0.5) is about 1.047, or 60 degrees.
		/// Zero dMd or dTvd equal to dMd keeps the station's inclination, dTvd equal to minus dMd
		/// gives pi, and a NaN depth gives NaN.
		/// </summary>
		private static double CalculateAngle(TrajectoryMeasurement previous, double md, double tvd)
		{
			var dMd = md - previous.MeasuredDepth;
			if (DataHelper.AlmostEqual(dMd, 0))
			{
				return previous.Inclination;
			}

			if (double.IsNaN(tvd) || double.IsNaN(previous.TrueVerticalDepth))
			{
				return double.NaN;
			}

			var dTvd = tvd - previous.TrueVerticalDepth;
			if (DataHelper.AlmostEqual(dMd, dTvd))
			{
				return previous.Inclination;
			}

			if (DataHelper.AlmostEqual(dMd, -dTvd))
			{
				return Math.PI;
			}

			var angle = Math.Acos(dTvd / dMd);

			return angle;
		}

		/// <summary>
		/// Adds a row for each new perforation whose DurableId is not already shown; this is how
		/// perforations created outside the grid appear. Removed perforations lose their rows,
		/// except the one being torn down, and any removal clears the detail view.
		/// </summary>
		private void DownholeEquipment_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (var perforation in e.NewItems.OfType<Perforation>())
				{
					if (this.BoreholePerforations.All(perf => perf.Data.DurableId != perforation.DurableId))
					{
						// The perforation's location is cast to DownholeLocation to read its top
						// depth.
						var md = (perforation.Location as DownholeLocation).TopMeasuredDepth;
						// Geometry is only checked for wells whose survey is not a vertical-well
						// type.
						if (this.DataSource.WellHead.DefaultBorehole.Trajectory.SurveyType != DeviationSurveyType.VerticalWell)
						{
							this.SetGeometryType(md, perforation);
						}

						var itemToAdd = new ViewModelGridItem<Perforation>(
							new PerforationViewModel(
								perforation,
								(this.DataSource.WellHead.Network != null) ? this.DataSource.WellHead.Network.Model : this.DataSource.WellHead.Model));

						this.BoreholePerforations.Add(itemToAdd);
					}
				}
			}

			if (e.OldItems != null)
			{
				foreach (var perforationCapture in e.OldItems.OfType<Perforation>().Where(x => x.DurableId != this._pendingDelete))
				{
					foreach (var item in this.BoreholePerforations.Where(perf => perf.Data.DurableId == perforationCapture.DurableId).ToList())
					{
						this.BoreholePerforations.Remove(item);
					}
				}

				this.SelectedBoreholePerforationViewModel = null;
			}
		}

		/// <summary>
		/// Converts the angle to degrees and marks the perforation horizontal when it is within 10
		/// degrees of 90. For example, 1.5 rad is about 85.9 degrees, which is 4.1 away, so it
		/// becomes horizontal. An angle of 60 degrees is 30 away and is left unchanged. The
		/// geometry is never set back from horizontal.
		/// </summary>
		private void SetGeometryType(double topDepth, Perforation perforation)
		{
			var measurements = 
				WellTrajectory.GetSortedTrajectoryMeasurements(this.DataSource.WellHead.DefaultBorehole.Trajectory).ToList();

			var angle = GetDeviationAngleFromMd(measurements, this.DataSource.WellHead.DefaultBorehole.Trajectory.SurveyType, topDepth);
			angle = angle * 180 / Math.PI;
			if (Math.Abs(Math.Abs(angle) - 90) <= 10) 
			{
				using (var transaction = NuDataManager.NewTransaction())
				{
					transaction.Lock(perforation);
					perforation.GeometryProfileType = GeometryProfileType.Horizontal;
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Handles only Add and Remove actions. Removal finds the row by DurableId and removes the
		/// first match.
		/// </summary>
		private void ZoneLinks_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add && e.NewItems != null)
			{
				foreach (var zoneLink in e.NewItems.OfType<ZoneLink>())
				{
					this.BoreholeZoneLinks.Add(new ViewModelGridItem<ZoneLink>(new ZoneLinkViewModel(zoneLink)));
				}
			}

			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove && e.OldItems != null)
			{
				foreach (var zoneLink in e.OldItems.OfType<ZoneLink>())
				{
					var zoneLink1 = zoneLink;
					var viewModelGridItem = this.BoreholeZoneLinks.First(x => x.Data.DurableId.Equals(zoneLink1.DurableId));
					this.BoreholeZoneLinks.Remove(viewModelGridItem);
				}
			}
		}

		/// <summary>
		/// Any change to a string's sections can change the casing count behind OnValidate.
		/// </summary>
		private void TubingCasingCollection_ModelCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			this.OnPropertyChanged("IsValid");
		}

		/// <summary>
		/// A zone edit can change what the options and zone-link rows display, so both are
		/// refreshed.
		/// </summary>
		private void Zone_DataChanged(object sender, DomainObjectChangeEventArgs e)
		{
			this.OnPropertyChanged("ZoneOptions");
			this.LoadExistingZoneLinkData();
		}

		/// <summary>
		/// The zone-link selection is cleared with its handler suspended. The last selected
		/// perforation's data becomes the active item, with the active-item subscription suspended
		/// so WellActiveItemChanged does not run back into this selection.
		/// </summary>
		private void SelectedBoreholePerforationsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			using (this._selectedBoreholeZoneLinksChangedSubscription.Suspend())
			{
				this.SelectedBoreholeZoneLinks.Clear();
			}

			var latestProperty = this.SelectedBoreholePerforations.LastOrDefault();
			using (this._wellActiveItemSubscription.Suspend())
			{
				this._activeWellItemNotifier.ActiveItem = latestProperty?.Data;
			}

			if (latestProperty != null)
			{
				this.SelectedBoreholePerforationViewModel = latestProperty.ViewModel;
			}

			if (!this.SelectedBoreholePerforations.Any())
			{
				this.SelectedBoreholePerforationViewModel = null;
			}
		}

		/// <summary>
		/// Same pattern as for perforations, but the perforation detail view is always cleared
		/// because a zone link has no detail view here.
		/// </summary>
		private void SelectedBoreholeZoneLinksChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			using (this._selectedBoreholePerforationsChangedSubscription.Suspend())
			{
				this.SelectedBoreholePerforations.Clear();
			}

			var latestProperty = this.SelectedBoreholeZoneLinks.LastOrDefault();
			using (this._wellActiveItemSubscription.Suspend())
			{
				this._activeWellItemNotifier.ActiveItem = latestProperty?.Data;
			}

			this.SelectedBoreholePerforationViewModel = null;
		}

		/// <summary>
		/// Reverse path: an active item chosen elsewhere is selected here with both selection
		/// handlers suspended. With zones on, a matching zone link wins and a perforation is
		/// matched only when no link is. With zones off, a perforation matches either directly or
		/// through the fluid link of the active item.
		/// </summary>
		private void WellActiveItemChanged(object sender, EventArgs e)
		{
			if (this.UseZones)
			{
				using (this._selectedBoreholeZoneLinksChangedSubscription.Suspend())
				using (this._selectedBoreholePerforationsChangedSubscription.Suspend())
				{
					this.SelectedBoreholeZoneLinks.Clear();
					this.SelectedBoreholePerforations.Clear();

					var match = this.BoreholeZoneLinks.FirstOrDefault(i => i.ViewModel.DataSource.Equals(this._activeWellItemNotifier.ActiveItem));
					var perfMatch = match == null ? this.BoreholePerforations.FirstOrDefault(i => i.ViewModel.DataSource.Equals(this._activeWellItemNotifier.ActiveItem)) : null;
					if (match != null)
					{
						this.SelectedBoreholeZoneLinks.Add(match);
						this.SelectedBoreholePerforationViewModel = null;
					}

					if (perfMatch != null)
					{
						this.SelectedBoreholePerforations.Add(perfMatch);
						this.SelectedBoreholePerforationViewModel = perfMatch.ViewModel;
					}
				}
			}
			else
			{
				using (this._selectedBoreholeZoneLinksChangedSubscription.Suspend())
				using (this._selectedBoreholePerforationsChangedSubscription.Suspend())
				{
					this.SelectedBoreholeZoneLinks.Clear();
					this.SelectedBoreholePerforations.Clear();

					var fluidLink = this.GetFluidLink();
					var match = this.BoreholePerforations.FirstOrDefault(
						i =>
							{
								var owner = i.ViewModel.DataSource;

								return owner.Equals(this._activeWellItemNotifier.ActiveItem) ||
									   owner == fluidLink;
							});
					if (match != null)
					{
						this.SelectedBoreholePerforations.Add(match);
						this.SelectedBoreholePerforationViewModel = match.ViewModel;
					}
				}
			}
		}

		/// <summary>
		/// Takes the fluid link from an active completion model, completion test point or
		/// relative-permeability point (through its Darcy completion model). Any other item gives
		/// null.
		/// </summary>
		private FluidLink GetFluidLink()
		{
			var completionModel = this._activeWellItemNotifier.ActiveItem as CompletionModel;
			if (completionModel != null)
			{
				return completionModel.FluidLink;
			}

			var completionTestPoint = this._activeWellItemNotifier.ActiveItem as CompletionTestPoint;
			if (completionTestPoint != null)
			{
				return completionTestPoint.FluidLink;
			}

			var relativePermeabilityPoint = this._activeWellItemNotifier.ActiveItem as RelativePermeabilityPoint;
			if (relativePermeabilityPoint != null)
			{
				return relativePermeabilityPoint.DarcyCompletionModel.FluidLink;
			}

			return null;
		}

		/// <summary>
		/// Picks the first perforation whose perforation, IPR model, gravel, owning test point's
		/// fluid link or root item matches the issue. Selecting its row runs
		/// SelectedBoreholePerforationsChanged, which updates the detail view and active item. It
		/// returns false when nothing matches.
		/// </summary>
		public bool NavigateTo(ValidationIssue issue)
		{
			var perviews = this.BoreholePerforations.Select(b => b.ViewModel)
				.OfType<PerforationViewModel>();

			foreach (var vm in perviews)
			{
				if (!vm.DataSource.Equals(issue.PropertyOwner)
					&& !vm.IPRModelViewModel.Model.Equals(issue.PropertyOwner)
					&& !vm.DataSource.Equals(issue.RootItem)
					&& !vm.IPRModelViewModel.Model.FluidLink.Gravel.Equals(issue.PropertyOwner)
					&& !vm.DataSource.Equals((issue.PropertyOwner as CompletionTestPoint)?.FluidLink))
				{
					continue;
				}

				// Ensures that its visible in perforation grid
				this.SelectedBoreholePerforations.Clear();
				this.SelectedBoreholePerforations.Add(this.BoreholePerforations.FirstOrDefault(b => b.ViewModel.Equals(vm)));

				// Invokes the command only when UI is idle to ensure tabs are rendered properly
				this.BeginInvoke(() => vm.SetActiveTabFromProperty(issue.Property), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Exposes the base disposal state to the navigation service through the interface.
		/// </summary>
		bool IPelriTecNavigateFromValidation.IsDisposed
		{
			get { return this.IsDisposed; }
		}

		/// <summary>
		/// Backing field for SelectedBoreholePerforationViewModel.
		/// </summary>
		private ViewModel selectedBoreholePerforationViewModel;
	}
}
