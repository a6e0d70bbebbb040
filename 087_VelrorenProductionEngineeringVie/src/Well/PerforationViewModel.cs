using System.Collections.Specialized;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Editor of one perforation of a borehole: its location, its fluid source, its test points and
    /// the view model of its active IPR model, rebuilt whenever the completion model changes.
    /// </summary>
    public class PerforationViewModel : DomainObjectPropertyBagViewModel<Perforation>, IFluidLinkViewModel
    {
        private const int PerforationTab = 0;
        private const int IPRModelTab = 1;
        private const int FluidTab = 2;

        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;
        private IIPRModelViewModel _iprModelViewModel;
        private bool _engineIsCalculating;
        private bool _isActiveView;
        private int _selectedTabIndex;

        public PerforationViewModel(Perforation perforation, Velroren.Production.Engineering.Model.StandardDomain.Model model)
            : base(perforation)
        {
            this._model = model;

            // LocationViewModel stays null when the perforation has no DownholeLocation.
            var downholeLocation = perforation.Location as DownholeLocation;
            if (downholeLocation != null)
            {
                this.LocationViewModel = this.RegisterContent(new DownholeEquipmentLocationViewModel(downholeLocation, perforation));
            }

            this.FluidSourceViewModel = this.RegisterContent(new FluidLinkFluidSourceViewModel(perforation, this, model));

            this.TestPoints = this.RegisterContent(new GridItemCollection<ViewModelGridItem<CompletionTestPoint>>(ViewModel.CurrentDispatcher));
            foreach (var testPoint in perforation.TestData)
            {
                this.TestPoints.Add(new ViewModelGridItem<CompletionTestPoint>(new DomainObjectPropertyBagViewModel<CompletionTestPoint>(testPoint)));
            }

            this.UpdateIPRModelViewModel();

            this.RegisterSubscription(new CollectionChangedSubscription(perforation.TestData, this.TestData_CollectionChanged));
            this.RegisterSubscription(new DomainObjectChangedSubscription(perforation, this.DataSource_Changed));
        }

        public override ImageSource Image
        {
            get
            {
                return ImageKey.Completion.ToImageSource();
            }
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

        public FluidLinkFluidSourceViewModel FluidSourceViewModel { get; private set; }

        /// <summary>One row for each test point of the perforation, in the order of its test data.</summary>
        public GridItemCollection<ViewModelGridItem<CompletionTestPoint>> TestPoints { get; private set; }

        /// <summary>
        /// The view model of the active completion model, or null for a model type that has no
        /// editor of its own here (PI, Darcy, hydraulic fracture).
        /// </summary>
        public IIPRModelViewModel IPRModelViewModel
        {
            get { return this._iprModelViewModel; }
        }

        public IPRModelType IPRModelType
        {
            get { return this.DataSource.GetIPRModelType(); }
        }

        public FluidLinkType Type
        {
            get { return FluidLinkType.Perforation; }
        }

        public FluidEntryType FluidEntry
        {
            get { return this.DataSource.FluidEntryType; }
        }

        public Zone AssociatedZone
        {
            get { return this.DataSource.GetAssociatedZone(); }
        }

        /// <summary>The zone's pressure where the perforation takes its fluid from a zone, else the reservoir pressure.</summary>
        public double Pressure
        {
            get { return this.DataSource.Pressure; }
        }

        public double CompletionDeviationCalculated
        {
            get { return this.DataSource.GetDeviationAngleAtLocation(); }
        }

        public double CasingIdCalculated
        {
            get { return this.DataSource.GetAssociatedCasingID(); }
        }

        public FluidMode FluidMode
        {
            get { return this._model.FluidType; }
        }

        public bool EngineIsCalculating
        {
            get { return this._engineIsCalculating; }
            set
            {
                if (this._engineIsCalculating != value)
                {
                    this._engineIsCalculating = value;
                    this.OnPropertyChanged(nameof(this.EngineIsCalculating));
                }
            }
        }

        /// <summary>Whether this perforation is the one shown in the completions editor.</summary>
        public bool IsActiveView
        {
            get { return this._isActiveView; }
        }

        /// <summary>The tab shown: 0 the perforation, 1 its IPR model, 2 its fluid and test data.</summary>
        public int SelectedTabIndex
        {
            get { return this._selectedTabIndex; }
            set
            {
                if (this._selectedTabIndex != value)
                {
                    this._selectedTabIndex = value;
                    this.OnPropertyChanged(nameof(this.SelectedTabIndex));
                }
            }
        }

        public void SetActiveView(bool isActive)
        {
            if (this._isActiveView != isActive)
            {
                this._isActiveView = isActive;
                this.OnPropertyChanged(nameof(this.IsActiveView));
            }
        }

        /// <summary>
        /// Shows the tab that holds the property: a property of the perforation is on its own tab,
        /// one of the IPR model on the model's tab, and any other on the fluid tab.
        /// </summary>
        public void SetActiveTabFromProperty(string property)
        {
            if (string.IsNullOrEmpty(property))
            {
                return;
            }

            if (typeof(Perforation).GetProperty(property) != null)
            {
                this.SelectedTabIndex = PerforationTab;
            }
            else if (this._iprModelViewModel != null && this._iprModelViewModel.Model.GetType().GetProperty(property) != null)
            {
                this.SelectedTabIndex = IPRModelTab;
            }
            else
            {
                this.SelectedTabIndex = FluidTab;
            }
        }

        /// <summary>
        /// Builds the view model that matches the perforation's active completion model; the one
        /// it replaces is disposed.
        /// </summary>
        private void UpdateIPRModelViewModel()
        {
            if (this._iprModelViewModel is ViewModel old)
            {
                this.UnregisterContent(old);
            }

            this._iprModelViewModel = this.CreateIPRModelViewModel(this.DataSource.CompModel);
            if (this._iprModelViewModel is ViewModel created)
            {
                this.RegisterContent(created);
            }

            this.OnPropertyChanged(nameof(this.IPRModelViewModel));
            this.OnPropertyChanged(nameof(this.IPRModelType));
        }

        private IIPRModelViewModel CreateIPRModelViewModel(CompletionModel completionModel)
        {
            switch (completionModel)
            {
                case VogelModel vogel:
                    return new IPRModelVogelViewModel(vogel, this);
                case FetkovitchEquationModel fetkovitch:
                    return new IPRModelFetkovitchViewModel(fetkovitch, this);
                case JonesCompletionModel jones:
                    return new IPRModelJonesViewModel(jones, this);
                case BackPressureCompletionModel backPressure:
                    return new IPRModelBackPressureViewModel(backPressure, this);
                case ForchheimerCompletionModel forchheimer:
                    return new IPRModelForchheimerViewModel(forchheimer, this);
                case MultiPointIPRModel multiPoint:
                    return new IPRModelMultiPointViewModel(multiPoint, this);
                case TrilinearTransientModel trilinear:
                    return new IPRModelTrilinearViewModel(trilinear, this);
                case DistributedCompletionModel distributed:
                    switch (this.IPRModelType)
                    {
                        case IPRModelType.DistributedPIHorizontal:
                            return new IPRModelDistributedPIHorizontalViewModel(distributed, this);
                        case IPRModelType.BabuOdehPSS:
                            return new IPRModelBabuOdehPSSViewModel(distributed, this);
                        case IPRModelType.JoshiSS:
                            return new IPRModelJoshiSSViewModel(distributed, this);
                        default:
                            return new IPRModelDistributedPIVerticalViewModel(distributed, this);
                    }

                default:
                    return null;
            }
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (string item in e.PropertyNames)
            {
                this.OnPropertyChanged(item);
            }

            if (e.PropertyNames.Contains(nameof(FluidLink.CompModel)))
            {
                this.UpdateIPRModelViewModel();
            }
        }

        private void TestData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var testPoint in e.OldItems.OfType<CompletionTestPoint>())
                {
                    foreach (var row in this.TestPoints.Where(x => x.Data.DurableId == testPoint.DurableId).ToList())
                    {
                        this.TestPoints.Remove(row);
                    }
                }
            }

            if (e.NewItems != null)
            {
                foreach (var testPoint in e.NewItems.OfType<CompletionTestPoint>())
                {
                    this.TestPoints.Add(new ViewModelGridItem<CompletionTestPoint>(new DomainObjectPropertyBagViewModel<CompletionTestPoint>(testPoint)));
                }
            }
        }
    }
}
