using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    /// <summary>
    /// Represents the a Row model for a generic type, without the need of encapsulation of the type of object.
    /// </summary>
    public class MAOPRowViewModel<T> : DomainObjectPropertyBagViewModel<T> where T :NamedItem
    {
        /// <summary>
        /// This is the current model.
        /// </summary>
        protected readonly Model.StandardDomain.Model _model;

        /// <summary>
        /// The list order sets the order of the choices shown to the user, with Specify first.
        /// </summary>
        private readonly List<CalculateSpecifyTypes> _calculateAndSpecify = new List<CalculateSpecifyTypes>(
            new[] { Model.StandardDomain.CalculateSpecifyTypes.Specify, Model.StandardDomain.CalculateSpecifyTypes.Calculate });

        /// <summary>
        /// These must match the property names exactly; they decide which validation issues the row
        /// shows.
        /// </summary>
        private readonly IEnumerable<string> _viewProperties = new HashSet<string>() { "MAOPValue", "MinimumPipeYieldStrength", "LongitudinalJointFactor", "ConstructionDesignTypeFactor" };

        /// <summary>
        /// The class constructor.
        /// </summary>
        public MAOPRowViewModel(T item, Model.StandardDomain.Model model) : base(item)
        {
            _model = model;
            // For the default row (null item) the model itself supplies the MAOP data. Otherwise
            // the item is used only if it implements IMAOPModelSupport, and MAOPModel stays null
            // when it does not.
            MAOPModel = item == null ? model : item as IMAOPModelSupport;
            // A null item is the only thing that marks a row as the default row.
            IsDefault = item == null;
 
            // validationService comes from the base class and is looked up here only when it has
            // not already been provided.
            if (validationService == null)
            {
                validationService = ServiceDirectory.GetService<IValidationService>();
            }

            // Rows whose item has no MAOP support get no validation and no subscriptions;
            // ActiveMAOPModel and OriginalMAOPModel are then null for them.
            if (MAOPModel == null)
            {
                return;
            }
            // Validation runs on construction only when the item overrides the default, so its
            // existing issues show as soon as the row appears.
            if (MAOPModel.OverrideMAOP)
            {
                ValidateModel();
            }

            // Listens to the row's own MAOP data so that changes made outside this row refresh the
            // grid.
            RegisterSubscription(new DomainObjectChangedSubscription(MAOPModel.OverrideMAOPModel,
                OverrideMAOPModel_Changed, false));
            // Non-default rows also listen to the model-wide MAOP data, because a row that uses
            // the default shows those values through ActiveMAOPModel.
            if(IsDefault || _model == null) return;
            RegisterSubscription(new DomainObjectChangedSubscription(_model.OverrideMAOPModel,
                OverrideMAOPModel_Changed, false));
        }

        /// <summary>
        /// Gets the MAOP model unhooked from its parent.
        /// </summary>
        public IMAOPModelSupport MAOPModel { get; }

        /// <summary>
        /// Specifies is this is the default row.
        /// </summary>
        public bool IsDefault { get; }

        /// <summary>
        /// Gets a name.
        /// </summary>
        public string Name { get { return this.DataSource == null ? CoreStrings.Default : this.DataSource.Name; } }

        /// <summary>
        /// Gets the type of the equipment
        /// </summary>
        public string EquipmentType
        {
            get
            {
                var dataType = this.DataSource == null ? EquipmentDataType.Pipeline : this.DataSource.GetEquipmentDataType();
                return new EnumResource(dataType, false).DisplayValue;
            }
        }

        /// <summary>
        /// Reads follow the model default while the row uses it. Writes always go to
        /// OriginalMAOPModel, so an edit never changes the model default from an equipment row.
        /// </summary>
        private MAOPModel ActiveMAOPModel => MAOPModel?.UseDefaultMAOPModel == true ? _model?.OverrideMAOPModel : OriginalMAOPModel; 

        private MAOPModel OriginalMAOPModel => MAOPModel?.OverrideMAOPModel;

        /// <summary>
        /// Gets the calculate and specify value
        /// </summary>
        public IList<CalculateSpecifyTypes> CalculateSpecifyTypes
        {
            get
            {
                return _calculateAndSpecify;
            }
        }

        /// <summary>
        /// Gets or sets the MAOPModelIsOverridden flag.
        /// </summary>
        public bool MAOPModelIsOverridden
        {
            get
            {
                if (IsDefault)
                {
                    return false;
                }

                return !MAOPModel.UseDefaultMAOPModel;
            }

            set
            {
                if (IsDefault)
                {
                    return;
                }

                if (MAOPModel.OverrideMAOP != value)
                {
                    // The flag is changed inside a transaction. Afterwards every dependent
                    // property is raised, because the source of all displayed values may have
                    // switched between the row's own data and the model default.
                    MAOPModel.InsideTransaction(t =>
                    {
                        MAOPModel.OverrideMAOP = value;
                    });
                    OnPropertyChanged("MAOPModelIsOverridden");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("IsSpecified");
                    OnPropertyChanged("CalculateSpecifyType");
                    OnPropertyChanged("IsCalculated");
                    OnPropertyChanged("MAOPValue");
                    OnPropertyChanged("MinimumPipeYieldStrength");
                    OnPropertyChanged("ConstructionDesignTypeFactor");
                    OnPropertyChanged("LongitudinalJointFactor");
                }
            }
        }

        /// <summary>
        /// Gets the IsSpecified flag.
        /// </summary>
        public bool IsSpecified
        {
            get
            {
                return !this.CalculateRatio;
            }
        }

        /// <summary>
        /// Gets the IsCalculated flag.
        /// </summary>
        public bool IsCalculated
        {
            get
            {
                return this.CalculateRatio;
            }
        }

        /// <summary>
        /// Gets or sets the minimum pipe yield strength.
        /// </summary>
        public double MinimumPipeYieldStrength
        {
            get
            {
                return ActiveMAOPModel.MinimumPipeYieldStrength; 
            }
            set
            {
                SetChildValue(OriginalMAOPModel, () => { OriginalMAOPModel.MinimumPipeYieldStrength = value; });
                OnPropertyChanged("MinimumPipeYieldStrength");
            }
        }

        /// <summary>
        /// Gets or sets the construction design type factor.
        /// </summary>
        public double ConstructionDesignTypeFactor
        {
            get
            {
                return ActiveMAOPModel.ConstructionDesignTypeFactor;
            }
            set
            {
                SetChildValue(OriginalMAOPModel, ()  => { OriginalMAOPModel.ConstructionDesignTypeFactor = value; } );
                OnPropertyChanged("ConstructionDesignTypeFactor");
            }
        }

        /// <summary>
        /// Gets or sets the longitudinal joint factor.
        /// </summary>
        public double LongitudinalJointFactor
        {
            get
            {
                return ActiveMAOPModel.LongitudinalJointFactor;
            }
            set
            {
                SetChildValue(OriginalMAOPModel, () => { OriginalMAOPModel.LongitudinalJointFactor = value; });
                OnPropertyChanged("LongitudinalJointFactor");
            }
        }

        /// <summary>
        /// Gets the calculate ratio value.
        /// </summary>
        public bool CalculateRatio
        {
            get
            {
                return ActiveMAOPModel.CalculateRatio;
            }
        }

        /// <summary>
        /// Gets or sets whether the value is calculated or specified.
        /// </summary>
        public CalculateSpecifyTypes CalculateSpecifyType
        {
            get
            {
                return CalculateRatio ? Model.StandardDomain.CalculateSpecifyTypes.Calculate : Model.StandardDomain.CalculateSpecifyTypes.Specify;
            }
            set
            {
                // Only Calculate maps to true; any other value, including Specify, stores false.
                SetChildValue(OriginalMAOPModel, ()  => {  OriginalMAOPModel.CalculateRatio = Model.StandardDomain.CalculateSpecifyTypes.Calculate.Equals(value);});
                OnPropertyChanged("CalculateSpecifyType");
                OnPropertyChanged("CalculateRatio");
                OnPropertyChanged("MAOPValue");
                OnPropertyChanged("IsCalculated");
                OnPropertyChanged("IsSpecified");
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the MAOPValue value.
        /// </summary>
        public double MAOPValue
        {
            get
            {
                // NaN stands for "no specified value" while the value is calculated, so the grid
                // shows no number for it.
                return CalculateRatio ? double.NaN : ActiveMAOPModel.MAOPValue;
            }

            set
            {
                SetChildValue(OriginalMAOPModel, () => { OriginalMAOPModel.MAOPValue = value; });
                OnPropertyChanged("MAOPValue");
            }
        }

        /// <summary>
        /// Gets whether or not the MAOP values are enabled for edit.
        /// If the model is being edited (IsDefault == true), or the item's MAOP model is overridden.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // The default row is always editable. Other rows are editable only while they
                // override the default.
                return IsDefault || MAOPModelIsOverridden;
            }
        }

        /// <summary>
        /// Determines whether to use the default MAOP model.
        /// </summary>
        /// <value>
        ///   <c>true</c> if to use default MAOP model; otherwise, <c>false</c>.
        /// </value>
        public bool UseDefaultMAOPModel
        {
            get
            {
                // The default row is the default, so it always reports true.
                if (IsDefault)
                {
                    return true;
                }

                // Without a model or MAOP data there is nothing to override, so the row falls back
                // to reporting the default.
                if (_model == null || MAOPModel == null)
                {
                    return true;
                }

                return MAOPModel.UseDefaultMAOPModel;
            }
        }

        /// <summary>
        /// Gets the view model properties.
        /// </summary>
        protected override IEnumerable<string> ViewModelProperties
        {
            get
            {
                return _viewProperties;
            }
        }

        /// <summary>
        /// Both subscriptions share this handler. It cannot tell which source changed, so it raises
        /// the matching properties either way.
        /// </summary>
        void OverrideMAOPModel_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("CalculateRatio"))
            {
                OnPropertyChanged("IsSpecified");
                OnPropertyChanged("IsCalculated");
                OnPropertyChanged("CalculateSpecifyType");
            }

            if (e.PropertyNames.Contains("MAOPValue"))
            {
                OnPropertyChanged("MAOPValue");
            }

            if (e.PropertyNames.Contains("MinimumPipeYieldStrength"))
            {
                OnPropertyChanged("MinimumPipeYieldStrength");
            }

            if (e.PropertyNames.Contains("ConstructionDesignTypeFactor"))
            {
                OnPropertyChanged("ConstructionDesignTypeFactor");
            }

            if (e.PropertyNames.Contains("LongitudinalJointFactor"))
            {
                OnPropertyChanged("LongitudinalJointFactor");
            }
        }

        /// <summary>
        /// Specifies the validation model
        /// </summary>
        protected IValidation ValidationModel
        {
            get
            {
                return OriginalMAOPModel;
            }
        }

        /// <summary>
        /// Specifies if there are validation system errors
        /// </summary>
        protected override bool SupportsValidationSystemErrors
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the validation issues (reflected in SystemError).
        /// </summary>
        protected override IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e)
        {
            // Only issues owned by this row's own MAOP data and naming one of the four view
            // properties reach the row. Issues on the model default do not appear on equipment
            // rows.
            var issues = e.Issues.Where(x => (object)x.PropertyOwner == ValidationModel && this.ViewModelProperties.Contains(x.Property)).ToList();
            return issues;
        }

        /// <summary>
        /// Gets the error of a property.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            // A property with no recorded error yields an empty string, which the grid treats as
            // no error.
            if (!this.propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }

            return this.propertyErrors[propertyName];

        }

        /// <summary>
        /// Valides the inner model, based either on the MAOPModel or the IMAOPModelSupport object.
        /// </summary>
        public void ValidateModel()
        {
            // The default row queues the whole model. Other rows queue their item, which must
            // implement IValidation or the cast throws.
            if (IsDefault)
            {
                validationService.QueueInToBeValidatedItem(this._model);
            }
            else
            {
                validationService.QueueInToBeValidatedItem((IValidation)this.DataSource);
            }
        }

        /// <summary>
        /// Sets the use default MAOP model.
        /// </summary>
        public void SetUseDefaultMAOPModel(INuTransaction t, bool useDefault)
        {
            // The default row and rows lacking a model or MAOP data are left unchanged, and the
            // caller's transaction is not touched.
            if (IsDefault || MAOPModel == null || _model == null)
            {
                return;
            }

            // The object is locked in the caller's transaction before it is written.
            t.Lock(MAOPModel);

            MAOPModel.OverrideMAOP = !useDefault;
        }

        private void SetChildValue(object child, SetMethod set)
        {
            SetChildValue(child, string.Empty, new Action(set));
            // Validation is deferred to ApplicationIdle, so it runs only after the dispatcher has
            // finished handling the edit and the property change notifications.
            BeginInvoke(new Action(ValidateModel), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
    }

    public class MAOPViewModelFactory
    {
        /// <summary>
        /// Creates a new MAOPViewModel
        /// </summary>
        public MAOPRowViewModel<NamedItem> NewViewModel(NamedItem namedItem, Model.StandardDomain.Model model)
        {
            // The factory always uses NamedItem as the type argument, whatever the runtime type of
            // the item is.
            return new MAOPRowViewModel<NamedItem>(namedItem, model);
        }
    }
}
