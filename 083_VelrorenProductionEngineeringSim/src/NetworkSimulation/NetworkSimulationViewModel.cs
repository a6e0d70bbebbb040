/*
 * Drives the network simulation task view. The constructor primes the task's boundary nodes, wells
 * and related data on background tasks and waits for them, then builds the boundary-conditions and
 * constraints child views. It loads the latest stored result off the UI thread and subscribes to
 * boundary-pair, child-view and task changes. A cached _canRunTask flag follows boundary-condition
 * validity and gates running and restarting. Populate-from-model and update-back-to-model are
 * offered only on the first tab of both tab levels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

using Velroren.Production.Engineering.Common.Services;
namespace Velroren.Production.Engineering.Simulation.NetworkSimulation
{
	public class NetworkSimulationViewModel : TaskViewModel, IContextRestorer
	{
		/// <summary>
		/// Takes the archive service from ServiceDirectory and passes it to the main constructor.
		/// </summary>
		public NetworkSimulationViewModel(NetworkSimOperation task)
			: this(task, ServiceDirectory.GetService<IArchiveService>())
		{
		}

		public NetworkSimulationViewModel(NetworkSimOperation task, IArchiveService archiveService)
			: base(task)
		{
			if (task == null)
			{
				throw new ArgumentNullException("task");
			}

			if (archiveService == null)
			{
				throw new ArgumentNullException("archiveService");
			}

			_task = task;
			_archiveService = archiveService;

			// Result blocks until Prime finishes, including the zone and well priming it starts as
			// attached child tasks, so the steps below work on data that is already loaded.
			IEnumerable<NamedItem> primedNodes = Task.Factory.StartNew(() => Prime(task)).Result;

			// Must run before PopulateBoundaryConditions so the child view is built from the
			// reloaded pairs.
			ResetBoundaryNodesIfInvalid(task);
			PopulateBoundaryConditions();
			PopulateConstraints();

			// With no WellHead among the primed boundary nodes, well boundary conditions can only
			// be set at the surface.
			if (!primedNodes.OfType<WellHead>().Any())
			{
				BoundaryConditionsViewModel.IsSurfaceOnly = true;
				BoundaryConditionsViewModel.WellBCLocation = WellBCLocations.Surface;
			}

			// Runs after the check above, so an advanced well overrides the location with
			// SurfaceLocation even when no wellhead was found.
			if (BoundaryConditionsViewModel.HasAdvancedWell)
			{
				BoundaryConditionsViewModel.IsSurfaceOnly = true;
				BoundaryConditionsViewModel.WellBCLocation = WellBCLocations.SurfaceLocation;
			}

			GetLatestSimulationResultAsync();
			AddRemoveBoundaryPairSubscribtion(true);
			StartListening();
			// Runs last so the cached run flag reflects the child view built above.
			RefreshCanRunTask();
		}

		public TaskBoundaryConditionsViewModel BoundaryConditionsViewModel { get; private set; }

		public ConstraintsViewModel ChokeConstraintsViewModel { get; private set; }

		public override System.Windows.Media.ImageSource Image
		{
			get
			{
				return ImageKey.TaskNetworkSimulation.ToImageSource(ImageSizes.Size16);
			}
		}

		public override bool IsExportAllowed
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Reads the base IsExportAllowed, not the override above that always returns false.
		/// </summary>
		public override bool IsExportIFXAllowed
		{
			get
			{
				return base.IsExportAllowed;
			}
		}

		public int InternalSelectedTab
		{
			get
			{
				return _internalSelectedTab;
			}
			set
			{
				if (_internalSelectedTab != value)
				{
					_internalSelectedTab = value;
					// The two permission properties depend on this tab index, so bindings to them
					// are refreshed as well.
					OnPropertyChanged("InternalSelectedTab");
					OnPropertyChanged("IsUpdateBackToModelAllowed");
					OnPropertyChanged("IsPopulateFromModelAllowed");
				}
			}
		}

		public override bool IsPopulateFromModelAllowed
		{
			get
			{
				// Disable PopulateFromModel for tabs after BC
				if (SelectedTab == 0 && InternalSelectedTab == 0)
				{
					return true;
				}

				return false;
			}
		}

		public override bool IsRunCmdValid
		{
			get
			{
				return BoundaryConditionsViewModel.AreBoundaryConditionsValid;
			}
		}

		public override bool IsUpdateBackToModelAllowed
		{
			get
			{
				// Disable UpdateBackToModel for tabs after BC
				if (SelectedTab == 0 && InternalSelectedTab == 0)
				{
					return true;
				}

				return false;
			}
		}

		public override string Title
		{
			get
			{
				return CoreStrings.NetworkSimulation;
			}
		}

		/// <summary>
		/// Packs the current task into a NetworkSimulationModelContext and serializes it to bytes.
		/// </summary>
		public byte[] GetContextStream()
		{
			return StreamSerializer.Serialize(new NetworkSimulationModelContext(_task));
		}

		/// <summary>
		/// Loads the study's latest result on a worker thread; the completed handler assigns it to
		/// LastResult.
		/// </summary>
		public void GetLatestSimulationResultAsync()
		{
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(BackgroundWorker_GetLatestSimulationResult);
			bw.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
			bw.RunWorkerAsync(_task);
		}

		protected override ViewModel DefaultResult
		{
			get
			{
				// While a run is in progress or about to start, the log view is shown instead of
				// the base default result.
				if (StaticContent.OfType<TaskLogsViewModel>().Any())
				{
					if (IsRunning || AboutToStartRun)
					{
						return StaticContent.OfType<TaskLogsViewModel>().First();
					}
				}

				return base.DefaultResult;
			}
		}

		protected override bool CanPopulateTaskFromModel()
		{
			return !IsRunning && BoundaryConditionsViewModel != null;
		}

		protected override bool CanRestartTask()
		{
			bool canRestartTask = false;

			// Restart is possible only when a restart file named after the model sits next to the
			// working model: for a model named "Field" and a working path "C:\work\m.dat" it
			// checks "C:\work\Field.rst".
			if (_archiveService != null && _task != null && _task.Model != null && !String.IsNullOrWhiteSpace(_task.Model.Name))
			{
				string rstFilename = _task.Model.Name + ".rst";
				string rstPath = Path.Combine(Path.GetDirectoryName(_archiveService.WorkingModelPath), rstFilename);

				if (File.Exists(rstPath))
				{
					canRestartTask = true;
				}
			}

			// A restart also needs every condition for a normal run.
			return canRestartTask && CanRunTask();
		}

		protected override bool CanRunTask()
		{
			// _canRunTask is refreshed by RefreshCanRunTask whenever the boundary-conditions view
			// changes.
			bool canRun = base.CanRunTask() && _canRunTask;
			return canRun;
		}

		protected override List<ValidationIssue> FilterInvalidIssues(ICollection<ValidationIssue> issues)
		{
			// Keeps only errors and warnings; null issues and lower levels are dropped, as are
			// issues rooted in single-branch, GIS elevation or well optimizer items.
			return issues.Where(issue =>
			{
				if (issue != null)
				{
					if (issue.Level == ValidationIssueLevel.ValidationError || issue.Level == ValidationIssueLevel.ValidationWarning)
					{
						return !(issue.RootItem is SingleBranchOperation || issue.RootItem is GISElevationSettings || issue.RootItem is WellOptimizerOperation);
					}
				}

				return false;
			}).ToList();
		}

		protected override bool CanUpdateBackFromTaskToModel()
		{
			return BoundaryConditionsViewModel != null;
		}

		protected override IEnumerable<ValidationIssue> RemoveInvalidIssues(IEnumerable<ValidationIssue> issues)
		{
			// Yields lazily, so the filter runs only as the result is enumerated; an owner that is
			// not Equipment is passed to the scope check as null.
			foreach (var issue in issues)
			{
				Equipment item = issue.PropertyOwner as Equipment;

				if (NetworkSimOperationGroupValidationScopeProvider.CanIncludeEquipmentInNetworkSimulation(item))
				{
					yield return issue;
				}
			}
		}

		protected override void OnPopulateTaskFromModel()
		{
			if (BoundaryConditionsViewModel != null)
			{
				StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.PopulateFromModel);
				// The model load runs inside the child view's populate action.
				BoundaryConditionsViewModel.PopulateFromModelAction(() =>
				{
					_task.LoadBoundaryConditionsFromModel();
				});
			}
		}

		protected override void OnUpdateBackFromTaskToModel()
		{
			if (BoundaryConditionsViewModel != null)
			{
				StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.UpdateBackToModel);
				BoundaryConditionsViewModel.UpdateBackToModelAction(_task);
			}
		}

		/// <summary>
		/// Priming runs inside one StartPriming scope: zones and well details load in attached
		/// child tasks while boundary conditions, their nodes and properties, well stream outlets,
		/// PQ curves and PQ lists load in order. The returned list holds the boundary nodes only.
		/// </summary>
		private static IEnumerable<NamedItem> Prime(Operation task)
		{
			using (FacadeAccessor.StartPriming())
			{
				Task.Factory.StartNew(() => PrimeZones(task), TaskCreationOptions.AttachedToParent);

				List<NamedItem> boundaryNodeCollection = new Operation[] { task }.PrimeBoundaryConditions().PrimeBoundaryNode().ToList();

				boundaryNodeCollection.PrimeProperties().Dispose();

				// Copied into a list so the child task works on a fixed collection.
				List<WellHead> wellCollection = boundaryNodeCollection.OfType<WellHead>().ToList();
				Task.Factory.StartNew(() => PrimeWells(wellCollection), TaskCreationOptions.AttachedToParent);

				IEnumerable<Source> wellOutlets = wellCollection.PrimeWellStreamOutlets();
				// Sources that are boundary nodes and outlets of well strings are primed for PQ
				// curves together.
				IEnumerable<Source> sources = boundaryNodeCollection.OfType<Source>().Concat(wellOutlets);
				IEnumerable<PQCurve> pqCurves = sources.PrimePQCurve();

				pqCurves.PrimePQList();

				return boundaryNodeCollection;
			}
		}

		private static void PrimeMeasurements(IEnumerable<WellString> wellStringCollection)
		{
			IEnumerable<MeasurementPoint> measurements = wellStringCollection.PrimeMeasurements();
			measurements.PrimeLocation();
		}

		private static void PrimeWells(IEnumerable<WellHead> wellCollection)
		{
			// Loads the chain from wells to boreholes to well strings; measurements, sections and
			// downhole-equipment locations, inflow models and fluids then load in parallel
			// attached tasks.
			List<Borehole> boreholeCollection = wellCollection.PrimeBoreholes().ToList();
			List<WellString> wellStringCollection = boreholeCollection.PrimeWellStrings().ToList();
			Task.Factory.StartNew(() => PrimeMeasurements(wellStringCollection), TaskCreationOptions.AttachedToParent);
			Task.Factory.StartNew(() => wellStringCollection.PrimeSections(), TaskCreationOptions.AttachedToParent);
			List<Equipment> downholeEquipmentCollection = wellStringCollection.PrimeDownholeEquipment().ToList();
			Task.Factory.StartNew(() => downholeEquipmentCollection.PrimeLocation(), TaskCreationOptions.AttachedToParent);

			Task.Factory.StartNew(() => downholeEquipmentCollection.OfType<FluidLink>().PrimeInflowModels(), TaskCreationOptions.AttachedToParent);
			Task.Factory.StartNew(() => downholeEquipmentCollection.OfType<FluidLink>().PrimeFluids(), TaskCreationOptions.AttachedToParent);
		}

		private static void PrimeZones(Operation task)
		{
			new Network[] { task.Model.DefaultNetwork }.PrimeZones();
		}

		private static void ResetBoundaryNodesIfInvalid(NetworkSimOperation task)
		{
			// A pair whose node is null does not trigger the reload; only a node with a null Name
			// does, and then every boundary condition is reloaded from the model.
			List<BoundaryPair> boundaryNodeCollection = task.BoundaryConditions.ToList();

			if (boundaryNodeCollection.Any(node => (node.BoundaryNode != null && node.BoundaryNode.Name == null)))
			{
				task.LoadBoundaryConditionsFromModel();
			}
		}

		private void AddRemoveBoundaryPairSubscribtion(bool subscribe)
		{
			if (subscribe)
			{
				// Drops any earlier subscription first, so at most one is held in
				// _boundaryPairAddRemove.
				AddRemoveBoundaryPairSubscribtion(false);

				_boundaryPairAddRemove = RegisterSubscription(new CollectionChangedSubscription(DataSource.BoundaryConditions, OnBoundaryPairAddRemove));
			}
			else
			{
				UnregisterSubscription(_boundaryPairAddRemove);
				_boundaryPairAddRemove = null;
			}
		}

		private void BackgroundWorker_GetLatestSimulationResult(object sender, DoWorkEventArgs e)
		{
			if (e.Argument != null)
			{
				// With a null argument Result stays null and LastResult ends up null.
				e.Result = ((Operation)e.Argument).GetCurrentStudyLatestResult();
			}
		}

		private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Background worker is NOT using the current dispatcher
			if (CurrentDispatcher != null && !CurrentDispatcher.CheckAccess())
			{
				// LastResult is assigned on the dispatcher thread when the completion arrives on
				// another thread.
				CurrentDispatcher.Invoke<TaskExecution>(() =>
				{
					return LastResult = (TaskExecution)e.Result;
				});
			}
			else
			{
				// Task loaded using an unloaded project (doppleganger ?) and background worker is using the trick to have the right context
				// then, we can use Ui Controller associated to the dispatcher of the current thread  
				LastResult = (TaskExecution)e.Result;
			}
		}

		private void BoundaryConditionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any change in the child view is re-raised as a change of the whole property, and
			// validity changes also refresh the run tooltip and command state.
			OnPropertyChanged("BoundaryConditionsViewModel");

			switch (e.PropertyName)
			{
				case "AreBoundaryConditionsValid":
					OnPropertyChanged("RunCmdToolTip");
					OnPropertyChanged("IsRunCmdValid");
					break;
			}

			RefreshCanRunTask();
		}

		private void DataSource_Changed(object sender, Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
		{
			// Keeps _task in step with DataSource; a data source that is not a NetworkSimOperation
			// leaves _task null.
			_task = DataSource as NetworkSimOperation;
		}

		private void NetworkRateConstraintsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("ChokeConstraintsViewModel");
		}

		private void OnBoundaryPairAddRemove(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			OnPropertyChanged("BoundaryConditionsViewModel");
		}

		private void PopulateBoundaryConditions()
		{
			// Removes the old child view before registering a replacement, so rebuilding does not
			// leave two registered.
			if (BoundaryConditionsViewModel != null)
			{
				UnregisterContent(BoundaryConditionsViewModel);
			}

			AddRemoveBoundaryPairSubscribtion(false);
			// The new child view is built from _task, so _task must be set first.
			BoundaryConditionsViewModel = RegisterContent(new TaskBoundaryConditionsViewModel(_task, null));

			if (BoundaryConditionsViewModel != null)
			{
				RegisterSubscription(new NotifyPropertyChangedSubscription(BoundaryConditionsViewModel, BoundaryConditionsViewModel_PropertyChanged));
			}

			AddRemoveBoundaryPairSubscribtion(false);
		}

		private void PopulateConstraints()
		{
			if (ChokeConstraintsViewModel != null)
			{
				UnregisterContent(ChokeConstraintsViewModel);
			}

			ChokeConstraintsViewModel = RegisterContent(new ConstraintsViewModel(_task));
			if (ChokeConstraintsViewModel != null)
			{
				RegisterSubscription(new NotifyPropertyChangedSubscription(ChokeConstraintsViewModel, NetworkRateConstraintsViewModel_PropertyChanged));
			}
		}

		private void RefreshCanRunTask()
		{
			// Command requery is raised asynchronously, so the flag set on the next line is
			// already updated when commands re-query CanRunTask.
			CommandManager.InvalidateRequerySuggested();
			_canRunTask = (BoundaryConditionsViewModel != null && BoundaryConditionsViewModel.AreBoundaryConditionsValid);
		}

		private void StartListening()
		{
			if (_task != null)
			{
				RegisterSubscription(new DomainObjectChangedSubscription(_task, DataSource_Changed));
			}
		}

		private readonly IArchiveService _archiveService;
		/// <summary>
		/// Holds the collection-changed subscription on the task's boundary conditions, or null
		/// when none is registered.
		/// </summary>
		private ISubscription _boundaryPairAddRemove;

		/// <summary>
		/// Cached result of the last validity check; false until RefreshCanRunTask first runs.
		/// </summary>
		private bool _canRunTask;
		private int _internalSelectedTab;
		private NetworkSimOperation _task; // needed for DataSource change awareness
	}
}
