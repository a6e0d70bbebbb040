/*
 * Lets the user pick an MFL fluid's liquid viscosity method, and keeps the emulsion table editor
 * and the watercut cut-off error in step with that choice. A change subscription on the fluid
 * watches LiquidViscosityCalc. When it becomes User, the subscription creates the emulsion table
 * and its editor if none exists. GetPropertyError computes the cut-off error on demand and records
 * whether it failed, and OnValidationCompleted uses that flag to make the view ask for the error
 * again.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class MFLFluidPropertyViewModel : Common.DomainObjectPropertyBagViewModel<MFLFluid>
    {
        /// <summary>
        /// Used only to create a new emulsion table for this fluid.
        /// </summary>
        private EmulsionCollectionAccessor emulsionCollectionAccessor;
        private Model.Infrastructure.Subscription.ISubscription dataSourceChangedSubscription;
        public EmulsionDataEditorViewModel EmulsionDataViewModel { get; private set; }
        /// <summary>
        /// Set on each watercut check, so a past failure still triggers a re-query after a later
        /// validation run that no longer reports this fluid.
        /// </summary>
        private bool hasWatercutError;

        /// <summary>
        /// The viscosity editor of an MFL fluid: offers every emulsion method, shows the emulsion
        /// table the fluid has, and makes one when the User method is chosen.
        /// </summary>
        public MFLFluidPropertyViewModel(MFLFluid fluid)
            : base(fluid)
        {
            emulsionCollectionAccessor = EmulsionCollectionAccessor.GetFacadeAccessor(Model.Infrastructure.Basics.ServiceDirectory.GetService<Model.Infrastructure.Hosting.IDomainObjectHost>());
            AvailableViscosityMethods = System.Enum.GetValues(typeof(EmulsionViscosityMethod)).Cast<EmulsionViscosityMethod>().ToList();
            if (!DataHelper.IsNullObject(DataSource.EmulsionData))
            {
                EmulsionDataViewModel = RegisterContent(new EmulsionDataEditorViewModel(DataSource, DataSource.EmulsionData));
            }

            // Kept so that DataSource_Changed can suspend it while reacting to a change.
            dataSourceChangedSubscription = RegisterSubscription(new Model.Infrastructure.Subscription.DomainObjectChangedSubscription(DataSource, DataSource_Changed));
        }

        public override string Title
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets or sets the selected viscosity method.
        /// </summary>
        public EmulsionViscosityMethod SelectedViscosityMethod
        {
            get { return DataSource.LiquidViscosityCalc; }
            set
            {
                // Only a real change opens a transaction, but the notifications below are raised
                // even when the same method is set again.
                if (DataSource.LiquidViscosityCalc != value)
                {
                    using (Model.Infrastructure.Transaction.INuTransaction trans = Model.Infrastructure.Data.NuDataManager.NewTransaction())
                    {
                        trans.Lock(DataSource);
                        DataSource.LiquidViscosityCalc = value;
                        trans.Commit();
                    }
                }
                OnPropertyChanged("SelectedViscosityMethod");
                OnPropertyChanged("ShowWatercutCutoff");
                OnPropertyChanged("ShowCalculateSpecify");
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show the watercut cut-off.
        /// </summary>
        public bool ShowWatercutCutoff
        {
            get
            {
                // Taylor and Select hide the cut-off; every other method, User included, shows it.
                return
                    SelectedViscosityMethod != EmulsionViscosityMethod.Taylor &&
                    SelectedViscosityMethod != EmulsionViscosityMethod.Select;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show the Calculate/Specify radio buttons.
        /// </summary>
        public bool ShowCalculateSpecify
        {
            get { return SelectedViscosityMethod != EmulsionViscosityMethod.User; }
        }
        public List<EmulsionViscosityMethod> AvailableViscosityMethods { get; }

        /// <summary>
        /// Does nothing unless the method is User and the fluid has no emulsion data, so an
        /// existing table and its editor are kept.
        /// </summary>
        private void CreateEmulsionViscosityMethod(EmulsionViscosityMethod method)
        {
            if (method == EmulsionViscosityMethod.User)
            {
                if (DataHelper.IsNullObject(DataSource.EmulsionData))
                {
                    // The editor is built only after SetValue assigns the new table, so it wraps
                    // that table rather than the missing one.
                    SetValue("EmulsionData", () =>
                    {
                        DataSource.EmulsionData = emulsionCollectionAccessor.Create(DataSource.DataSource);
                    });
                    EmulsionDataViewModel = RegisterContent(new EmulsionDataEditorViewModel(DataSource, DataSource.EmulsionData));
                    OnPropertyChanged("EmulsionDataViewModel");
                }
            }
        }

        protected override void OnValidationCompleted(object sender, ValidateArgs e)
        {
            // A null Issues list counts as no matching issue; the flag alone still schedules a
            // re-query, so an error that has been fixed can be cleared.
            if ((e.Issues != null && e.Issues.Any(issue => DataSource == issue.RootItem)) || hasWatercutError)
            {
                // Application-idle priority defers the notice until the dispatcher has no
                // higher-priority work pending.
                BeginInvoke(() =>
                    {
                        OnPropertyChanged("UserWatercutCutOff");
                    }, DispatcherPriority.ApplicationIdle);
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // For any other property, or another kind of validation service, the base lookup
            // answers and hasWatercutError is left as it was.
            if (propertyName == "UserWatercutCutOff" && validationService is ILegacyValidationCruft legacyValidator)
            {
                // A fresh issue dictionary on each call keeps the results of earlier checks out of
                // this one.
                var error = Model.StandardDomain.Validators.WatercutOffValidatorHelper.ValidateWatercutOff(DataSource, new ConcurrentDictionary<ValidationIssueKey, ValidationIssue>(), legacyValidator.Rules, "");
                hasWatercutError = error != null;
                if (error != null)
                {
                    ValidationIssueMessageHelper.FormatValidationMessage(error);
                    return error.Message;
                }
                else
                {
                    return string.Empty;
                }
            }

            return base.GetPropertyError(propertyName);
        }

        private void DataSource_Changed(object sender, Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            // Changes made by the handler itself, such as assigning EmulsionData, happen while the
            // subscription is suspended.
            using (dataSourceChangedSubscription.Suspend())
            {
                foreach (string name in e.PropertyNames)
                {
                    if (name == "LiquidViscosityCalc")
                    {
                        // Switching away from User leaves any existing emulsion table in place.
                        if (DataSource.LiquidViscosityCalc == EmulsionViscosityMethod.User)
                        {
                            CreateEmulsionViscosityMethod(EmulsionViscosityMethod.User);
                        }
                        OnPropertyChanged("SelectedViscosityMethod");
                        OnPropertyChanged("ShowWatercutCutoff");
                        OnPropertyChanged("ShowCalculateSpecify");
                    }
                }
            }
        }
    }
}
