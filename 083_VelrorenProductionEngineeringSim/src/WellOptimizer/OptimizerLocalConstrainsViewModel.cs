/*
 * Drives the local-constraints editor of a well optimizer operation. It sorts the operation's
 * items into one static category per constraint type and one dynamic category per user group,
 * keeps a list of result view models for each, and exposes the selected items' constraint values
 * as aggregate properties for binding. Selecting a category fills ActiveViewModels and resets
 * SelectedViewModels. Any selection change schedules one idle-time refresh that drops the cached
 * constraint list and re-raises every constraint property, and writes go through
 * SetConstraintValue in a single transaction. Initialize runs on a background task, and the
 * dispatcher then registers the remaining subscriptions and sets FinishedLoading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;


using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.WellOptimizer;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
	/// <summary>
	/// Base for the local-constraints view; UpdateDisplayedViewModels, MemberSelectionChanged and
	/// RetrieveResults are empty hooks here for derived classes to fill.
	/// </summary>
	public class OptimizerLocalConstrainsViewModel : ViewModel,
	                                                 IReset
	{
		#region Fields

		/// <summary>
		/// Subscription on SelectedViewModels that calls MemberSelectionChanged;
		/// ResetSelectedViewModels suspends it while rebuilding the selection, and Subscribe
		/// replaces it each time it runs.
		/// </summary>
		protected ISubscription _memberSelectionSubscription;
		/// <summary>
		/// Subscription on the operation's group list; DeleteGroup and CreateNewGroup suspend it so
		/// their own edits do not trigger a full rebuild through GroupsChanged.
		/// </summary>
		protected ISubscription _groupChangedSubscription;
		private bool _hasNameValidationError;
		/// <summary>
		/// Backing field for ConstraintType; the group branch of the SelectedCategoryViewModel
		/// setter writes it directly to skip the ConstraintType setter's static-list rebuild.
		/// </summary>
		protected OptimizerConstraintTypes constraintType;
		protected RangeObservableCollection<OptimizerGroupViewModel> selectedViewModels;
		protected RangeObservableCollection<OptimizerGroupViewModel> activeViewModels;
		/// <summary>
		/// One item-change subscription per group, kept so it can be disposed when the group is
		/// deleted or its dynamic list is recreated.
		/// </summary>
		private readonly Dictionary<GroupEntity, ISubscription> groupItemsChangedSubscriptions = new Dictionary<GroupEntity, ISubscription>();
		/// <summary>
		/// Per constraint type, one view model for each active item of the matching static
		/// category; UpdateCategories clears and rebuilds it.
		/// </summary>
		protected readonly Dictionary<OptimizerConstraintTypes, IList<OptimizerGroupViewModel>> _staticViewModels = new Dictionary<OptimizerConstraintTypes, IList<OptimizerGroupViewModel>>();
		/// <summary>
		/// Per user group, one view model for each active member, kept in step with membership by
		/// GroupEntityItemsChanged.
		/// </summary>
		protected readonly Dictionary<GroupEntity, IList<OptimizerGroupViewModel>> _dynamicViewModels = new Dictionary<GroupEntity, IList<OptimizerGroupViewModel>>();

		/// <summary>
		/// Creates the result view model for an item from its display name, keyed by the constraint
		/// type of the category it appears in. Lookups use the indexer, so a type without an entry
		/// throws KeyNotFoundException.
		/// </summary>
		protected readonly Dictionary<OptimizerConstraintTypes, Func<string, OptimizerGroupViewModel>> viewModelFactoryMap =
			new Dictionary<OptimizerConstraintTypes, Func<string, OptimizerGroupViewModel>>
			{
				{ OptimizerConstraintTypes.Gaslift, name => new WellOptimizerGasliftResultsViewModel(name) },
				{ OptimizerConstraintTypes.Flowline, name => new WellOptimizerFlowlineResultsViewModel(name) },
				{ OptimizerConstraintTypes.Esp, name => new WellOptimizerEspResultsViewModel(name) },
				{ OptimizerConstraintTypes.Pcp, name => new WellOptimizerPcpResultsViewModel(name) },
				{ OptimizerConstraintTypes.Choke, name => new WellOptimizerChokeResultsViewModel(name) },
				{ OptimizerConstraintTypes.Sink, name => new WellOptimizerSinkResultsViewModel(name) },
				{ OptimizerConstraintTypes.Others, name => new WellOptimizerOthersResultsViewModel(name) },
			};

		/// <summary>
		/// Holds the same seven entries as viewModelFactoryMap and is exposed through
		/// DefaultViewModelFactoryMap.
		/// </summary>
		protected readonly Dictionary<OptimizerConstraintTypes, Func<string, OptimizerGroupViewModel>> defaultViewModelFactoryMap =
			new Dictionary<OptimizerConstraintTypes, Func<string, OptimizerGroupViewModel>>
			{
				{ OptimizerConstraintTypes.Gaslift, name => new WellOptimizerGasliftResultsViewModel(name) },
				{ OptimizerConstraintTypes.Flowline, name => new WellOptimizerFlowlineResultsViewModel(name) },
				{ OptimizerConstraintTypes.Esp, name => new WellOptimizerEspResultsViewModel(name) },
				{ OptimizerConstraintTypes.Pcp, name => new WellOptimizerPcpResultsViewModel(name) },
				{ OptimizerConstraintTypes.Choke, name => new WellOptimizerChokeResultsViewModel(name) },
				{ OptimizerConstraintTypes.Sink, name => new WellOptimizerSinkResultsViewModel(name) },
				{ OptimizerConstraintTypes.Others, name => new WellOptimizerOthersResultsViewModel(name) },
			};

		/// <summary>
		/// Maps a constraint property name to a setter on LocalConstraintItem. The untyped value is
		/// unboxed with a direct cast, so boolean entries need a boxed bool and numeric entries a
		/// boxed double. SetConstraintValue writes through this table, and
		/// RefreshPropertiesAndMenuesInternal raises a change for every key.
		/// </summary>
		private readonly Dictionary<string, Action<LocalConstraintItem, object>> constraintsPropsMap =
			new Dictionary<string, Action<LocalConstraintItem, object>>
			{
				{ "AlhanatiCheck", (item, d) => item.AlhanatiCheck = (bool)d },
				{ "ForceStableFlow", (item, d) => item.ForceStableFlow = (bool)d },
				{ "IsControlledWell", (item, d) => item.IsControlledWell = (bool)d },
				{ "WellMayShutIn", (item, d) => item.WellMayShutIn = (bool)d },
				{ "MinGasliftRate", (item, d) => item.MinGasliftRate = (double)d },
				{ "MaxGasliftRate", (item, d) => item.MaxGasliftRate = (double)d },
				{ "MaxChpForGasInjection", (item, d) => item.MaxChpForGasInjection = (double)d },
				{ "MinLiquidRate", (item, d) => item.MinLiquidRate = (double)d },
				{ "MaxLiquidRate", (item, d) => item.MaxLiquidRate = (double)d },
				{ "MinTotalGasRate", (item, d) => item.MinTotalGasRate = (double)d },
				{ "MaxTotalGasRate", (item, d) => item.MaxTotalGasRate = (double)d },
				{ "MaxWaterRate", (item, d) => item.MaxWaterRate = (double)d },
				{ "MaxWellheadTemperature", (item, d) => item.MaxWellheadTemperature = (double)d },
				{ "MaxDrawdownPressure", (item, d) => item.MaxDrawdownPressure = (double)d },
				{ "MinBubblePointPressure", (item, d) => item.MinBubblePointPressure = (double)d },
				{ "MaxEvr", (item, d) => item.MaxEvr = (double)d },
				{ "MaxVelocity", (item, d) => item.MaxVelocity = (double)d },
				{ "MinPower", (item, d) => item.MinPower = (double)d },
				{ "MaxPower", (item, d) => item.MaxPower = (double)d },
				{ "MinFrequency", (item, d) => item.MinFrequency = (double)d },
				{ "MaxFrequency", (item, d) => item.MaxFrequency = (double)d },
				{ "MinSpeed", (item, d) => item.MinSpeed = (double)d },
				{ "MaxSpeed", (item, d) => item.MaxSpeed = (double)d },
				{ "MinBeanSize", (item, d) => item.MinBeanSize = (double)d },
				{ "MaxBeanSize", (item, d) => item.MaxBeanSize = (double)d },
				{ "MaxGor", (item, d) => item.MaxGor = (double)d },
				{ "MaxCo2", (item, d) => item.MaxCo2 = (double)d },
				{ "MaxH2s", (item, d) => item.MaxH2s = (double)d },
				{ "MaxOilRate", (item, d) => item.MaxOilRate = (double)d },
			};

		/// <summary>
		/// Default constraint type for the property named in a validation issue.
		/// ValidationLinkSelected ignores issues whose property is absent here, and may replace the
		/// default for wellhead, flowline and sink items.
		/// </summary>
		private static readonly Dictionary<string, OptimizerConstraintTypes> _propertyToConstraintTypeMap =
			new Dictionary<string, OptimizerConstraintTypes>
			{
				// Gaslift properties
				{ "AlhanatiCheck", OptimizerConstraintTypes.Gaslift },
				{ "ForceStableFlow", OptimizerConstraintTypes.Gaslift },
				{ "MinGasliftRate", OptimizerConstraintTypes.Gaslift },
				{ "MaxGasliftRate", OptimizerConstraintTypes.Gaslift },
				{ "MaxChpForGasInjection", OptimizerConstraintTypes.Gaslift },
				{ "MinLiquidRate", OptimizerConstraintTypes.Gaslift },
				{ "MaxLiquidRate", OptimizerConstraintTypes.Gaslift },
				{ "MinTotalGasRate", OptimizerConstraintTypes.Gaslift },
				{ "MaxTotalGasRate", OptimizerConstraintTypes.Gaslift },
				{ "MaxWaterRate", OptimizerConstraintTypes.Gaslift },
				{ "MaxWellheadTemperature", OptimizerConstraintTypes.Gaslift },
				{ "MaxDrawdownPressure", OptimizerConstraintTypes.Gaslift },
				{ "MinBubblePointPressure", OptimizerConstraintTypes.Gaslift },
				// Sink and Flowline properties
				{ "MaxGor", OptimizerConstraintTypes.Flowline },
				{ "MaxProducedGasRate", OptimizerConstraintTypes.Flowline },
				{ "MaxCo2", OptimizerConstraintTypes.Flowline },
				{ "MaxH2s", OptimizerConstraintTypes.Flowline },
				{ "MaxInjectionGasRate", OptimizerConstraintTypes.Sink },
				// Gaslift, Esp, Pcp, Choke properties
				{ "MaxEvr", OptimizerConstraintTypes.Gaslift },
				{ "MaxVelocity", OptimizerConstraintTypes.Gaslift },
				// Esp properties
				{ "MinPower", OptimizerConstraintTypes.Esp },
				{ "MaxPower", OptimizerConstraintTypes.Esp },
				{ "MinFrequency", OptimizerConstraintTypes.Esp },
				{ "MaxFrequency", OptimizerConstraintTypes.Esp },
				// Pcp properties
				{ "MinSpeed", OptimizerConstraintTypes.Pcp },
				{ "MaxSpeed", OptimizerConstraintTypes.Pcp },
				// Choke properties
				{ "MinBeanSize", OptimizerConstraintTypes.Choke },
				{ "MaxBeanSize", OptimizerConstraintTypes.Choke },
				// Flowline properties
				{ "MaxOilRate", OptimizerConstraintTypes.Flowline },
			};

		/// <summary>
		/// Properties shared by several well types; for these on a wellhead, ValidationLinkSelected
		/// takes the category from the wellhead's own type instead of the default mapping.
		/// </summary>
		private static readonly HashSet<string> _commonWellProperties = new HashSet<string>
		{
			"MinLiquidRate",
			"MaxLiquidRate",
			"MinTotalGasRate",
			"MaxTotalGasRate",
			"MaxWaterRate",
			"MaxWellheadTemperature",
			"MaxDrawdownPressure",
			"MinBubblePointPressure",
			"MaxEvr",
			"MaxVelocity",
			"MinBeanSize",
			"MaxBeanSize",
		};

		/// <summary>
		/// Properties shared by flowlines and sinks; for these on a flowline, the owning constraint
		/// item decides between the Flowline and Sink categories.
		/// </summary>
		private static readonly HashSet<string> _commonSinkFlowlineProperties = new HashSet<string>
		{
			"MaxLiquidRate",
			"MaxWaterRate",
			"MaxOilRate",
			"MinTotalGasRate",
			"MaxTotalGasRate",
			"MaxGor",
			"MaxCo2",
			"MaxH2s",
			"MaxEvr",
			"MaxVelocity",
		};
		/// <summary>
		/// Property names whose errors GetPropertyError filters by the current selection, and which
		/// TriggerValidationErrors re-raises after each validation run.
		/// </summary>
		private static readonly HashSet<string> _viewModelProperties = new HashSet<string>
		                                                               {
			                                                               "AlhanatiCheck",
			                                                               "MinGasliftRate",
			                                                               "MaxGasliftRate",
			                                                               "MaxChpForGasInjection",
			                                                               "MinLiquidRate",
			                                                               "MaxLiquidRate",
			                                                               "MinTotalGasRate",
			                                                               "MaxTotalGasRate",
			                                                               "MaxWaterRate",
			                                                               "MaxWellheadTemperature",
			                                                               "MaxDrawdownPressure",
			                                                               "MinBubblePointPressure",
			                                                               "MaxEvr",
			                                                               "MaxVelocity",
			                                                               "MinSpeed",
			                                                               "MaxSpeed",
			                                                               "MinPower",
			                                                               "MaxPower",
			                                                               "MinFrequency",
			                                                               "MaxFrequency",
			                                                               "MinBeanSize",
			                                                               "MaxBeanSize",
			                                                               "MaxOilRate",
			                                                               "MaxGor",
			                                                               "MaxH2s",
			                                                               "MaxCo2",
		                                                               };
		/// <summary>
		/// Validation messages grouped by property name. Each message is paired with the DurableId
		/// of the item it redirects to, or with null when the issue does not point at a named item.
		/// </summary>
		internal readonly Dictionary<string, List<Tuple<DurableId, string>>> _propertyErrors = new Dictionary<string, List<Tuple<DurableId, string>>>();
		protected OptimmizeCategoryViewModel selectedCategoryViewModel;
		/// <summary>
		/// True while an idle-priority refresh is pending, so a burst of selection changes yields
		/// only one refresh.
		/// </summary>
		private bool _updatePropertiesAndMenuesScheduled;
		/// <summary>
		/// Token handed out by StartWorking; while it is live, nested StartWorking calls get a
		/// no-op disposable instead.
		/// </summary>
		private DisposableToken _startWorking;
		private bool _working;
		private OptimizerPrimePropertiesHelper _primedConstraintsProperties;
		/// <summary>
		/// Cached constraint items for the current selection; setting it to null makes the
		/// Constraints getter query the operation again.
		/// </summary>
		private List<LocalConstraintItem> _constraints;

		#endregion

		#region .ctor

		/// <summary>
		/// Initialize runs on a thread-pool task. The continuation marshals back to the dispatcher,
		/// registers the validation and constraint-list subscriptions, creates the
		/// primed-properties helper, and only then clears Working and sets FinishedLoading.
		/// </summary>
		public OptimizerLocalConstrainsViewModel(WellOptimizerOperation operation)
		{
			Operation = operation;
			// The field is set directly because the Working setter ignores writes until
			// FinishedLoading is true.
			_working = true;
			RegisterTask(Task.Factory.StartNew(Initialize)
					  .ContinueWith(task =>
					  {
						  // The continuation runs whether or not Initialize threw, because
						  // ContinueWith is registered without a task-status filter.
						  BeginInvoke(() =>
						              {
							              OnPropertyChanged("Initialize");
							              var validationService = ServiceDirectory.GetService<IValidationService>();
							              if (validationService != null)
							              {
								              // Validation is optional: without an
								              // IValidationService, _propertyErrors is never
								              // filled and GetPropertyError returns empty strings.
								              RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationCompleted));
							              }

							              // When constraint items leave the operation, every
							              // category is rebuilt; see OperationConstraintsChanged.
							              RegisterSubscription(new CollectionChangedSubscription(Operation.LocalConstraints, OperationConstraintsChanged));

							              _primedConstraintsProperties = new OptimizerPrimePropertiesHelper(Operation);

							              _working = false;
							              OnPropertyChanged("Working");
							              FinishedLoading = true;
						              }, DispatcherPriority.Normal);
					  }));
		}

		private void Initialize()
		{
			SelectedViewModels = new RangeObservableCollection<OptimizerGroupViewModel>();
			// This direct handler is separate from the MemberSelectionChanged subscription and is
			// not affected when that subscription is suspended; it schedules the idle-time
			// refresh.
			SelectedViewModels.CollectionChanged += SelectedViewModelsOnCollectionChanged;

			DisplayedViewModels = new RangeObservableCollection<OptimizerGroupViewModel>();
			Subscribe();
			UpdateCategories();
			// The Gaslift static category must be chosen before ConstraintType is assigned,
			// because the ConstraintType setter reads selectedCategoryViewModel.IsDynamic.
			SelectedCategoryViewModel = CategoryViewModels.FirstOrDefault(v => v.ConstraintType == OptimizerConstraintTypes.Gaslift);
			ConstraintType = OptimizerConstraintTypes.Gaslift;
			CategoryMenuViewModels = new RangeObservableCollection<MenuViewModel>();
			// Placeholder menu; PopulateCategoryMenu replaces it with one whose item is active
			// only for a group category.
			CategoryMenuViewModels.Add(new MenuViewModel(new RelayCommand(DeleteGroup, o => true), "Delete group"));
			MembersMenuViewModels = new RangeObservableCollection<MenuViewModel>();
			BuildMembersMenuItems = new RelayCommand(PopulateMembersMenu);
			BuildCategoryMenuItems = new RelayCommand(PopulateCategoryMenu);
			PopulateMembersMenu(null);
		}

		/// <summary>
		/// Disposes any earlier selection subscription before registering a new one, then registers
		/// the group-list subscription.
		/// </summary>
		private void Subscribe()
		{
			if (_memberSelectionSubscription != null)
			{
				_memberSelectionSubscription.Dispose();
			}
			_memberSelectionSubscription = RegisterSubscription(new CollectionChangedSubscription(SelectedViewModels, MemberSelectionChanged));
			_groupChangedSubscription = RegisterSubscription(new CollectionChangedSubscription(Operation.GroupEntities, GroupsChanged));
		}

		/// <summary>
		/// Hook for derived classes, called after the selection is reset and on each idle-time
		/// refresh.
		/// </summary>
		protected virtual void UpdateDisplayedViewModels()
		{
		}

		/// <summary>
		/// Returns the static list for a type, creating an empty one on first request, so
		/// UpdateCategories and the ConstraintType setter always get a list.
		/// </summary>
		protected IList<OptimizerGroupViewModel> GetStaticViewModels(OptimizerConstraintTypes type)
		{
			if (!_staticViewModels.ContainsKey(type))
			{
				_staticViewModels[type] = (IList<OptimizerGroupViewModel>)new List<OptimizerGroupViewModel>();
			}
			return _staticViewModels[type];
		}

		/// <summary>
		/// Returns the group's dynamic list, creating it on first request along with a fresh
		/// item-change subscription. Any earlier subscription for the group is disposed first,
		/// because UpdateDynamicCategories clears the lists but not the subscriptions, and two
		/// handlers would otherwise watch one group.
		/// </summary>
		protected IList<OptimizerGroupViewModel> GetDynamicViewModels(GroupEntity group)
		{
			if (!_dynamicViewModels.ContainsKey(group))
			{
				_dynamicViewModels[group] = new List<OptimizerGroupViewModel>();
				RemoveGroupItemsSubscription(group);
				groupItemsChangedSubscriptions[group] = RegisterSubscription(new GroupEntityItemsChangedSubscription(group, GroupEntityItemsChanged));
			}

			return _dynamicViewModels[group];
		}

		private void RemoveGroupItemsSubscription(GroupEntity group)
		{
			if (groupItemsChangedSubscriptions.ContainsKey(group))
			{
				groupItemsChangedSubscriptions[group].Dispose();
				groupItemsChangedSubscriptions.Remove(group);
			}
		}

		/// <summary>
		/// Keeps the dynamic lists in step with a group's membership. Removed ids are matched
		/// against each view model's item instance id. Added ids are resolved in the group's data
		/// source, wrapped in a new view model for the group's constraint type, and given the
		/// Result of the static view model for the same item when one exists.
		/// </summary>
		private void GroupEntityItemsChanged(object sender, GroupEntityItemsChangedEventArgs e)
		{
			foreach (var removedItem in e.RemovedItems)
			{
				// Uses the group carried by each removed item, so removals do not need the sender;
				// a missing list is created empty along with its subscription.
				var viewModels = GetDynamicViewModels(removedItem.GroupEntity);
				viewModels.RemoveAll(vm => vm.Item.DurableId.Instance == removedItem.Value);
			}

			if (!e.AddedItems.Any())
			{
				return;
			}

			// Added ids carry only an instance value, so the sender must be the group to know the
			// data source and constraint type.
			var group = sender as GroupEntity;
			if (group == null)
			{
				return;
			}

			foreach (var groupItemId in e.AddedItems)
			{
				// Combines the group's data source id with the instance value to rebuild the full
				// DurableId.
				var durableId = new DurableId(group.DataSource.Id, groupItemId.Value);
				var item = durableId.Resolve<NamedItem>();
				var viewModel = ViewModelFactoryMap[group.ConstraintType](item.Name);
				viewModel.Item = item;
				var viewModels = GetDynamicViewModels(group);
				viewModels.Add(viewModel);
				// Indexer lookup; it relies on UpdateCategories having created a static list for
				// the group's constraint type.
				var staticViewModels = _staticViewModels[group.ConstraintType];
				var staticViewModel = staticViewModels.FirstOrDefault(v => v.Item == item);

				if (staticViewModel != null)
				{
					// The new group view model shares the static one's result object, so both show
					// the same figures.
					viewModel.Result = staticViewModel.Result;
				}
			}
		}

		private void GroupNameChangedAction(GroupEntity group)
		{
			// The error flag is set when group names are not unique, then the operation is queued for
			// validation again.
			HasNameValidationError = !WellOptimizerOperation.AreGroupNamessUnique(Operation);
			var validationService = ServiceDirectory.GetService<IValidationService>();

			if (validationService != null)
			{
				RegisterContent(validationService.QueueInActiveRootItemList(Operation));
			}
		}

		/// <summary>
		/// Rebuilds every category from scratch: one static category per value of
		/// OptimizerConstraintTypes, each with a view model per active item, followed by the group
		/// categories. A new collection replaces the old one, so the change notification at the end
		/// is what lets bindings see it.
		/// </summary>
		protected void UpdateCategories()
		{
			CategoryViewModels = new RangeObservableCollection<OptimmizeCategoryViewModel>();
			_staticViewModels.Clear();

			// Enum order decides category order, and GroupDeletedAction falls back to the first
			// category built here.
			foreach (OptimizerConstraintTypes constraintType in Enum.GetValues(typeof(OptimizerConstraintTypes)))
			{
				var viewModel = RegisterContent(new OptimmizeCategoryViewModel(constraintType, GroupNameChangedAction, Operation));
				viewModel.Update();
				CategoryViewModels.Add(viewModel);
				var viewModels = GetStaticViewModels(constraintType);

				if (ViewModelFactoryMap.Any())
				{
					foreach (var item in viewModel.ActiveItems)
					{
						var createdVm = ViewModelFactoryMap[constraintType](item.Name);
						createdVm.Item = item;
						viewModels.Add(createdVm);
					}
				}
			}

			UpdateDynamicCategories();
			OnPropertyChanged("CategoryViewModels");
		}

		/// <summary>
		/// Replaces the group categories: existing ones are removed from CategoryViewModels, all
		/// dynamic lists are dropped, and one category with fresh view models is appended for each
		/// group in the operation.
		/// </summary>
		private void UpdateDynamicCategories()
		{
			//delete all current dynamic categories
			var dynamicViewModels = CategoryViewModels.Where(v => v.IsDynamic).ToList();
			foreach (var dynamicViewModel in dynamicViewModels)
			{
				CategoryViewModels.Remove(dynamicViewModel);
			}

			// Subscriptions are kept here; GetDynamicViewModels disposes and replaces each group's
			// subscription when it recreates that group's list.
			_dynamicViewModels.Clear();
			//create new dynamic categories


			foreach (var group in Operation.GroupEntities)
			{
				var viewModel = RegisterContent(new OptimmizeCategoryViewModel(group, GroupNameChangedAction));
				CategoryViewModels.Add(viewModel);
				var viewModels = GetDynamicViewModels(group);
				if (ViewModelFactoryMap.Any())
				{
					foreach (var item in viewModel.ActiveItems)
					{
						var createdVm = ViewModelFactoryMap[group.ConstraintType](item.Name);
						createdVm.Item = item;
						viewModels.Add(createdVm);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the selection with every view model of the current category. A static or
		/// missing category uses the static list for ConstraintType, and a group category uses that
		/// group's list. The member-selection subscription stays suspended for the whole rebuild,
		/// so MemberSelectionChanged does not run for it. Exceptions are written to the console and
		/// swallowed.
		/// </summary>
		protected void ResetSelectedViewModels()
		{
			try
			{
				using (_memberSelectionSubscription.Suspend())
				{
					if (SelectedViewModels == null)
					{
						// This return and the one below both skip UpdateDisplayedViewModels.
						return;
					}
					using (SelectedViewModels.SuspendNotification)
					{
						SelectedViewModels.Clear();
					}


					// If no well optimization view then just clear the list.
					if (!_staticViewModels.ContainsKey(ConstraintType))
					{
						DisplayedViewModels?.Clear();
						return;
					}
					//just select all of the static view models for the current constraint type
					if (SelectedCategoryViewModel == null || !SelectedCategoryViewModel.IsDynamic)
					{
						var collectionForAdd = new List<OptimizerGroupViewModel>();
						// The static view model instances are shared, not copied, so selecting
						// them here also selects them in the category list.
						foreach (var viewModel in _staticViewModels[ConstraintType])
						{
							collectionForAdd.Add(viewModel);
						}
						SelectedViewModels.AddRange(collectionForAdd);
					}
					else if (_dynamicViewModels.ContainsKey(SelectedCategoryViewModel.GroupEntity))
					{
						var viewModels = _dynamicViewModels[SelectedCategoryViewModel.GroupEntity];
						var collectionForAdd = new List<OptimizerGroupViewModel>();
						foreach (var viewModel in viewModels)
						{
							collectionForAdd.Add(viewModel);
						}
						SelectedViewModels.AddRange(collectionForAdd);
					}
				}
				UpdateDisplayedViewModels();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}

		/// <summary>
		/// Any change to the operation's group list rebuilds every group category and its view
		/// models.
		/// </summary>
		private void GroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			UpdateDynamicCategories();
		}

		/// <summary>
		/// Hook for derived classes; runs for selection changes that happen outside
		/// ResetSelectedViewModels.
		/// </summary>
		protected virtual void MemberSelectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
		}

		/// <summary>
		/// Builds a fresh menu each time. Its single Delete group item is active only when a group
		/// category is selected, and the menu is empty when no category is selected.
		/// </summary>
		public void PopulateCategoryMenu(object o1)
		{
			CategoryMenuViewModels = new RangeObservableCollection<MenuViewModel>();
			if (SelectedCategoryViewModel != null)
			{
				CategoryMenuViewModels.Add(new MenuViewModel(new RelayCommand(DeleteGroup, o => true), "Delete group")
				                           {
					                           IsActive = SelectedCategoryViewModel.IsDynamic
				                           });
			}
			OnPropertyChanged("CategoryMenuViewModels");
		}

		/// <summary>
		/// Builds the actions for the current selection, but only when something is selected and a
		/// category is chosen. Create group is always offered, and Add to gets one child per group
		/// of the selected category's constraint type. Remove is offered only when the selected
		/// category is a group that contains every selected item. Example: with three group members
		/// and one non-member selected, Remove is not offered.
		/// </summary>
		public void PopulateMembersMenu(object o1)
		{
			MembersMenuViewModels = new RangeObservableCollection<MenuViewModel>();
			if (SelectedViewModels != null && SelectedViewModels.Any() && SelectedCategoryViewModel != null)
			{
				MembersMenuViewModels.Add(new MenuViewModel(new RelayCommand(CreateNewGroup, o => true), "Create group"));
				var groups = Operation.GroupEntities.Where(g => g.ConstraintType == SelectedCategoryViewModel.ConstraintType).ToList();
				if (groups.Any())
				{
					// The parent item is bound to CreateNewGroup; each per-group child calls
					// AddToExistingGroup.
					var addToMenu = new MenuViewModel(new RelayCommand(CreateNewGroup, o => true), "Add to");
					foreach (var groupEntity in groups)
					{
						// Each child's lambda captures its own groupEntity from the loop variable.
						var groupMenu = new MenuViewModel(new RelayCommand(o => AddToExistingGroup(groupEntity), o => true), groupEntity.Name)
						                {
							                Group = groupEntity,
							                IsActive = true
						                };
						addToMenu.Children.Add(groupMenu);
					}
					MembersMenuViewModels.Add(addToMenu);
				}

				var canRemove = SelectedCategoryViewModel.IsDynamic;
				if (canRemove && SelectedViewModels.Any(viewModel => !SelectedCategoryViewModel.ActiveItems.Contains(viewModel.Item)))
				{
					canRemove = false;
				}
				if (canRemove)
				{
					var removeMenu = new MenuViewModel(new RelayCommand(o => RemoveFromExistingGroup(SelectedCategoryViewModel.GroupEntity), o => true), "Remove");
					MembersMenuViewModels.Add(removeMenu);
				}
			}
			OnPropertyChanged("MembersMenuViewModels");
		}

		/// <summary>
		/// Deletes the selected group's entity in a transaction, then drops its subscription, its
		/// dynamic list and its category. A static category, or no selection, is ignored. The
		/// group-list subscription is suspended so the deletion does not also run GroupsChanged and
		/// rebuild every group category.
		/// </summary>
		public void DeleteGroup(object o)
		{
			using (_groupChangedSubscription.Suspend())
			{
				var categoryViewModel = SelectedCategoryViewModel;
				if (categoryViewModel == null)
				{
					return;
				}
				if (categoryViewModel.GroupEntity == null)
				{
					return;
				}
				if (!categoryViewModel.IsDynamic)
				{
					return;
				}

				var groupEntity = categoryViewModel.GroupEntity;
				TransactionHelper.InsideTransaction(groupEntity, transaction => FacadeAccessor.Delete(groupEntity));
				RemoveGroupItemsSubscription(groupEntity);
				GroupDeletedAction(groupEntity, categoryViewModel);
			}
		}

		private void GroupDeletedAction(GroupEntity groupEntity, OptimmizeCategoryViewModel group)
		{
			if (_dynamicViewModels.ContainsKey(groupEntity))
			{
				_dynamicViewModels.Remove(groupEntity);
			}
			CategoryViewModels.Remove(group);
			// Moves the selection to the first category, which is the first static one built by
			// UpdateCategories; First throws if the list is empty.
			SelectedCategoryViewModel = CategoryViewModels.First();
		}

		/// <summary>
		/// Creates a group of the current ConstraintType with a unique name inside one transaction.
		/// It fills the group with the selected items that are present and IsGood, then appends a
		/// category for it. The group-list subscription is suspended so GroupsChanged does not
		/// rebuild the group categories partway through.
		/// </summary>
		public void CreateNewGroup(object o)
		{
			using (_groupChangedSubscription.Suspend())
			{
				GroupEntity newGroup;
				using (var transaction = NuDataManager.NewTransaction())
				{
					newGroup = Operation.CreateNewGroup();
					transaction.Lock(newGroup);
					var existingNames = Operation.GroupEntities.Select(x => x.Name).ToList();
					existingNames.Add("Group");
					newGroup.Name = DataHelper.GenerateUniqueName("Group", existingNames);
					newGroup.ConstraintType = ConstraintType;
					transaction.Commit();
				}

				// Registered before AddItems so the added members reach GroupEntityItemsChanged
				// and become dynamic view models.
				groupItemsChangedSubscriptions[newGroup] = RegisterSubscription(new GroupEntityItemsChangedSubscription(newGroup, GroupEntityItemsChanged));
				var items = SelectedViewModels.Where(s => s.Item != null && s.Item.IsGood).Select(s => s.Item);
				newGroup.AddItems(items);
				var categoryViewModel = RegisterContent(new OptimmizeCategoryViewModel(newGroup, GroupNameChangedAction));
				var categories = CategoryViewModels.ToList();
				categories.Add(categoryViewModel);
				// A new collection is assigned instead of adding to the old one, so the property
				// change below is needed for bindings to see the new category.
				CategoryViewModels = new RangeObservableCollection<OptimmizeCategoryViewModel>(categories);
				PopulateMembersMenu(null);
				OnPropertyChanged("CategoryViewModels");
			}
		}

		/// <summary>
		/// Adds only the selected items that are present, IsGood and not already members; Except
		/// also drops duplicates within the selection. This method does not update the dynamic
		/// lists itself.
		/// </summary>
		public void AddToExistingGroup(GroupEntity group)
		{
			var existingItems = group.Items.ToList();
			var newItems = SelectedViewModels.Where(s => s.Item != null && s.Item.IsGood).Select(s => s.Item).Except(existingItems);
			group.AddItems(newItems);
		}

		/// <summary>
		/// Removes each selected good item that belongs to the group from both the entity and its
		/// dynamic list, then re-selects the category with the same label.
		/// </summary>
		public void RemoveFromExistingGroup(GroupEntity group)
		{
			var currentlySelectedCategoryVm = selectedCategoryViewModel;
			var groupItems = group.Items.ToList();
			foreach (var selectedViewModel in SelectedViewModels.Where(s => s.Item != null && s.Item.IsGood))
			{
				if (groupItems.Contains(selectedViewModel.Item))
				{
					group.RemoveItem(selectedViewModel.Item);
					GetDynamicViewModels(group).RemoveAll(vm => vm.Item == selectedViewModel.Item);
				}
			}

			if (currentlySelectedCategoryVm != null)
			{
				// Clearing the backing field first makes the setter see a change even when the
				// same category is chosen again, so ActiveViewModels and the selection are rebuilt
				// from the shortened list.
				selectedCategoryViewModel = null;
				// Matches by Label; if no category matches, FirstOrDefault yields null and the
				// setter clears ActiveViewModels.
				SelectedCategoryViewModel = CategoryViewModels.FirstOrDefault(c => c.Label == currentlySelectedCategoryVm.Label);
			}
		}

		/// <summary>
		/// Selecting a category rebuilds ActiveViewModels and the selection. For a group category,
		/// the constraint type is copied without going through ConstraintType, and RetrieveResults
		/// gets one chance to create the group's list. The menus and notifications are then raised
		/// here. For a static category, the ConstraintType setter does that work. Setting null only
		/// clears ActiveViewModels.
		/// </summary>
		public OptimmizeCategoryViewModel SelectedCategoryViewModel
		{
			get { return selectedCategoryViewModel; }
			set
			{
				// This is a reference check only, so re-assigning the same instance does nothing;
				// RemoveFromExistingGroup works around it.
				if (ReferenceEquals(selectedCategoryViewModel, value))
				{
					return;
				}
				selectedCategoryViewModel = value;
				if (selectedCategoryViewModel == null)
				{
					ActiveViewModels = null;
					return;
				}
				if (selectedCategoryViewModel.IsDynamic)
				{
					constraintType = selectedCategoryViewModel.ConstraintType;
					if (!_dynamicViewModels.ContainsKey(selectedCategoryViewModel.GroupEntity))
					{
						// Derived classes may fill _dynamicViewModels here; if the group still has
						// no list, the view shows no members.
						RetrieveResults();
						if (!_dynamicViewModels.ContainsKey(selectedCategoryViewModel.GroupEntity))
						{
							ActiveViewModels = null;
							return;
						}
					}
					// The ActiveViewModels setter sorts this collection by name.
					ActiveViewModels = new RangeObservableCollection<OptimizerGroupViewModel>(_dynamicViewModels[selectedCategoryViewModel.GroupEntity]);
					ResetSelectedViewModels();
					UpdateDisplayedViewModels();
					PopulateMembersMenu(null);
					OnPropertyChanged("SelectedViewModels");
					OnPropertyChanged("SelectedCategoryViewModel");
					OnPropertyChanged("ConstraintType");
					PopulateCategoryMenu(null);
				}
				else
				{
					ConstraintType = selectedCategoryViewModel.ConstraintType;
					OnPropertyChanged("SelectedCategoryViewModel");
					PopulateCategoryMenu(null);
				}

			}
		}

		/// <summary>
		/// Hook for derived classes, called when a selected group has no dynamic list yet.
		/// </summary>
		public virtual void RetrieveResults()
		{
		}

		#endregion

		#region IReset Members

		/// <summary>
		/// Re-runs Initialize on a background task and clears FinishedLoading while it runs. Unlike
		/// the constructor's continuation, this one does not register the validation or
		/// constraint-list subscriptions again or create a new primed-properties helper.
		/// </summary>
		public void Reset()
		{
			FinishedLoading = false;
			_working = true;
			RegisterTask(Task.Factory.StartNew(Initialize)
					  .ContinueWith(task =>
					  {
						  BeginInvoke(() =>
						              {
							              OnPropertyChanged("Initialize");
							              _working = false;
							              OnPropertyChanged("Working");
							              FinishedLoading = true;
						              }, DispatcherPriority.Normal);
					  }));
		}
		#endregion
		#region Properties

		/// <summary>
		/// False while Initialize runs; the Working setter ignores writes until this is true.
		/// </summary>
		public bool FinishedLoading { get; set; }


		/// <summary>
		/// Raises every visibility and enablement property the view binds to; called after each
		/// selection refresh and whenever SelectedCategoryViewModel changes.
		/// </summary>
		public void UpdateVisibility()
		{
			OnPropertyChanged("PropertyVisibleForWell");
			OnPropertyChanged("IsVisible");
			OnPropertyChanged("GasliftMinMaxVisible");
			OnPropertyChanged("EspMinMaxVisible");
			OnPropertyChanged("MinMaxSpeedVisible");
			OnPropertyChanged("MinMaxPowerVisible");
			OnPropertyChanged("IsThreeState");
			OnPropertyChanged("IsWellCategoryEnabled");
			OnPropertyChanged("IsWellCategoryVisible");
			OnPropertyChanged("HaveActiveViewModels");
			OnPropertyChanged("IsWellStatusVisible");
			OnPropertyChanged("IsWellContributionVisible");
			OnPropertyChanged("MaxGorVisible");
			OnPropertyChanged("PropertyVisibleForSinkOrFlowline");
			OnPropertyChanged("MaxVelocityEvrVisible");
			OnPropertyChanged("MaxChpEnabled");
			OnPropertyChanged("AlhanatiEnabled");
			OnPropertyChanged("AlhanatiCheck");
			OnPropertyChanged("MaxChpVisible");
		}

		/// <summary>
		/// Brings the item and property of a validation issue into view. Issues without a named
		/// redirect target, or with an unmapped property, are ignored. A constraint type carried in
		/// ExtraInfo is tried first. Otherwise the property's default type is refined by the
		/// wellhead's type for common well properties, or by the owning constraint item for sinks
		/// and flowlines, before navigating.
		/// </summary>
		public void ValidationLinkSelected(ValidationIssue issue)
		{
			var namedItem = issue.RedirectTo as NamedItem;

			if (namedItem == null)
			{
				return;
			}

			if (!_propertyToConstraintTypeMap.ContainsKey(issue.Property))
			{
				return;
			}

			// lets see if the validation came with a constraintType already.
			if (issue.ExtraInfo is OptimizerConstraintTypes constraintType)
			{
				if (NavigateToItem(issue, namedItem, constraintType))
				{
					return;
				}
			}

			var issueConstraintType = _propertyToConstraintTypeMap[issue.Property];

			// Example: a MaxWaterRate issue maps to Gaslift by default, but on a non-gas-lift ESP
			// wellhead it moves here to Esp. A wellhead matching none of the four checks keeps the
			// default.
			if (_commonWellProperties.Contains(issue.Property) && namedItem is WellHead)
			{
				var wellHead = namedItem as WellHead;
				// we need to check if its first gaslift
				if (wellHead.IsGasliftWell)
				{
					issueConstraintType = OptimizerConstraintTypes.Gaslift;
				}
				else if (wellHead.IsEspWell)
				{
					issueConstraintType = OptimizerConstraintTypes.Esp;
				}
				else if (wellHead.IsPcpWell)
				{
					issueConstraintType = OptimizerConstraintTypes.Pcp;
				}
				else if (wellHead.IsChokeWell)
				{
					issueConstraintType = OptimizerConstraintTypes.Choke;
				}
			}

			// Any property on a sink enters this branch, but on a flowline only the shared sink
			// and flowline properties do.
			if ((_commonSinkFlowlineProperties.Contains(issue.Property) && namedItem is Flowline) || namedItem is Sink)
			{
				var issuePropOwner = issue.PropertyOwner as LocalConstraintItem;
				if (issuePropOwner == null)
				{
					// Without a LocalConstraintItem owner no navigation happens at all, not even
					// with the default type.
					return;
				}

				if (issuePropOwner.IsFlowline)
				{
					issueConstraintType = OptimizerConstraintTypes.Flowline;
				}
				else if (issuePropOwner.IsSink)
				{
					issueConstraintType = OptimizerConstraintTypes.Sink;
				}
			}

			// The result is ignored; if no static view model matches, the selection stays as it
			// was.
			NavigateToItem(issue, namedItem, issueConstraintType);
		}

		/// <summary>
		/// Coalesces selection changes: the first one schedules a refresh at ApplicationIdle
		/// priority, and later ones are dropped until that refresh runs.
		/// </summary>
		private void SelectedViewModelsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (_updatePropertiesAndMenuesScheduled)
			{
				return;
			}

			_updatePropertiesAndMenuesScheduled = true;
			BeginInvoke(RefreshPropertiesAndMenuesInternal, DispatcherPriority.ApplicationIdle);
		}

		/// <summary>
		/// Runs the deferred refresh under StartWorking. It rebuilds the member menu and displayed
		/// list, drops the constraint cache so values are read from the new selection, and raises
		/// every constraint property plus the visibility flags.
		/// </summary>
		private void RefreshPropertiesAndMenuesInternal()
		{
			using (StartWorking)
			{
				PopulateMembersMenu(null);
				UpdateDisplayedViewModels();

				// new purge of memory for constraints selected
				_constraints = null;
				foreach (var propName in constraintsPropsMap.Keys)
				{
					OnPropertyChanged(propName);
				}
				UpdateVisibility();
				// Cleared last, so a selection change made during the refresh itself does not
				// schedule another one.
				_updatePropertiesAndMenuesScheduled = false;
			}
		}

		/// <summary>
		/// Visibility depends on the selected category, so a change to it also refreshes every
		/// visibility flag.
		/// </summary>
		protected override void OnPropertyChanged(string property)
		{
			base.OnPropertyChanged(property);
			if (property == "SelectedCategoryViewModel")
			{
				UpdateVisibility();
			}
		}

		/// <summary>
		/// Searches every static list for the view model of the issue's item with the wanted
		/// constraint type; group lists are not searched. On a hit, it selects that static
		/// category, makes the item the only selection, drops the constraint cache and raises the
		/// issue's property so its error shows. Returns false when nothing matches.
		/// </summary>
		private bool NavigateToItem(ValidationIssue issue, NamedItem namedItem, OptimizerConstraintTypes issueConstraintType)
		{
			foreach (var constraintViewModel in _staticViewModels)
			{
				var vm = constraintViewModel.Value.FirstOrDefault(v => v.DurableId == namedItem.DurableId && v.ConstraintType == issueConstraintType);
				if (vm != null)
				{
					// Setting the category first resets the selection to the whole category; the
					// two lines below then narrow it to the single item.
					SelectedCategoryViewModel = CategoryViewModels.FirstOrDefault(c => !c.IsDynamic && c.ConstraintType == vm.ConstraintType);
					SelectedViewModels.Clear();
					SelectedViewModels.Add(vm);
					_constraints = null;
					OnPropertyChanged(issue.Property);
					return true;
				}
			}

			return false;
		}

		public override string Title => CoreStrings.WellOptimizerLocalConstraints;

		protected Dictionary<OptimizerConstraintTypes, Func<string, OptimizerGroupViewModel>> ViewModelFactoryMap => viewModelFactoryMap;

		protected Dictionary<OptimizerConstraintTypes, Func<string, OptimizerGroupViewModel>> DefaultViewModelFactoryMap => defaultViewModelFactoryMap;

		/// <summary>
		/// Always true; UpdateVisibility still raises it.
		/// </summary>
		public bool PropertyVisibleForWell => true;

		/// <summary>
		/// True for every constraint type except Sink and Flowline.
		/// </summary>
		public bool PropertyVisibleForSinkOrFlowline => ConstraintType != OptimizerConstraintTypes.Sink && ConstraintType != OptimizerConstraintTypes.Flowline;

		public bool IsWellStatusVisible => ConstraintType != OptimizerConstraintTypes.Sink && ConstraintType != OptimizerConstraintTypes.Flowline;

		/// <summary>
		/// Like IsWellStatusVisible, but Others is excluded as well.
		/// </summary>
		public bool IsWellContributionVisible => ConstraintType != OptimizerConstraintTypes.Sink && ConstraintType != OptimizerConstraintTypes.Flowline && ConstraintType != OptimizerConstraintTypes.Others;

		/// <summary>
		/// True only for Esp; the fallback return gives false for Others and any other value.
		/// </summary>
		public bool EspMinMaxVisible
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
					case OptimizerConstraintTypes.Pcp:
					case OptimizerConstraintTypes.Choke:
					case OptimizerConstraintTypes.Flowline:
					case OptimizerConstraintTypes.Sink:
						return false;
					case OptimizerConstraintTypes.Esp:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// True only for Pcp.
		/// </summary>
		public bool MinMaxSpeedVisible
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
					case OptimizerConstraintTypes.Esp:
					case OptimizerConstraintTypes.Choke:
					case OptimizerConstraintTypes.Flowline:
					case OptimizerConstraintTypes.Sink:
						return false;
					case OptimizerConstraintTypes.Pcp:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// True for Esp and Pcp only.
		/// </summary>
		public bool MinMaxPowerVisible
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
					case OptimizerConstraintTypes.Choke:
					case OptimizerConstraintTypes.Flowline:
					case OptimizerConstraintTypes.Sink:
						return false;
					case OptimizerConstraintTypes.Esp:
					case OptimizerConstraintTypes.Pcp:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// For the four well types, the control is enabled only when all selected constraints agree
		/// on IsControlledWell; for Others, only when they agree on WellMayShutIn. Example: two
		/// wells with IsControlledWell true and false give null, so it is disabled. With no
		/// selected constraints GetBoolValueFromCollection returns true, so it stays enabled.
		/// </summary>
		public bool IsWellCategoryEnabled
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
					case OptimizerConstraintTypes.Esp:
					case OptimizerConstraintTypes.Pcp:
					case OptimizerConstraintTypes.Choke:
						var isControlled = GetBoolValueFromCollection(Constraints.Select(c => c.IsControlledWell));
						return isControlled.HasValue;
					case OptimizerConstraintTypes.Others:
						var maySut = GetBoolValueFromCollection(Constraints.Select(c => c.WellMayShutIn));
						return maySut.HasValue;
					default:
						return true;
					}

			}
		}

		public bool HaveActiveViewModels => ActiveViewModels != null && ActiveViewModels.Count > 0;

		/// <summary>
		/// Hidden when the category has no active view models, and always hidden for Others. For
		/// the four well types, it is hidden only when all selected constraints agree that
		/// IsControlledWell is false; mixed or true values keep it visible.
		/// </summary>
		public bool IsWellCategoryVisible
		{
			get
			{
				if (!HaveActiveViewModels)
				{
					return false;
				}

				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
					case OptimizerConstraintTypes.Esp:
					case OptimizerConstraintTypes.Pcp:
					case OptimizerConstraintTypes.Choke:
						var isControlled = GetBoolValueFromCollection(Constraints.Select(c => c.IsControlledWell));
						if (isControlled != null && !isControlled.Value)
						{
							return false;
						}
						return true;
					case OptimizerConstraintTypes.Others:
						return false;
					default:
						return true;
				}
			}
		}

		/// <summary>
		/// True only for Gaslift.
		/// </summary>
		public bool MaxChpVisible
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Enabled for Gaslift only when every selected constraint sits on a wellhead that uses a
		/// gas-lift valve. An empty selection counts as enabled, because both counts are zero.
		/// </summary>
		public bool MaxChpEnabled
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
						IEnumerable<LocalConstraintItem> constraints = Constraints.Where(c => c.BoundaryNode is WellHead && ((WellHead)c.BoundaryNode).UseGasliftValve);
						return constraints.Count() == Constraints.Count();
				}
				return false;
			}
		}

		/// <summary>
		/// Mirror of MaxChpEnabled: every selected constraint must sit on a wellhead without a
		/// gas-lift valve. A mix of valve and non-valve wells disables both.
		/// </summary>
		public bool AlhanatiEnabled
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
						IEnumerable<LocalConstraintItem> constraints = Constraints.Where(c => c.BoundaryNode is WellHead && !((WellHead)c.BoundaryNode).UseGasliftValve);
						return constraints.Count() == Constraints.Count();
				}
				return false;
			}
		}

		/// <summary>
		/// True for Flowline and Sink only.
		/// </summary>
		public bool MaxGorVisible
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Flowline:
					case OptimizerConstraintTypes.Sink:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Hidden only for Sink.
		/// </summary>
		public bool MaxVelocityEvrVisible
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Sink:
						return false;
				}
				return true;
			}
		}

		public bool GasliftMinMaxVisible
		{
			get
			{
				switch (ConstraintType)
				{
					case OptimizerConstraintTypes.Gaslift:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// True when at least one view model is selected, the selected category has active items,
		/// and at least one selected view model has a present, IsGood item.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				if (SelectedViewModels != null && SelectedViewModels.Count > 0 &&
				    SelectedCategoryViewModel != null &&
				    SelectedCategoryViewModel.ActiveItems != null && SelectedCategoryViewModel.ActiveItems.Any() &&
				    SelectedViewModels.Any(vm => vm.Item != null && vm.Item.IsGood))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Same test as IsVisible but with two or more selected view models, so three-state mode
		/// applies only to multi-selection.
		/// </summary>
		public bool IsThreeState
		{
			get
			{
				if (SelectedViewModels != null && SelectedViewModels.Count > 1 &&
				    SelectedCategoryViewModel != null &&
				    SelectedCategoryViewModel.ActiveItems != null && SelectedCategoryViewModel.ActiveItems.Any() &&
				    SelectedViewModels.Any(vm => vm.Item != null && vm.Item.IsGood))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Reads true or false when all selected constraints agree, and null when they differ. The
		/// setter ignores the incoming value and toggles the aggregate instead: a mixed state
		/// becomes true for all, otherwise the common value is inverted. Example: {true, false}
		/// reads null, and setting writes true to both.
		/// </summary>
		public bool? ForceStableFlow
		{
			get
			{
				var items = Constraints.Select(c => c.ForceStableFlow);
				return GetBoolValueFromCollection(items);
			}
			set
			{
				var targetValue = ForceStableFlow;
				if (!targetValue.HasValue)
				{
					targetValue = true;
				}
				else
				{
					targetValue = !targetValue;
				}
				SetConstraintValue(Constraints, targetValue, "ForceStableFlow");
			}
		}

		/// <summary>
		/// Uses the same toggle as ForceStableFlow, and also raises the two well-category flags
		/// that depend on this value.
		/// </summary>
		public bool? IsControlledWell
		{
			get
			{
				var items = Constraints.Select(c => c.IsControlledWell);
				return GetBoolValueFromCollection(items);
			}
			set
			{
				var targetValue = IsControlledWell;
				if (!targetValue.HasValue)
				{
					targetValue = true;
				}
				else
				{
					targetValue = !targetValue;
				}
				SetConstraintValue(Constraints, targetValue, "IsControlledWell");
				OnPropertyChanged("IsWellCategoryVisible");
				OnPropertyChanged("IsWellCategoryEnabled");
			}
		}

		/// <summary>
		/// Uses the same toggle; for the Others type, the well-category flags depend on this value.
		/// </summary>
		public bool? WellMayShutIn
		{
			get
			{
				var items = Constraints.Select(c => c.WellMayShutIn);
				return GetBoolValueFromCollection(items);
			}
			set
			{
				var targetValue = WellMayShutIn;
				if (!targetValue.HasValue)
				{
					targetValue = true;
				}
				else
				{
					targetValue = !targetValue;
				}
				SetConstraintValue(Constraints, targetValue, "WellMayShutIn");
				OnPropertyChanged("IsWellCategoryVisible");
				OnPropertyChanged("IsWellCategoryEnabled");
			}
		}

		/// <summary>
		/// Null when the selected constraints disagree; otherwise their common value, forced to
		/// false unless AlhanatiEnabled. The setter toggles the value that is shown, so a false
		/// forced by a disabled state is written back as true.
		/// </summary>
		public bool? AlhanatiCheck
		{
			get
			{
				var alfa = GetBoolValueFromCollection(Constraints.Select(c => c.AlhanatiCheck));
				if (alfa == null)
				{
					return null;
				}
				// alhanati should not be visible if MaxChp is enabled.
				if (AlhanatiEnabled)
				{
					return alfa;
				}
				return false;
			}
			set
			{
				var targetValue = AlhanatiCheck;
				if (!targetValue.HasValue)
				{
					targetValue = true;
				}
				else
				{
					targetValue = !targetValue;
				}
				SetConstraintValue(Constraints, targetValue, "AlhanatiCheck");
			}
		}

		/// <summary>
		/// Shows the common value of the selected constraints, or NaN when they differ or nothing
		/// is selected, since zero distinct values is not one. Example: {5, 5} gives 5 and {5, 6}
		/// gives NaN. The setter writes the value to every selected constraint.
		/// </summary>
		public double MinGasliftRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MinGasliftRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}
				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinGasliftRate");
			}
		}

		/// <summary>
		/// Uses the same aggregate pattern as MinGasliftRate, as do all the numeric properties
		/// below.
		/// </summary>
		public double MaxGasliftRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxGasliftRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}
				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxGasliftRate");
			}
		}

		public double MaxChpForGasInjection
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxChpForGasInjection).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}
				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxChpForGasInjection");
			}
		}

		public double MinLiquidRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MinLiquidRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}
				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinLiquidRate");
			}
		}

		public double MaxLiquidRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxLiquidRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}
				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxLiquidRate");
			}
		}

		public double MinTotalGasRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MinTotalGasRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinTotalGasRate");
			}
		}

		public double MaxTotalGasRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxTotalGasRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxTotalGasRate");
			}
		}

		public double MaxWaterRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxWaterRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxWaterRate");
			}
		}

		public double MaxWellheadTemperature
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxWellheadTemperature).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxWellheadTemperature");
			}
		}

		public double MaxDrawdownPressure
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxDrawdownPressure).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxDrawdownPressure");
			}
		}

		public double MinBubblePointPressure
		{
			get
			{
				var vals = Constraints.Select(c => c.MinBubblePointPressure).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinBubblePointPressure");
			}
		}

		public double MaxEvr
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxEvr).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxEvr");
			}
		}

		public double MaxVelocity
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxVelocity).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxVelocity");
			}
		}

		public double MinPower
		{
			get
			{
				var vals = Constraints.Select(c => c.MinPower).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinPower");
			}
		}

		public double MaxPower
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxPower).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxPower");
			}
		}

		public double MinSpeed
		{
			get
			{
				var vals = Constraints.Select(c => c.MinSpeed).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinSpeed");
			}
		}

		public double MaxSpeed
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxSpeed).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxSpeed");
			}
		}

		public double MinFrequency
		{
			get
			{
				var vals = Constraints.Select(c => c.MinFrequency).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinFrequency");
			}
		}

		public double MaxFrequency
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxFrequency).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxFrequency");
			}
		}

		public double MinBeanSize
		{
			get
			{
				var vals = Constraints.Select(c => c.MinBeanSize).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MinBeanSize");
			}
		}

		public double MaxBeanSize
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxBeanSize).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxBeanSize");
			}
		}

		public double MaxGor
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxGor).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxGor");
			}
		}

		public double MaxCo2
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxCo2).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxCo2");
			}
		}

		public double MaxH2s
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxH2s).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxH2s");
			}
		}

		public double MaxOilRate
		{
			get
			{
				var vals = Constraints.Select(c => c.MaxOilRate).ToList();
				if (vals.Distinct().Count() != 1)
				{
					return double.NaN;
				}

				return vals.First();
			}
			set
			{
				SetConstraintValue(Constraints, value, "MaxOilRate");
			}
		}

		/// <summary>
		/// Writes, including those from StartWorking tokens, are ignored until FinishedLoading is
		/// true; the constructor and Reset set the field directly.
		/// </summary>
		public bool Working
		{
			get { return _working; }
			set
			{
				if (!FinishedLoading)
				{
					return;
				}

				_working = value;
				OnPropertyChanged("Working");
			}
		}

		/// <summary>
		/// Builds and caches the LocalConstraints whose boundary node's DurableId matches a
		/// selected view model, in the operation's order rather than the selection's. Whoever
		/// changes the selection must null _constraints. With no selection collection, an empty
		/// sequence is returned and nothing is cached.
		/// </summary>
		private IEnumerable<LocalConstraintItem> Constraints
		{
			get
			{
				if (_constraints == null)
				{
					// If no well optimization item is selected then just return an empty list.
					if (SelectedViewModels == null)
					{
						return Enumerable.Empty<LocalConstraintItem>();
					}
					using (StartWorking)
					{
						// This query is deferred, so it is re-enumerated by Contains for each
						// constraint in the ToList below.
						var selectedItems = SelectedViewModels.Select(v => v.DurableId);
						_constraints = Operation.LocalConstraints.Where(l => selectedItems.Contains(l.BoundaryNode.DurableId)).ToList();
					}
				}
				return _constraints;
			}
		}

		public RangeObservableCollection<OptimmizeCategoryViewModel> CategoryViewModels { get; set; }

		public RangeObservableCollection<MenuViewModel> CategoryMenuViewModels { get; set; }

		public RangeObservableCollection<MenuViewModel> MembersMenuViewModels { get; set; }

		/// <summary>
		/// Stores a name-sorted copy of the given collection; null clears it.
		/// </summary>
		public RangeObservableCollection<OptimizerGroupViewModel> ActiveViewModels
		{
			get { return activeViewModels; }
			set
			{
				activeViewModels = value == null ? null : new RangeObservableCollection<OptimizerGroupViewModel>(value.OrderBy(i => i.Name));
				OnPropertyChanged("ActiveViewModels");
			}
		}

		/// <summary>
		/// Switching type rebuilds ActiveViewModels from that type's static list unless a group
		/// category is selected, then resets the selection, the displayed list and the member menu.
		/// Both selectedCategoryViewModel and SelectedViewModels must be non-null when this is set.
		/// </summary>
		public virtual OptimizerConstraintTypes ConstraintType
		{
			get { return constraintType; }
			set
			{
				// Notifications are suspended only around the type switch; ResetSelectedViewModels
				// does its own suspension afterwards.
				using (SelectedViewModels.SuspendNotification)
				{
					constraintType = value;
					if (!selectedCategoryViewModel.IsDynamic)
					{
						ActiveViewModels = new RangeObservableCollection<OptimizerGroupViewModel>(GetStaticViewModels(constraintType));
					}
				}
				ResetSelectedViewModels();
				UpdateDisplayedViewModels();
				PopulateMembersMenu(null);

				OnPropertyChanged("SelectedViewModels");
				OnPropertyChanged("ConstraintType");
			}
		}

		public RangeObservableCollection<OptimizerGroupViewModel> SelectedViewModels
		{
			get { return selectedViewModels; }
			set
			{
				selectedViewModels = value;
				OnPropertyChanged("SelectedViewModels");
			}
		}

		public bool HasNameValidationError
		{
			get { return _hasNameValidationError; }
			set
			{
				_hasNameValidationError = value;
				OnPropertyChanged("HasNameValidationError");
			}
		}

		public RangeObservableCollection<OptimizerGroupViewModel> DisplayedViewModels { get; set; }

		public ICommand BuildMembersMenuItems { get; set; }

		public ICommand BuildCategoryMenuItems { get; set; }

		/// <summary>
		/// Set once by the constructor; every category, constraint and group operation works on it.
		/// </summary>
		public WellOptimizerOperation Operation { get; }

		#endregion

		/// <summary>
		/// Disposes the primed-properties helper, which exists only after the constructor's
		/// continuation has run.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_primedConstraintsProperties != null)
			{
				_primedConstraintsProperties.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Rebuilds the stored errors from a finished validation run, keeping only issues whose
		/// root item is this operation and grouping them by property name. Re-raising the
		/// properties is posted at Background priority so the view re-reads the errors after this
		/// handler returns.
		/// </summary>
		private void ValidationCompleted(object sender, ValidateArgs e)
		{
			_propertyErrors.Clear();
			Errors.Clear();
			if (e.Issues == null)
			{
				return;
			}

			var issues = e.Issues.Where(x => x.RootItem == Operation);

			foreach (var issue in issues)
			{
				var key = issue.Property;
				var namedItem = issue.RedirectTo as NamedItem;
				if (!_propertyErrors.ContainsKey(key))
				{
					_propertyErrors[key] = new List<Tuple<DurableId, string>>();
				}

				_propertyErrors[key].Add(new Tuple<DurableId, string>(namedItem?.DurableId, issue.Message));
			}

			BeginInvoke(TriggerValidationErrors, DispatcherPriority.Background);
		}

		/// <summary>
		/// Raising each property makes the view ask GetPropertyError again for it.
		/// </summary>
		protected void TriggerValidationErrors()
		{
			foreach (var propertyName in _viewModelProperties)
			{
				OnPropertyChanged(propertyName);
			}
		}

		/// <summary>
		/// For properties in _viewModelProperties, returns the first message tied to a currently
		/// selected item, or empty when none matches; messages without an item are skipped. Other
		/// properties get their first message regardless of selection. Example: a MaxGor error on
		/// one flowline shows only while that flowline is among the selected view models.
		/// </summary>
		protected override string GetPropertyError(string propertyName)
		{
			if (propertyName == null)
			{
				return string.Empty;
			}

			if (_propertyErrors.ContainsKey(propertyName))
			{
				var list = _propertyErrors[propertyName];
				// only hide the error message when is a property in my view model and the unique constraint given is selected.
				if (_viewModelProperties.Contains(propertyName) && SelectedViewModels != null)
				{
					foreach (var pair in list)
					{
						var durableId = pair.Item1;
						if(durableId == null)
						{
							continue;
						}

						if (SelectedViewModels.Any(vm => vm != null && vm.DurableId != null && vm.DurableId == durableId))
						{
							return pair.Item2;
						}
					}

					return string.Empty;
				}

				return list.First().Item2;
			}

			return string.Empty;
		}

		/// <summary>
		/// Reacts only when constraint items leave the operation's list, by removal or replacement;
		/// pure additions are ignored. It drops the cache, rebuilds every category and selects the
		/// static Gaslift category; First throws if that category is missing.
		/// </summary>
		private void OperationConstraintsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null && e.OldItems.OfType<LocalConstraintItem>().Any())
			{
				using (StartWorking)
				{
					_constraints = null;
					UpdateCategories();
					OnPropertyChanged("PropertyVisibleForWell");
					OnPropertyChanged("IsVisible");

					//Select Gaslift category
					SelectedCategoryViewModel = CategoryViewModels.First(c => !c.IsDynamic && c.ConstraintType == OptimizerConstraintTypes.Gaslift);
				}
			}
		}

		/// <summary>
		/// Applies one value to every given constraint inside a single transaction, locking the
		/// operation and each item before writing. propertyName must be a key of
		/// constraintsPropsMap. A boxed bool? that has a value unboxes as bool, so the tri-state
		/// setters pass the (bool) casts.
		/// </summary>
		private void SetConstraintValue(IEnumerable<LocalConstraintItem> items, object value, string propertyName)
		{
			using (StartWorking)
			{
				using (var transaction = NuDataManager.NewTransaction())
				{
					transaction.Lock(Operation);
					foreach (var item in items)
					{
						transaction.Lock(item);
						constraintsPropsMap[propertyName](item, value);
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Returns true when all values are true, false when all are false, and null when they are
		/// mixed. An empty sequence satisfies the first All and yields true.
		/// </summary>
		private bool? GetBoolValueFromCollection(IEnumerable<bool> items)
		{
			if (items.All(b => b))
			{
				return true;
			}

			if (items.All(b => !b))
			{
				return false;
			}

			return null;
		}

		/// <summary>
		/// Scope guard for the Working flag. The first caller gets a token that sets Working to
		/// true now and back to false on disposal. Callers while that token is live get a no-op, so
		/// nested scopes do not clear the flag early.
		/// </summary>
		private IDisposable StartWorking
		{
			get
			{
				if (_startWorking == null || _startWorking.IsDisposed)
				{
					_startWorking = new DisposableToken(() => Working = true, () => Working = false);
					_startWorking.Activate();
					return _startWorking;
				}

				return new DummyDisposable();
			}
		}

		/// <summary>
		/// No-op disposable returned to nested StartWorking callers.
		/// </summary>
		private class DummyDisposable : IDisposable
		{
			#region IDisposable Members

			public void Dispose()
			{
			}

			#endregion
		}
	}
}
