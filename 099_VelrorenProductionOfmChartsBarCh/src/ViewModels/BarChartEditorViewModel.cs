using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Linq;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.BarChart.ViewModels
{
	/// <summary>
	/// The view model for the bar chart editor view.
	/// </summary>
	public class BarChartEditorViewModel : ViewModelBase
	{
		internal readonly BarChartViewModel ChartViewModel;
		private EntitySelectorViewModel _entitySelectorViewModel;

		/// <summary>
		/// Get or set whether the options should be shown
		/// </summary>
		public bool ShowOptions
		{
			get { return GetValue<bool>("ShowOptions"); }
			set { SetValue(value, "ShowOptions"); }
		}
		
		/// <summary>
		/// Gets or sets the Ofm model linked with this chart
		/// </summary>
		public OfmBarChart OfmModel { get; set; }

		/// <summary>
		/// Gets the command to show the options
		/// </summary>
		public ICommand ShowOptionsCommand { get; private set; }

		/// <summary>
		/// Gets the command to open a entity selector dialog
		/// </summary>
		public ICommand OpenEntitySelectorCommand { get; private set; }

		/// <summary>
		/// Gets the command to add entities to the X axis
		/// </summary>
		public ICommand AddEntitiesToXAxisCommand { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BarChartEditorViewModel"/> class.
		/// </summary>
		/// <param name="chartViewModel">The chart view model.</param>
		/// <param name="model">The model of the chart.</param>
		public BarChartEditorViewModel(BarChartViewModel chartViewModel, OfmBarChart model)
		{
			ChartViewModel = chartViewModel;
			OfmModel = model;
			if (WorkspaceService != null)
			{
				// The selector is only created when a workspace service exists; without one it
				// stays null and the commands that use it cannot run.
				EntitySelectorViewModel = new EntitySelectorViewModel(true);
			}

			ShowOptionsCommand = new RelayCommand(x => { ShowOptions = true; });

			OpenEntitySelectorCommand = new RelayCommand(x =>
			{
				if (EntitySelectorViewModel == null)
				{
					return;
				}

				// Clearing first means the selector only shows what the axis holds now, not what
				// was left from an earlier opening.
				EntitySelectorViewModel.ClearSelection();

				// Entries with no entity name stand for categories; all the others are treated as
				// explicit entities below.
				var current = XAxisViewModel.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList();

				var others = XAxisViewModel.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Except(current).ToList();

				// The current-entity category is passed under the fixed name "Current" rather than
				// its value name, so the selector can show it as the current-entity choice.
				EntitySelectorViewModel.SelectedCategories = current.Select(xm => xm.IsCurrentEntity ? Tuple.Create("Current", xm.CategoryType) : Tuple.Create(xm.CategoryValueName, xm.CategoryType)).ToList();

				EntitySelectorViewModel.SelectedEntities = others.Select(xt => xt.EntityIdentifier).ToList();
			});

			AddEntitiesToXAxisCommand = new RelayCommand(x =>
			{
				// Replaces the axis identifiers with the selector's current entities and
				// categories.
				if (EntitySelectorViewModel == null)
				{
					return;
				}

				XAxisViewModel.UpdateEntyIdentifiers(EntitySelectorViewModel.SelectedEntities, EntitySelectorViewModel.SelectedCategories);
			});
		}
		
		/// <summary>
		/// Gets or sets the entity selector view model.
		/// </summary>
		public EntitySelectorViewModel EntitySelectorViewModel
		{
			get { return _entitySelectorViewModel; }
			set
			{
				_entitySelectorViewModel = value;
				OnPropertyChanged("EntitySelectorViewModel");
			}
		}

		private IWorkspaceFacade WorkspaceService { get { return OfmServices.WorkspaceFacade; } }

		/// <summary>
		/// Gets the X-Axis configuration
		/// </summary>
		public CategoryXAxisViewModel XAxisViewModel
		{
			// The editor keeps no axis state of its own; it reads the chart view model's axes.
			get { return ChartViewModel.XAxisViewModel; }
		}

		/// <summary>
		/// Gets the Y-Axes configuration
		/// </summary>
		public OfmListViewModel YAxes
		{
			get { return ChartViewModel.YAxes; }
		}

		/// <summary>
		/// Handles a change in the entities active in the workspace
		/// </summary>
		public void HandleEntitiesChanged()
		{
			// A new selector is built so its lists reflect the workspace's current entities; any
			// selection in the old one is dropped.
			EntitySelectorViewModel = new EntitySelectorViewModel(true);
            // Both the chart view model and its value axes are checked for null before the change
            // is passed on.
            if (ChartViewModel != null && ChartViewModel.YAxes != null)
			{
                ChartViewModel.YAxes.HandleEntitiesChanged();
			}
		}

		/// <summary>
		/// Handles a change in the variables
		/// </summary>
		public void HandleVariablesChanged()
		{
			if (ChartViewModel != null && ChartViewModel.YAxes != null)
			{
				ChartViewModel.YAxes.HandleVariablesChanged();
			}
		}		
	}
}
