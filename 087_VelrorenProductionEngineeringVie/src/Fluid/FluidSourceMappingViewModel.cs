namespace Velroren.Production.Engineering.Views.Fluid
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Threading;

	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
	using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.Model.StandardDomain.Properties;
	using Velroren.Production.Engineering.Common.Primitives;
	using Fluid = Velroren.Production.Engineering.Model.StandardDomain.Fluid;
	using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
	using Source = Velroren.Production.Engineering.Model.StandardDomain.Source;
	using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;

	public partial class FluidSourceMappingViewModel : BusyViewModel
	{
		#region fields
		private readonly ICollectionView _filteredView;
		private readonly Model _model;
		private readonly IStateService _stateService;
		private readonly IPluginService _pluginService;
		private readonly IFlashResultProvider _flashResultProvider;
		private readonly ISubscription _stateChangedSubscription;
		private readonly ISubscription _collectionChangedSubscription;

		private ObservableCollection<Fluid> _fluids;
		private bool _isShowWellStreamOutlet;
		private bool _isCurrentContextOnly;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="model"></param>
		public FluidSourceMappingViewModel(Model model) : this(model, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="model">The PE model</param>
		/// <param name="flashResultProvider">Flash results provider</param>
		public FluidSourceMappingViewModel(Model model, IFlashResultProvider flashResultProvider)
		{
			// Prime before calling the establish mode function.
			var mode = model.FluidType;

			_model = model;
			_flashResultProvider = flashResultProvider;
			_pluginService = ServiceDirectory.GetService<IPluginService>();

			// Prime properties during in parallel. 
			StartPriming();

			// Get the filtered view
			_filteredView = CollectionViewSource.GetDefaultView(FluidSources);
			_stateService = ServiceDirectory.GetService<IStateService>();
			EditFluidCommand = new RelayCommand(EditFluid, CanEditFluid);
			SelectedSources = new ObservableCollection<FluidSourceDisplay>();
			// Without a state service there is no subscription to state changes.
			if (_stateService != null)
			{
				_stateChangedSubscription = RegisterSubscription(
					new StateChangedSubscription<ActionEventArgs<string, object, object>>(
						_stateService,
						StateService_StateChanged));
			}

			_collectionChangedSubscription = RegisterSubscription(
				new CollectionChangedSubscription(
					SelectedSources,
					SelectedSources_CollectionChanged));

			// Establish the mode of the model
			SynchToActiveContext();

			// Makes the binding read SourcesCollectionView, which installs the filter and sort on
			// the view for the first time.
			OnPropertyChanged("SourcesCollectionView");

			var dataHost = ServiceDirectory.GetService<IDomainObjectHost>();
			// The accessor holds a reference to this view model through the handler until Dispose
			// removes it.
			WellHeadAccessor.GetFacadeAccessor(dataHost).InstanceChanged += WellAccessor_Changed;
		}

		protected override void Dispose(bool disposing)
		{
			var dataHost = ServiceDirectory.GetService<IDomainObjectHost>();
			if (dataHost != null)
			{
				WellHeadAccessor.GetFacadeAccessor(dataHost).InstanceChanged -= WellAccessor_Changed;
			}
			
			base.Dispose(disposing);
		}
		#region Properties
		public override string Title
		{
			get { return CoreStrings.FluidMappingManager; }
		}

		public ReadOnlyObservableCollection<Fluid> Fluids
		{
			get { return new ReadOnlyObservableCollection<Fluid>(_fluids); }
		}

		/// <summary>
		/// Provides a filtered collection view for fluid sources.
		/// </summary>
		public ICollectionView SourcesCollectionView
		{
			get
			{
				// Reading this getter reinstalls the filter and the sort every time, so raising a
				// change for SourcesCollectionView is how the grid picks up new flag values and
				// new rows. Rows sort by WellName, then SourceName: "W-2/B" comes after "W-1/Z".
				OnPropertyChanged("IsIsShowWellStreamOutletFilterVisible");
				ApplyFilter();
				_filteredView.SortDescriptions.Clear();
				_filteredView.SortDescriptions.Add(new SortDescription("WellName", ListSortDirection.Ascending));
				_filteredView.SortDescriptions.Add(new SortDescription("SourceName", ListSortDirection.Ascending));
				return _filteredView;
			}
		}

		/// <summary>
		/// A collection of Fluid sources.
		/// </summary>
		public ThreadSafeCollection<FluidSourceDisplay> FluidSources { get; private set; }

		/// <summary>
		/// When set to true, outlet streams of the wells will be shown in the available streams list. Otherwise the outlet streams of the well won't be shown in the available streams list.
		/// </summary>
		public bool IsShowWellStreamOutlet
		{
			get { return _isShowWellStreamOutlet; }
			set
			{
				_isShowWellStreamOutlet = value;

				// Update data grid context
				SourcesCollectionView.Refresh();
			}
		}

		/// <summary>
		/// True when any source is owned by a well whose type is assigned, so the wellstream outlet filter is shown.
		/// </summary>
		public bool IsIsShowWellStreamOutletFilterVisible
		{
			get
			{
				// True as soon as one row is owned by a well whose type is not Unassigned.
				return FluidSources.Any(source =>
				{
					var well = source.FluidOwner as WellHead;
					return well != null && well.WellType != WellType.Unassigned;
				});
			}
		}

		/// <summary>
		/// When set to true, only the sources in the current context will be shown in the available streams list. When false, all available sources will be displayed.
		/// </summary>
		public bool IsCurrentContextOnly
		{
			get { return _isCurrentContextOnly; }
			set
			{
				if (_isCurrentContextOnly != value)
				{
					_isCurrentContextOnly = value;

					// Update the source grid with the filtered sources
					SourcesCollectionView.Refresh();
				}
			}
		}

		/// <summary>
		/// The Command for the Edit Fluid button
		/// </summary>
		public ICommand EditFluidCommand { get; private set; }

		/// <summary>
		/// The collection of selected sources from the Available Streams grid 
		/// </summary>
		public ObservableCollection<FluidSourceDisplay> SelectedSources { get; private set; }

		#endregion

		#region Command Methods
		private bool CanEditFluid(object parameter)
		{
			// The parameter is expected to be a list, such as the selected items. Null, a non-list
			// or an empty list disables the command.
			var list = parameter as System.Collections.IList;
			if (list == null)
				return false;

			return list.Count > 0;
		}

		/// <summary>
		/// Called to edit the associated fluid
		/// </summary>
		/// <param name="parameter"></param>
		private void EditFluid(object parameter)
		{
			var list = parameter as System.Collections.IList;
			var fluidSourceDisplay = list != null && list.Count > 0 ? list[0] as FluidSourceDisplay : parameter as FluidSourceDisplay;
			if (fluidSourceDisplay != null && fluidSourceDisplay.FluidOwner != null)
			{
				Velroren.Production.Engineering.UI.Commands.Edit.Execute(fluidSourceDisplay.FluidOwner);
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Filters out the fluid sources based on whether or not the current context only is set.
		/// </summary>
		private void ApplyFilter()
		{
			// Remove any uncommitted edits to the collection that would cause a filter exception.
			var editableCollectionView = _filteredView as IEditableCollectionView;
			if (editableCollectionView != null)
			{
				// Either an open edit or an open add blocks setting Filter, so both are committed.
				if (editableCollectionView.IsEditingItem)
				{
					editableCollectionView.CommitEdit();
				}

				if (editableCollectionView.IsAddingNew)
				{
					editableCollectionView.CommitNew();
				}
			}

			// Set the filter for the collection
			_filteredView.Filter = item =>
			{
				var source = item as FluidSourceDisplay;
				return source == null || (string.IsNullOrWhiteSpace(source.SourceName) 
					|| (IsInContext(source)
					&& (!(source.SourceName.Equals(CoreStrings.WellstreamOutlet)) || IsShowWellStreamOutlet)));
			};
		}

		/// <summary>
		/// Determines if the fluid source is in context.
		/// </summary>
		/// <param name="fluidSourceDisplay">The fluid source.</param>
		/// <returns>boolean, true if the fluid source display is in context.</returns>
		private bool IsInContext(FluidSourceDisplay fluidSourceDisplay)
		{
			if (!IsCurrentContextOnly)
				return true;

			if (_stateService != null)
			{
				var inputContext = _stateService.InputContext;
				if (inputContext != null)
				{
					// only show Source in context if current context only is checked
					return inputContext.Any(droid => fluidSourceDisplay.FluidOwner.DurableId == droid
												|| fluidSourceDisplay.FluidSource.DurableId == droid
												|| (fluidSourceDisplay.GlobalFluid != null && fluidSourceDisplay.GlobalFluid.DurableId == droid));
				}
			}

			// With current-context-only on but no state service or input context, every named
			// source is hidden.
			return false;
		}

		private void StartPriming()
		{
			using (FacadeAccessor.StartPriming())
			{
				var model = WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null;

				// Priming works on the workspace's current model, while PopulateFluids reads
				// _model. Each PrimeProperties result is disposed at once, because only the
				// priming itself is wanted.
				FacadeAccessor.PrimeProperties(model.Fluids.Where(x => !(x is PVTFluid))).Dispose(); // All other fluids

				ICollection<WellHead> wellheads;
				using (new DurationLogger(true))
				{
					// Fetch the wells of the default network
					wellheads = model.DefaultNetwork.Wells;
				}

				var boreholes = new List<Borehole>();
				using (new DurationLogger(true))
				{
					// Wells, boreholes and well strings are primed level by level in batches of
					// 1000. For example, 2500 wells give batches of 1000, 1000 and 500.
					foreach (var grouping in wellheads.Split(1000))
					{
						boreholes.AddRange(WellHeadAccessor.PrimeBoreholes(grouping));
					}
				}

				var wellStrings = new List<WellString>();
				using (new DurationLogger(true))
				{
					foreach (var grouping in boreholes.Split(1000))
					{
						wellStrings.AddRange(BoreholeAccessor.PrimeWellStrings(grouping));
					}
				}

				var links = new List<FluidLink>();
				using (new DurationLogger(true))
				{
					foreach (var grouping in wellStrings.Split(1000))
					{
						links.AddRange(WellStringAccessor.PrimeDownholeEquipment(grouping).OfType<FluidLink>());
					}
				}

				using (new DurationLogger(true))
				{
					// Links without an associated fluid are skipped.
					FacadeAccessor.PrimeProperties(links.Select(x => x.GetAssociatedFluid(model)).Where(x => x != null)).Dispose();
				}

				using (new DurationLogger(true))
				{
					var allsources = wellheads.Select(x => x.WellStreamOutlet).Where(x => x != null).ToList();
					FacadeAccessor.PrimeProperties(allsources).Dispose();
				}

				// Both lists are filled inside one transaction, after all priming is done.
				using (var tx = NuDataManager.NewTransaction())
				{
					PopulateFluids();
					PopulateSources(wellheads);
					tx.Commit();
				}
			}
		}

		private void PopulateFluids()
		{
			// Populate fluids collection
			if (_fluids == null)
			{
				_fluids = new ObservableCollection<Fluid>();
			}

			// Rebuilt from scratch and ordered by name. Template fluids are never listed.
			_fluids.Clear();
			foreach (var f in _model.GetActiveFluids().OrderBy(x => x.Name))
			{
				if (!f.IsTemplate)
				{
					_fluids.Add(f);
					RegisterSubscription(new DomainObjectChangedSubscription(f, Fluid_DataChanged));
				}
			}

			// Unregister before register, so repeated calls keep one subscription on the model's
			// fluid collection.
			UnregisterSubscriptions(_model.Fluids);
			RegisterSubscription(new CollectionChangedSubscription(_model.Fluids, FluidCollection_DataChanged));
			OnPropertyChanged("Fluids");
		}

		/// <summary>
		/// Makes the fluid source rows of the primed wells and of the rest of the default network's
		/// equipment through the handler that adds the rows of new items, and watches the network's
		/// equipment for items added or removed later.
		/// </summary>
		private void PopulateSources(ICollection<WellHead> wellheads)
		{
			FluidSources = new ThreadSafeCollection<FluidSourceDisplay>(ViewModel.CurrentDispatcher);
			var equipment = _model.DefaultNetwork.Equipment;
			var items = wellheads.Cast<object>().Concat(equipment.Where(item => !(item is WellHead))).ToList();
			SourceCollection_DataChanged(equipment, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items));
			RegisterSubscription(new CollectionChangedSubscription(equipment, SourceCollection_DataChanged));
		}

		private void SynchToActiveContext()
		{
			List<DurableId> listDroids;
			// Suspended so that clearing and refilling SelectedSources does not push an input
			// context back to the state service while it is being read from it.
			using (_collectionChangedSubscription.Suspend())
			{
				// get current input context
				SelectedSources.Clear();

				listDroids = _stateService != null ? _stateService.InputContext.ToList() : new List<DurableId>();

				// Matching is by owner id only, so a well in the input context selects every row
				// it owns: perforations, gas lift and its outlet. The outlet row is left out
				// unless outlets are shown.
				var selectedFluidSources = FluidSources.Where(
					item => item.FluidOwner != null && (!item.SourceName.Equals(CoreStrings.WellstreamOutlet) || IsShowWellStreamOutlet) &&
							listDroids.Any(droid => droid.Equals(item.FluidOwner.DurableId)));

				foreach (var fluidSource in selectedFluidSources)
				{
					SelectedSources.Add(fluidSource);
				}
			}
		}

		private void SelectedSources_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Without a state service there is no input context to set.
			if (_stateService == null)
				return;

			// Suspended so that SetInputContext does not come back through
			// StateService_StateChanged and rebuild the selection this change just made.
			using (_stateChangedSubscription.Suspend())
			{
				// set input context
				var inputContext = SelectedSources.Where(item => item.FluidOwner != null).Select(i => i.FluidOwner.DurableId).ToList();

				// Removal of wellstream outlet causes invalid input context, so ignore removal.
				// Scenario: Removing source from network diagram causes coordinator events to occur
				// such that the current input context is changed - this causes the wellstream outlet
				// streams to be removed thus causing an invalid input context.
				if (e.OldItems != null)
				{
					// All() is true on an empty list, so an OldItems holding no FluidSourceDisplay
					// also skips setting the context.
					var sources = e.OldItems.OfType<FluidSourceDisplay>().ToList();
					if (sources.All(x => x.FluidSource is FluidLink))
					{
						return;
					}
				}

				_stateService.SetInputContext(inputContext, this);
			}
		}

		/// <summary>
		/// Called when there has been a change to a fluid source via the coordinator.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SourceCollection_DataChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (var item in e.NewItems)
				{
					if (item is WellHead)
					{
						var well = (WellHead)item;
						if (well.IsTemplate)
							continue;

						foreach (var borehole in well.Boreholes)
						{
							// Unregister before register, so that a well added again keeps one
							// subscription per borehole.
							UnregisterSubscriptions(borehole);
							RegisterSubscription(new DomainObjectChangedSubscription(borehole, Borehole_Changed));

							foreach (var wellstring in borehole.WellStrings)
							{
								UnregisterSubscriptions(wellstring.DownholeEquipment);
								// The downhole equipment collection feeds back into this same
								// handler, so equipment added to or removed from a well string
								// goes through the branches below.
								RegisterSubscription(new CollectionChangedSubscription(wellstring.DownholeEquipment, SourceCollection_DataChanged));

								foreach (var dhe in wellstring.DownholeEquipment)
								{
									var link = dhe as Perforation;
									var gasLift = dhe as GasLiftInjection;
									if (link != null)
									{
										// Rows are added at ApplicationIdle, after this handler
										// returns. Lookups later in this handler, and the change
										// raised at the end, still see the collection without
										// them.
										BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(well, link, well.Network.Model, null, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
									}
									else if (gasLift != null)
									{
										RegisterSubscription(new DomainObjectChangedSubscription(gasLift.ParentWellHead, GasLift_DataChanged));

										// A gas lift row exists only while the well's input option
										// for this model is Mapping. The wellhead is both owner
										// and source of that row.
										if (gasLift.ParentWellHead.GetGasLiftInputOptionForModel(_model) == GasLiftInputOption.Mapping)
										{
											BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(gasLift.ParentWellHead, gasLift.ParentWellHead, well.Network.Model, CoreStrings.GasliftFluidSourceName, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
										}
									}
								}
							}
						}
						// Add wellstreamOutlet for Production, Observation or Injection wells only
						if (well.WellStreamOutlet != null)
						{
							BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(well, well.WellStreamOutlet, well.Network.Model, CoreStrings.WellstreamOutlet, _flashResultProvider)
								{
									IsWellstreamOutletFluid = true
								}), DispatcherPriority.ApplicationIdle);
						}
					}
					else if (item is Junction)
					{
						var junction = (Junction)item;
						RegisterSubscription(new DomainObjectChangedSubscription(junction, Junction_DataChanged));
						if (junction.TreatAsSource)
						{
							BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(junction, junction.SimpleSource, junction.Network.Model, null, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
						}
					}
					else if (item is Equipment && item is IFluidSource)
					{
						// We only want streams for equipment that handles fluids
						var equipment = (Equipment)item;
						// Network equipment owns its own row. Downhole equipment is owned by its
						// wellhead, so context matching for it goes by the well.
						if (equipment.Network != null)
						{
							BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(equipment, (IFluidSource)equipment, equipment.Network.Model, null, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
						}
						else if (equipment.WellString != null)
						{
							var wellhead = equipment.WellString.Borehole.WellHead;
							BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(wellhead, (IFluidSource)equipment, wellhead.Network.Model, null, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
						}
					}
					else if (item is IFluidSource)
					{
						// source that are not equipment (downhole or source terminator)
						var source = (IFluidSource)item;
						// Resolved by durable id, so the row holds the item as a NamedItem that
						// serves as both owner and source.
						var fluidSource = FacadeAccessor.Resolve<NamedItem>(source.DurableId);
						var model = WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null;
						BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(fluidSource, (IFluidSource)fluidSource, model, null, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
					}
				}
			}

			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				var sourcesToRemove = new List<FluidSourceDisplay>();
				FluidSourceDisplay removeSource = null;
				foreach (var item in e.OldItems)
				{
					if (item is WellHead)
					{
						var well = item as WellHead;
						UnregisterSubscriptions(well.Boreholes);
						foreach (var borehole in well.Boreholes)
						{
							foreach (var wellstring in borehole.WellStrings)
							{
								UnregisterSubscriptions(wellstring.DownholeEquipment);
								foreach (var dhe in wellstring.DownholeEquipment)
								{
									var gasLift = dhe as GasLiftInjection;
									if (gasLift != null)
									{
										removeSource = FluidSources.FirstOrDefault(display => display.FluidOwner.DurableId.Equals(gasLift.DurableId));

										if (removeSource != null)
										{
											sourcesToRemove.Add(removeSource);
										}

										UnregisterSubscriptions(gasLift);
									}
								}
							}
						}
						// Covers every row owned by the well, including its outlet and gas lift
						// rows.
						sourcesToRemove.AddRange(FluidSources.Where(x => x.FluidOwner.DurableId.Equals(well.DurableId)).ToList());
					}
					else if (item is IFluidSource || item is Junction)
					{
						if (item is Junction)
						{
							var junction = item as Junction;
							removeSource = FluidSources.FirstOrDefault(display => display.FluidOwner.DurableId.Equals(junction.DurableId));
							UnregisterSubscriptions(junction);
						}
						else
						{
							var fluidSource = item as IFluidSource;

							removeSource = FluidSources.FirstOrDefault(display => display.FluidSource.DurableId.Equals(fluidSource.DurableId));
						}
						
						if (removeSource != null)
						{
							sourcesToRemove.Add(removeSource);
						}
					}
				}

				foreach (var source in sourcesToRemove)
				{
					// Removal is deferred to idle as well. Each lambda captures its own loop
					// variable, so every queued call removes a different row.
					BeginInvoke(() => FluidSources.Remove(source), DispatcherPriority.ApplicationIdle);
				}
			}

			OnPropertyChanged("SourcesCollectionView");
		}

		/// <summary>
		/// Called when there has been a change to the well type.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WellAccessor_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Only WellType changes add or remove outlet rows. Other property changes are ignored.
			if (!e.PropertyNames.Contains("WellType"))
			{
				return;
			}

			var well = sender as WellHead;
			BeginInvoke(() =>
			{
				// Checked inside the queued call because the view model may be disposed before
				// idle is reached.
				if (IsDisposed) { return; }
				if (well == null || well.IsTemplate) { return; }

				if (well.WellType == WellType.Unassigned)
				{
					RemoveWellStreamOutletFluidSources(well);
				}
				else // Not unassigned
				{
					AddWellStreamOutletFluidSources(well);
				}
				OnPropertyChanged("SourcesCollectionView");
			}, DispatcherPriority.ApplicationIdle);
		}

		private void RemoveWellStreamOutletFluidSources(WellHead well)
		{
			// Remove all wellstream outlet fluid sources
			var sourcesToRemove = FluidSources.Where(display => display.IsWellstreamOutletFluid && display.FluidOwner.DurableId.Equals(well.DurableId)).ToList(); // avoid ienumerable being enumerated by list operations

			foreach (var source in sourcesToRemove)
			{
				FluidSources.Remove(source);
			}
		}

		private void AddWellStreamOutletFluidSources(WellHead well)
		{
			// Don't add wellstreamoutlet to sources for unassigned wells
			if (well.WellStreamOutlet == null || well.WellType == WellType.Unassigned)
			{
				return;
			}

			// Prevents a second outlet row when the type changes between two assigned values, for
			// example Production to Injection.
			bool fluidSourceExistInCollection = FluidSources.Any(display => display.IsWellstreamOutletFluid && display.FluidOwner.DurableId.Equals(well.DurableId));

			if (fluidSourceExistInCollection)
			{
				return;
			}

			// Well type has changed from unassigned, add wellstream outlet if it doesn't already exist
			if (IsDisposed)
			{
				return;
			}

			FluidSources.Add(new FluidSourceDisplay(well, well.WellStreamOutlet, well.Network.Model, CoreStrings.WellstreamOutlet, _flashResultProvider)
				{
					IsWellstreamOutletFluid = true
				});
		}

		private void FluidCollection_DataChanged(object sender, NotifyCollectionChangedEventArgs args)
		{
			// Events can arrive off the UI thread. The handler queues itself on the dispatcher and
			// returns, so the collection is touched only on the UI thread.
			if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
			{
				ViewModel.CurrentDispatcher.BeginInvoke(new Action(() => FluidCollection_DataChanged(sender, args)));
				return;
			}

			var model = DataHelper.GetCurrentWorkspaceModel();

			if (args.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (var item in args.NewItems)
				{
					var fluid = item as Fluid;
					
					// NullObject
					if (DataHelper.IsNullObject(fluid))
					{
						continue;
					}

					// If this is a fluid of the specified type and is not a template fluid then add it to the list of fluids
					if (fluid.FluidModelType == model.FluidType && !fluid.IsTemplate)
					{
						_fluids.Add(fluid);
						RegisterSubscription(new DomainObjectChangedSubscription(fluid, Fluid_DataChanged));

						// If fluid mode is already step mode, and a fluid is added, make sure we update the display so that
						// this fluid is included in the new step mode.
						if (model.FluidType == FluidMode.StepMode || model.FluidType == FluidMode.VariableMode)
						{
							OnPropertyChanged("SourcesCollectionView");
						}
					}
				}
			}
			else if (args.Action == NotifyCollectionChangedAction.Remove)
			{
				// Filter out fluids that have been removed
				var newFluids = new List<Fluid>();
				// A fluid is kept only while it is still good and its id is still in the model's
				// fluids.
				foreach (var fluid in _fluids)
				{
					if (fluid.IsGood && _model.Fluids.Any(f => f.DurableId == fluid.DurableId))
					{
						newFluids.Add(fluid);
					}
				}
				// This replaces the collection instance. Raising "Fluids" is needed because each
				// read of Fluids wraps the current _fluids, and an existing wrapper keeps
				// following the old one.
				_fluids = new ObservableCollection<Fluid>(newFluids);
				OnPropertyChanged("Fluids");
			}
		}

		private void Fluid_DataChanged(object sender, DomainObjectChangeEventArgs e)
		{
			OnPropertyChanged("Fluids");
			OnPropertyChanged("SourcesCollectionView");
		}

		private void Junction_DataChanged(object sender, DomainObjectChangeEventArgs e)
		{
			if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
			{
				ViewModel.CurrentDispatcher.BeginInvoke(new Action(() => Junction_DataChanged(sender, e)));
				return;
			}

			var junction = e.AffectedObject as Junction;
			if (junction != null)
			{
				if (e.PropertyNames.Contains("TreatAsSource"))
				{
					if (junction.TreatAsSource && (junction.SimpleSource != null))
					{
						if (FluidSources.FirstOrDefault(x => x.FluidOwner == junction.SimpleSource) == null)
							BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(junction, junction.SimpleSource, junction.Network.Model, junction.Name, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
					}
					else if (junction.SimpleSource != null)
					{
						var removeSource = FluidSources.FirstOrDefault(display => display.FluidOwner.DurableId.Equals(junction.DurableId));
						if (removeSource != null)
						{
							BeginInvoke(() => FluidSources.Remove(removeSource), DispatcherPriority.ApplicationIdle);
						}
					}
				}
				// Property changed only has to matter if TreatAsSource is true
				else if (e.PropertyNames.Contains("SimpleSource") && junction.TreatAsSource)
				{
					// Temporarily remove when StateService is updating
					var removeSource = FluidSources.FirstOrDefault(display => display.FluidOwner.DurableId.Equals(junction.DurableId));
					if (removeSource != null)
					{
						BeginInvoke(() => FluidSources.Remove(removeSource), DispatcherPriority.ApplicationIdle);
					}

					// Add new source
					BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(junction, junction.SimpleSource, junction.Network.Model, null, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
				}
			}

		}

		private void GasLift_DataChanged(object sender, DomainObjectChangeEventArgs e)
		{
			if (ViewModel.CurrentDispatcher != null && !ViewModel.CurrentDispatcher.CheckAccess())
			{
				ViewModel.CurrentDispatcher.BeginInvoke(new Action(() => GasLift_DataChanged(sender, e)));
				return;
			}

			var wellhead = e.AffectedObject as WellHead;
			if (wellhead != null)
			{
				if (e.PropertyNames.Contains("GasLiftInputOption"))
				{
					if (wellhead.GetGasLiftInputOptionForModel(_model) == GasLiftInputOption.Mapping)
					{
						if (FluidSources.FirstOrDefault(x => x.FluidOwner == wellhead && x.SourceName == CoreStrings.GasliftFluidSourceName) == null)
							BeginInvoke(() => FluidSources.Add(new FluidSourceDisplay(wellhead, wellhead, wellhead.Network.Model, CoreStrings.GasliftFluidSourceName, _flashResultProvider)), DispatcherPriority.ApplicationIdle);
					}
					// Remove
					else if (wellhead.GetGasLiftInputOptionForModel(_model) == GasLiftInputOption.NotDefined)
					{
						var removeSource = FluidSources.FirstOrDefault(display => display.FluidOwner.DurableId.Equals(wellhead.DurableId) && display.SourceName == CoreStrings.GasliftFluidSourceName);
						if (removeSource != null)
						{
							BeginInvoke(() => FluidSources.Remove(removeSource), DispatcherPriority.ApplicationIdle);
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles the state changed event from the coordinator.
		/// </summary>
		/// <param name="args">The state change event data.</param>
		private void StateService_StateChanged(ActionEventArgs<string, object, object> args)
		{
			// A change of fluid mode, or a workspace that has just become ready, rebuilds the
			// fluid list and re-reads the view.
			if (args.Key == "topic://FluidModeTypeChanged" || args.Key == "topic://WorkspaceRootReady")
			{
				PopulateFluids();
				OnPropertyChanged("SourcesCollectionView");
				return;
			}

			if (args.Key == "topic://InputContext")
			{
				// Selection changes caused by the refresh are not sent as a new input context. The
				// selection is then rebuilt from the input context.
				using (_collectionChangedSubscription.Suspend())
				{
					// This is required in case a new source was added.
					SourcesCollectionView.Refresh();
				}

				SynchToActiveContext();
			}
		}

		/// <summary>
		/// Called when a property of a borehole has changed.
		/// </summary>
		private void Borehole_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			// Only ShowZones raises a change, and it raises it for GlobalFluid.
			if (e.PropertyNames.Contains("ShowZones"))
			{
				OnPropertyChanged("GlobalFluid");
			}
		}
		#endregion
	}
}
