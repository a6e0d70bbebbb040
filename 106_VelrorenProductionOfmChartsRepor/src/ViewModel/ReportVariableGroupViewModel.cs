using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using System.ComponentModel;


namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    /// <summary>
    /// ViewModel for Variable column which is responsible for managing entity column container 
    /// viewmodels in the uiOFMReportView header row.
    /// </summary>
    public class ReportVariableGroupViewModel : OfmViewModelBase
    {
        private bool _isSelected;
        private bool _isPlaceholder;
        private OfmListViewModel _columnContainers;

        static ReportVariableGroupViewModel()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="factory"></param>
        /// <param name="model"></param>
        public ReportVariableGroupViewModel(OfmViewModelFactory factory, OfmVariableGroup model) : this(model)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public ReportVariableGroupViewModel(OfmVariableGroup model) : base(model, false)
        {
            if (model == null)
                throw new Exception("model");

            // Any child property named here counts as data for this group. IsVisible appears
            // twice, which has no effect on a Contains check.
            DataPropertyNames = new List<string>
            {
                "EntityColumns",
                "AggregatedTitles",
                "ScaleType",
                nameof(ReportVariableGroupViewModel.IsVisible),
                "EntityColumnContainers",
                "ContainerColor",
                nameof(ReportVariableGroupViewModel.IsVisible),
                nameof(ReportVariableViewModel.Multiplier),
                nameof(ReportVariableViewModel.Variable),
                nameof(ReportVariableViewModel.TextAlignment),
                nameof(ReportVariableViewModel.Frequency),
                nameof(ReportVariableViewModel.FillType),
                nameof(ReportVariableViewModel.ReportDecimals),
                nameof(ReportVariableViewModel.ShowSummaries),
                nameof(ReportVariableViewModel.LabelAlignment)
            };

            // Child view models are built by the shared report factory from the model's container
            // list, so containers added to the model appear here without being added directly.
            ColumnContainers = new OfmListViewModel(
                    ReportAnalysis.ViewModelFactory,
                    model.EntityColumnContainers);

            // One handler receives both collection changes and child property changes. It sorts
            // them by property name below.
            ColumnContainers.PropertyChanged += EntityColumnContainers_PropertyChanged;

            PrepareCommands();

            // A group built with no containers starts as a placeholder, so the grid shows an empty
            // slot in place of the columns.
            IsPlaceholder = ColumnContainers.Count == 0;
        }

        /// <summary>
        /// Convenience property to find out is this VariableColumn selected in the uiOFMReportView
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }

            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Convenience property to find out is this VariableColumn a placeholder or not
        /// Placeholder is visible in the grid when there are no EntityColumnContainers there
        /// </summary>
        public bool IsPlaceholder
        {
            get { return _isPlaceholder; }

            set
            {
                _isPlaceholder = value;
                OnPropertyChanged(nameof(IsPlaceholder));
            }
        }

        /// <summary>
        /// View is read only property use for binding
        /// </summary>
        public bool IsVisible
        {
            get { return GetValue<bool>(nameof(IsVisible)); }
            set { SetValue(value, nameof(IsVisible)); }
        }

        /// <summary>
        /// Column is read only property use for displaying- column
        /// </summary>
        public bool IsColumnVisible
        {
            get { return IsVisible; }
            set
            {
                IsVisible = value;
                OnPropertyChanged(nameof(IsColumnVisible));
                OnPropertyChanged("EntityColumnContainers");
            }
        }

        /// <summary>
        /// Data type independent result data for this container group
        /// </summary>
        public IList<Result<double>> Results { get; set; }

        /// <summary>
        /// Variable Column reference
        /// </summary>
        public OfmVariableGroup VariableColumn => (OfmVariableGroup)OfmModel;

        /// <summary>
        /// Column containers
        /// </summary>
        public OfmListViewModel ColumnContainers
        {
            get { return _columnContainers; }
            set
            {
                _columnContainers = value;
                OnPropertyChanged(nameof(ColumnContainers));
            }
        }

        /// <summary>
        /// The currently selected column in the Editor
        /// </summary>
        public ReportEntityContainerViewModel SelectedEntityColumnContainer { get; set; }


        /// <summary>
        /// Instructs all child containers to update the selection state of their columns
        /// </summary>
        /// <param name="clear">whether to clear column selections</param>
        public void UpdateColumnSelections(bool clear)
        {
            foreach (var container in ColumnContainers.OfType<ReportEntityContainerViewModel>())
            {
                container.UpdateEntityColumnSelections(clear);
            }
        }
        /// <summary>
        /// Event handler for child column container changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EntityColumnContainers_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Structural changes re-raise EntityColumnContainers, and setting-level changes are
            // forwarded under their own name. A name not listed here is ignored.
            switch (e.PropertyName)
            {
                case "CollectionChanged":
                case "EntityIdentifierList":
                case "SplitByCategory":
                case "DisplayTitle":
                case "ContainerVariable":
                case "DimensionsViewModel":
                    // Visibility can only be switched off here, never on. A group whose containers
                    // have all gone becomes hidden, and it stays hidden after containers return
                    // until it is toggled on again.
                    IsVisible = IsVisible && ColumnContainers.Any();
                    OnPropertyChanged("EntityColumnContainers");
                    break;
                case "Frequency":
                case "Multiplier":
                case "Variable":
                case "FillType":
                case "ContainerColor":
                    OnPropertyChanged(e.PropertyName);
                    break;
                case "IsVisible":
                    // A child visibility change resets ColumnNumber to the total container count,
                    // for example 3 with three containers, whether those containers are visible or
                    // not.
                    ColumnNumber = ColumnContainers.Count;
                    break;
                case "TextAlignment":
                case "ReportDecimals":
                case "ShowSummaries":
                case "LabelAlignment":
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }

        private int columnNumberBackingField;
        public int ColumnNumber
        {
            get => columnNumberBackingField;
            set
            {
                columnNumberBackingField = value;
                OnPropertyChanged(nameof(ColumnNumber));
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            base.Dispose();

            // The container list is disposed after the base, so the child view models are released
            // together with the group.
            ColumnContainers.Dispose();
        }

        /// <summary>
        /// Add new instance of OfmEntityColumnContainer to list of EntityColumnContainers
        /// </summary>
        /// <param name="containervariableViewModel"></param>
        public void AddEntityColumnContainer(ContainerVariableViewModel containervariableViewModel)
        {
            var model = new OfmEntityColumnContainer(containervariableViewModel);
            // The model list is changed, and the ColumnContainers list follows it. If
            // VariableColumn is null, nothing is added, yet the selection and placeholder state
            // below are still updated.
            VariableColumn?.EntityColumnContainers.Add(model);

            // The newest container is assumed to come last. With an empty list, LastOrDefault
            // gives null and the selection is cleared.
            SelectedEntityColumnContainer = ColumnContainers.LastOrDefault() as ReportEntityContainerViewModel;

            IsPlaceholder = false;

            NotifyChange();
        }

        /// <summary>
        /// Add new instance of OfmEntityColumnContainer to list of EntityColumnContainers
        /// </summary>
        /// <param name="containervariableViewModel"></param>
        /// <param name="identifiers"></param>
        /// <param name="dimensions"></param>
        /// <param name="splitByCategory"></param>
        public void AddEntityColumnContainer(ContainerVariableViewModel containervariableViewModel,
            OfmList<EntityIdentifier> identifiers, Dimensions dimensions, EntityIdentifier splitByCategory)
        {
            // Same as the single-argument overload, but the entity identifiers, dimensions and
            // split category are set before the model joins the list, so its view model is built
            // with them.
            var model = new OfmEntityColumnContainer(containervariableViewModel)
            {
                EntityIdentifiers = identifiers,
                Dimensions = dimensions,
                SplitByCategory = splitByCategory
            };

            VariableColumn?.EntityColumnContainers.Add(model);

            SelectedEntityColumnContainer = ColumnContainers.LastOrDefault() as ReportEntityContainerViewModel;

            IsPlaceholder = false;

            NotifyChange();
        }

        /// <summary>
        /// Remove entity column container
        /// </summary>
        /// <param name="entityColumnContainer"></param>
        public void RemoveEntityColumnContainer(ReportEntityContainerViewModel entityColumnContainer)
        {
            // Removing a container that is not in the list still reaches the empty check below,
            // which fires only when the count is actually zero.
            ColumnContainers.Remove(entityColumnContainer);

            // The last container removed turns the group back into a placeholder. The owner's
            // RemoveEmptyRule callback then gets a chance to drop the whole group.
            if (ColumnContainers.Count == 0)
            {
                IsPlaceholder = true;

                // The callback is optional. Without it, an empty placeholder group stays in place.
                RemoveEmptyRule?.Invoke(this);
            }

            NotifyChange();
        }

        /// <summary>
        /// Notify parent items of collection change
        /// </summary>
        private void NotifyChange()
        {
            // These names are listed in DataPropertyNames, so a listening parent recomputes its
            // columns and titles after an add or a remove.
            OnPropertyChanged("EntityColumns");
            OnPropertyChanged("AggregatedTitles");
        }

        /// <summary>
        /// Remove entity column command
        /// </summary>
        public ICommand RemoveEntityColumnCommand { get; private set; }

        /// <summary>
        /// Toggle visibility command
        /// </summary>
        public ICommand ToggleVisibilityCommand { get; private set; }

        /// <summary>
        /// Action to run 
        /// </summary>
        public Action<ReportVariableGroupViewModel> RemoveEmptyRule { get; set; }

        /// <summary>
        /// Prepare commands needed for this object 
        /// </summary>
        private void PrepareCommands()
        {
            RemoveEntityColumnCommand = new RelayCommand(x =>
            {
                // Command parameters that are not entity containers are ignored rather than
                // rejected.
                if (x is ReportEntityContainerViewModel container)
                {
                    RemoveEntityColumnContainer(container);
                }
            });

            ToggleVisibilityCommand = new RelayCommand(x => { IsVisible = !IsVisible; });
        }

        /// <summary>
        /// Determines whether any container references the current entity
        /// </summary>
        public bool HasContainersWithCurrentEntity
        {
            get
            {
                // Only ReportEntityContainerViewModel children are checked. With no such children,
                // the result is false.
                return ColumnContainers.OfType<ReportEntityContainerViewModel>().Any(x => x.HasCurrentEntity);
            }
        }
    }
}
