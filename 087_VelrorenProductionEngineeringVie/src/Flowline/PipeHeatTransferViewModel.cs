/*
 * Presents a pipe's heat transfer settings to the UI by wrapping a PipeHeatTransfer and showing
 * its coating layers as an editable grid collection. The constructor gets a coating accessor from
 * the service directory, fills the grid from the model's existing coatings and subscribes to model
 * changes. After that, grid rows removed from the collection delete their coatings in their own
 * transactions, and grid items passed to the InitializeCoatingProperty callback receive a newly
 * created coating. A thickness edit on any tracked coating flips HasChanged so views can call
 * GetTotalThickness again. Model change events are passed on as property-change notifications, and
 * GetPropertyError validates user-supplied U coefficients only when the matching surrounding type
 * is UserSupplied.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// Pipe heat transfer View Model.
    /// </summary>
    public class PipeHeatTransferViewModel : DomainObjectPropertyBagViewModel<PipeHeatTransfer>
    {
        /// <summary>
        /// Set once in the constructor from the domain object host. It is used both to create
        /// coatings for new grid rows and to delete coatings whose rows leave the grid.
        /// </summary>
        private CoatingHeatTransferAccessor coatingHeatTransferAccessor;

        /// <summary>
        /// Initializes static members of the <see cref="PipeHeatTransferViewModel"/> class.
        /// </summary>
        static PipeHeatTransferViewModel()
        {
            // Surrounding choices for the air side. They differ from the water list only in
            // offering BareInAir where that list offers BareInWater; OnSeafloor, Buried and
            // UserSupplied appear in both.
            AirUTypeOptions = new ObservableCollection<PipeSurrounding>
            {
                PipeSurrounding.BareInAir, 
                PipeSurrounding.OnSeafloor, 
                PipeSurrounding.Buried, 
                PipeSurrounding.UserSupplied
            };
            // Built once in the static constructor, so every instance binds to the same two
            // collection objects.
            WaterUTypeOptions = new ObservableCollection<PipeSurrounding>
            {
                PipeSurrounding.BareInWater, 
                PipeSurrounding.OnSeafloor, 
                PipeSurrounding.Buried, 
                PipeSurrounding.UserSupplied
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PipeHeatTransferViewModel"/> class.
        /// </summary>
        /// <param name="model">pipeHeatTransfer's model.</param>
        public PipeHeatTransferViewModel(PipeHeatTransfer model)
        : base(model)
        {
            // The accessor must be resolved before the grid is built, because
            // InitializeCoatingProperty, handed to the grid below, uses it to create coatings.
            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
            coatingHeatTransferAccessor = CoatingHeatTransferAccessor.GetFacadeAccessor(host);

            // InitializeCoatingProperty is given to the grid collection as a callback; it creates
            // a coating inside a transaction and attaches it to the row item it receives.
            CoatingProperties = RegisterContent(new GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>>(CurrentDispatcher, this.InitializeCoatingProperty, null));
            // Rows for the model's existing coatings are added before the CollectionChanged
            // handler is hooked, so loading them raises no per-item notifications.
            this.InitializeCoatingProperties();

            // Passes model property changes on as view-model notifications; this handler is
            // removed again in Dispose.
            this.DataSource.Changed += this.DataSource_Changed;
        }

        /// <summary>
        /// Gets AirUTypeOptions
        /// </summary>
        public static ObservableCollection<PipeSurrounding> AirUTypeOptions
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets WaterUTypeOptions
        /// </summary>
        public static ObservableCollection<PipeSurrounding> WaterUTypeOptions
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the inside film coefficient option.
        /// </summary>
        public IFCOption SelectedIFCOption
        {
            get
            {
                // With no model this reads as Dependent; only a model whose IncludeInsideFilmCoeff
                // is false maps to Independent.
                if (this.DataSource != null && !this.DataSource.IncludeInsideFilmCoeff)
                {
                    return IFCOption.Independent;
                }

                return IFCOption.Dependent;
            }

            set
            {
                if (this.DataSource != null)
                {
                    // Dependent is stored as IncludeInsideFilmCoeff true and any other option as
                    // false. With no model the setter writes nothing and raises no notification.
                    this.SetValue(GetPropertyName(() => DataSource.IncludeInsideFilmCoeff), value == IFCOption.Dependent);
                    this.OnPropertyChanged(() => this.SelectedIFCOption);
                }
            }
        }

        /// <summary>
        /// Gets or sets CoatingProperties
        /// </summary>
        public GridItemCollection<DomainObjectGridItem<CoatingHeatTransfer>> CoatingProperties { get; private set; }

        /// <summary>
        /// Gets or sets the pipe burial depth.
        /// </summary>
        public double PipeBurialDepth
        {
            get
            {
                if (this.DataSource != null)
                {
                    return this.DataSource.PipeBurialDepth;
                }

                // NaN signals that no model is attached.
                return double.NaN;
            }

            set
            {
                if (this.DataSource != null)
                {
                    // A value almost equal to the current depth is skipped, so re-entering the
                    // same depth writes nothing and raises no notification; the tolerance comes
                    // from DataHelper.AlmostEqual.
                    if (!DataHelper.AlmostEqual(value, this.PipeBurialDepth))
                    {
                        this.SetValue(GetPropertyName(() => DataSource.PipeBurialDepth), value);
                        this.OnPropertyChanged(() => this.PipeBurialDepth);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the pipe conductivity.
        /// </summary>
        [UnitMeasurement("Thermal_Conductivity")]
        public double PipeConductivity
        {
            get
            {
                if (this.DataSource != null)
                {
                    return this.DataSource.PipeConductivity;
                }

                return double.NaN;
            }

            set
            {
                if (this.DataSource != null)
                {
                    // Same guard as PipeBurialDepth: with no model, or with a value almost equal
                    // to the current one, nothing is written.
                    if (!DataHelper.AlmostEqual(value, this.PipeConductivity))
                    {
                        this.SetValue(GetPropertyName(() => DataSource.PipeConductivity), value);
                        this.OnPropertyChanged(() => this.PipeConductivity);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether HasChanged
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return this.hasChanged;
            }

            set
            {
                // Setting always raises a notification, even when the value is unchanged.
                // coatingProperty_Changed flips this flag to signal thickness edits, so listeners
                // should react to the notification, not the value.
                this.hasChanged = value;
                this.OnPropertyChanged(() => this.HasChanged);
            }
        }

        /// <summary>
        /// Gets GetTotalThickness
        /// </summary>
        /// <returns>Return value.</returns>
        public double GetTotalThickness()
        {
            // An empty grid gives 0.
            if (this.CoatingProperties.Count <= 0)
            {
                return 0;
            }

            double totalCoatingThick = 0;
            foreach (DomainObjectGridItem<CoatingHeatTransfer> item in this.CoatingProperties)
            {
                // Rows without a coating or with a NaN thickness are left out of the sum; for
                // example, thicknesses 0.01, NaN and 0.02 give 0.03.
                if (!DataHelper.IsNullObject(item.Data) && !double.IsNaN(item.Data.Thickness))
                {
                    totalCoatingThick += item.Data.Thickness;
                }
            }

            return totalCoatingThick;
        }

        /// <summary>
        /// Value toggled whenever a coating thickness changes.
        /// </summary>
        private bool hasChanged;

        /// <summary>
        /// Dispose the object
        /// </summary>
        /// <param name="disposing">Whether it is disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup only: the model and grid handlers are detached and the coating
            // subscriptions removed, and then the grid is disposed rather than just cleared.
            if (disposing)
            {
                // Unregister event handler.
                this.DataSource.Changed -= this.DataSource_Changed;
                // The collection handler is detached before the grid is torn down, so teardown
                // cannot reach the handler that deletes coatings from the model.
                this.CoatingProperties.CollectionChanged -= this.CoatingProperty_CollectionChanged;
                this.ClearCoatingProperties(true);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Get specific property error.
        /// </summary>
        /// <param name="propertyName">property name.</param>
        /// <returns>error.</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // Only the three actual U coefficient names get custom handling here; every other
            // property name goes to the base validation.
            if (propertyName.Equals("UCoeffActual")
                || propertyName.Equals("UCoeffAirActual")
                || propertyName.Equals("UCoeffWaterActual"))
            {
                PipeHeatTransfer model = this.DataSource;
                // No error is reported when there is no model or no validation service to ask.
                if (model == null || this.validationService == null)
                {
                    return string.Empty;
                }

                string propertyWithOperationName = string.Empty;
                double valueToValidate = double.NaN;
                switch (propertyName)
                {
                    case "UCoeffActual":
                        // The whole-pipe coefficient is checked only for the UserSupplied
                        // surrounding. A NaN user value is reported as missing before the
                        // validation service is asked, and other surroundings never report an
                        // error.
                        if (model.UType == PipeSurrounding.UserSupplied)
                        {
                            valueToValidate = model.UCoeffUser;
                            if (double.IsNaN(valueToValidate))
                            {
                                return CoreResourceStrings.Validation_MustBeSpecified;
                            }
                      
                            propertyWithOperationName = GetPropertyName(() => model.UCoeffUser);
                        }
                        else
                        {
                            return string.Empty;
                        }

                        break;
                    case "UCoeffAirActual":
                        // Air-side version of the case above, keyed on UTypeAir and UCoeffUserAir.
                        if (model.UTypeAir == PipeSurrounding.UserSupplied)
                        {
                            valueToValidate = model.UCoeffUserAir;
                            if (double.IsNaN(valueToValidate))
                            {
                                return CoreResourceStrings.Validation_MustBeSpecified;
                            }
                    
                            propertyWithOperationName = GetPropertyName(() => model.UCoeffUserAir);
                        }
                        else
                        {
                            return string.Empty;
                        }

                        break;
                    case "UCoeffWaterActual":
                        // Water-side version, keyed on UTypeWater and UCoeffUserWater.
                        if (model.UTypeWater == PipeSurrounding.UserSupplied)
                        {
                            valueToValidate = model.UCoeffUserWater;
                            if (double.IsNaN(valueToValidate))
                            {
                                return CoreResourceStrings.Validation_MustBeSpecified;
                            }

                            propertyWithOperationName = GetPropertyName(() => model.UCoeffUserWater);
                        }
                        else
                        {
                            return string.Empty;
                        }

                        break;
                }

                // The user-entered property and its value are what get validated, but any message
                // is returned for the actual-coefficient name the view asked about.
                ValidationIssue issue = this.validationService.ValidateProperty(model, propertyWithOperationName, string.Empty, null, true, valueToValidate);
                if (issue != null)
                {
                    // The issue's message is formatted before it is returned.
                    ValidationIssueMessageHelper.FormatValidationMessage(issue);
                    return issue.Message;
                }

                return string.Empty;
            }
            
            return base.GetPropertyError(propertyName);
        }

        /// <summary>
        /// Initialize coating properties.
        /// </summary>
        private void InitializeCoatingProperties()
        {
            // Unregister event handler.
            this.CoatingProperties.CollectionChanged -= this.CoatingProperty_CollectionChanged;

            // Clear existing data.
            this.ClearCoatingProperties();

            // Each existing model coating is subscribed for thickness changes and wrapped in a
            // row. The subscription is undone in ClearCoatingProperties or when the row is removed
            // from the grid.
            foreach (CoatingHeatTransfer model in this.DataSource.CoatingProperties)
            {
                model.Changed += this.coatingProperty_Changed;
                this.CoatingProperties.Add(new DomainObjectGridItem<CoatingHeatTransfer>(model));
            }

            this.CoatingProperties.CollectionChanged += this.CoatingProperty_CollectionChanged;
            // Raised so that bindings read the collection again after a rebuild.
            this.OnPropertyChanged(()=>this.CoatingProperties);
        }

        /// <summary>
        /// Clear CoatingProperties
        /// </summary>
        /// <param name="isDisposing">Whether it is disposing.</param>
        private void ClearCoatingProperties(bool isDisposing = false)
        {
            // Every row's coating is unsubscribed first, whether the grid is then cleared or
            // disposed.
            foreach (DomainObjectGridItem<CoatingHeatTransfer> item in this.CoatingProperties)
            {
                item.Data.Changed -= this.coatingProperty_Changed;
            }

            // During disposal the grid is disposed; otherwise it is only emptied, so
            // InitializeCoatingProperties can fill it again.
            if (isDisposing)
            {
                this.CoatingProperties.Dispose();
            }
            else
            {
                this.CoatingProperties.Clear();
            }
        }

        /// <summary>
        /// Event on coating properties changed.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">event data.</param>
        private void coatingProperty_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only Thickness matters. Each occurrence flips HasChanged, so two thickness edits
            // return the flag to its first value but still raise two notifications.
            foreach (string propertyName in e.PropertyNames)
            {
                if (propertyName == "Thickness")
                {
                    this.HasChanged = !HasChanged;
                }
            }
        }

        /// <summary>
        /// Initialize a coating present.
        /// </summary>
        /// <param name="item">property item.</param>
        private void InitializeCoatingProperty(DomainObjectGridItem<CoatingHeatTransfer> item)
        {
            // Creating, locking and linking the coating all happen inside one transaction, which
            // is committed at the end.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                CoatingHeatTransfer coatingProperty = this.coatingHeatTransferAccessor.Create(this.DataSource.DataSource);
                // The pipe and its coating list are locked before the new coating is linked to
                // this pipe.
                transaction.Lock(this.DataSource, this.DataSource.CoatingProperties);

                coatingProperty.PipeHeatTransfer = this.DataSource;
                item.Data = coatingProperty;
                // Subscribed in the same way as the preloaded coatings, so thickness edits on new
                // rows also flip HasChanged.
                item.Data.Changed += this.coatingProperty_Changed;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Event on CoatingProperty collection changed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Collection changed arguments.</param>
        private void CoatingProperty_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals change the model. Each removed row's coating is unsubscribed and
            // deleted in its own transaction, while other actions only raise the notification
            // below.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (DomainObjectGridItem<CoatingHeatTransfer> item in e.OldItems)
                {
                    CoatingHeatTransfer coatingProperty = item.Data;
                    // Rows that never received a coating are skipped.
                    if (coatingProperty != null)
                    {
                        item.Data.Changed -= this.coatingProperty_Changed;
                        using (INuTransaction transaction = NuDataManager.NewTransaction())
                        {
                            transaction.Lock(this.DataSource, coatingProperty);
                            this.coatingHeatTransferAccessor.Delete(coatingProperty);
                            transaction.Commit();
                        }
                    }
                }
            }

            // Raised for every collection change, removals included, so bindings read
            // CoatingProperties again.
            this.OnPropertyChanged(()=>this.CoatingProperties);
        }

        /// <summary>
        /// Event on data source changed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Domain data changed argument.</param>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Maps model property names to the view-model notifications that depend on them; names
            // not listed are ignored.
            foreach (string propertyName in e.PropertyNames)
            {
                switch (propertyName)
                {
                    case "UCoeffActual":
                        this.OnPropertyChanged("UCoeffActual");
                        break;
                    // A new air surrounding type can change the error GetPropertyError returns for
                    // UCoeffAirActual, so the type, the user value and the actual coefficient are
                    // all raised again.
                    case "UTypeAir":
                        this.OnPropertyChanged("UTypeAir");
                        this.OnPropertyChanged("UCoeffUserAir");
                        this.OnPropertyChanged("UCoeffAirActual");
                        break;
                    case "UCoeffUAirActual":
                    case "UCoeffUserAir":
                        this.OnPropertyChanged("UCoeffAirActual");
                        this.OnPropertyChanged("UCoeffUserAir");
                        break;
                    // The same cascade applies on the water side when UTypeWater changes.
                    case "UTypeWater":
                        this.OnPropertyChanged("UTypeWater");
                        this.OnPropertyChanged("UCoeffUserWater");
                        this.OnPropertyChanged("UCoeffWaterActual");
                        break;
                    // A change to either water coefficient raises notifications for both, so the
                    // user and actual values stay in step in the view.
                    case "UCoeffUserWater":
                    case "UCoeffWaterActual":
                        this.OnPropertyChanged("UCoeffUserWater");
                        this.OnPropertyChanged("UCoeffWaterActual");
                        break;
                    case "SurroundingFluidVelocity":
                        this.OnPropertyChanged("SurroundingFluidVelocity");
                        break;  
                }
            }
        }
    }
}
