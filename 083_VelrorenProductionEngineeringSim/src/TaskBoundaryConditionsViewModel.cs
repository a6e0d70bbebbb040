using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.UI.Infrastructure;

using Velroren.Production.Engineering.Model.Infrastructure.Basics;
namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>Where a well's boundary conditions are set in a network simulation.</summary>
    public enum WellBCLocations
    {
        Reservoir,
        Surface,
        SurfaceLocation
    }

    /// <summary>
    /// The boundary conditions of a task's operation (shown by <see cref="TaskBoundaryConditions"/>):
    /// one view model per boundary pair of the operation, built by the given factory; they are
    /// loaded again from the model, and written back to it, on the task's commands.
    /// </summary>
    public class TaskBoundaryConditionsViewModel : ViewModel
    {
        private readonly Operation _operation;
        private readonly Func<BoundaryConditionEquipmentEnumType, BoundaryPair, IPropertyViewModelFactory, Model.StandardDomain.Model, IDomainObjectHost, BoundaryPairViewModel> _createViewModel;

        public TaskBoundaryConditionsViewModel(Operation operation,
            Func<BoundaryConditionEquipmentEnumType, BoundaryPair, IPropertyViewModelFactory, Model.StandardDomain.Model, IDomainObjectHost, BoundaryPairViewModel> createViewModel)
        {
            _operation = operation;
            _createViewModel = createViewModel ?? BoundaryPairViewModelFactory.CreateViewModel;
            BoundaryConditionsCollection = new CollectionViewSource { Source = BoundaryConditionViewModels };
            Populate();
        }

        /// <summary>One view model per boundary pair of the operation.</summary>
        public ObservableCollection<RateRatioViewModel> BoundaryConditionViewModels { get; } = new ObservableCollection<RateRatioViewModel>();

        /// <summary>The view of the boundary pairs' view models that the grid shows.</summary>
        public CollectionViewSource BoundaryConditionsCollection { get; }

        /// <summary>True when every boundary pair validates.</summary>
        public bool AreBoundaryConditionsValid => BoundaryConditionViewModels.All(viewModel => viewModel.IsValid);

        /// <summary>True when a well of the boundary conditions is an advanced well.</summary>
        public bool HasAdvancedWell => _operation.BoundaryConditions.Any(pair => (pair.BoundaryNode as WellHead)?.IsAdvancedType() == true
            || (pair.BoundaryNode as Perforation)?.WellString?.Borehole?.WellHead?.IsAdvancedType() == true);

        /// <summary>True when only surface boundary conditions apply.</summary>
        public bool IsSurfaceOnly { get; set; }

        /// <summary>Where the wells' boundary conditions are set.</summary>
        public WellBCLocations WellBCLocation { get; set; }

        /// <summary>Loads the boundary conditions from the model inside a transaction and shows them again.</summary>
        public void PopulateFromModelAction(Action loadFromModel)
        {
            _operation.InsideTransaction(transaction => loadFromModel());
            Populate();
        }

        /// <summary>Writes the boundary conditions of the operation (by default this view model's) back to the model.</summary>
        public virtual void UpdateBackToModelAction(Operation operation = null)
        {
            var target = operation ?? _operation;
            target.InsideTransaction(transaction => target.UpdateModelFromBoundaryConditions());
        }

        /// <summary>Builds the view model of one boundary pair.</summary>
        protected virtual RateRatioViewModel CreateViewModel(BoundaryPair pair)
        {
            return _createViewModel(BoundaryConditionEquipmentEnumType.BoundaryConditionEquipmentPerforation, pair,
                ServiceDirectory.GetService<IPropertyViewModelFactory>(), _operation.Model, ServiceDirectory.GetService<IDomainObjectHost>());
        }

        private void Populate()
        {
            UnregisterContentCollection(BoundaryConditionViewModels);
            BoundaryConditionViewModels.Clear();
            foreach (var pair in _operation.BoundaryConditions)
                BoundaryConditionViewModels.Add(RegisterContent(CreateViewModel(pair)));
        }
    }
}
