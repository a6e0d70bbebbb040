/*
 * Wraps a GasLiftInjection for editing and turns validation-service results into property errors.
 * The static constructor builds the set of property names that can carry errors: the injection's
 * own properties, the valve's properties renamed to their Vpc-prefixed injection names, and this
 * view model's properties. When validation completes, issues owned by the injection, its valve or
 * its location are turned into property names and staged in _propertyErrorsCopy. At Background
 * priority, the staged errors replace _propertyErrors, and PropertyChanged is raised for every
 * known name. This makes bindings query GetPropertyError again. InjectionQuantity shows one of
 * three property view models, chosen by the injection's GasLiftType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Well
{
    public class GasLiftInjectionViewModel : DomainObjectPropertyBagViewModel<GasLiftInjection>
    {
        /// <summary>
        /// Static, so every instance's CommonProperties calls the delegate given to the most recent
        /// constructor.
        /// </summary>
        private static Func<GasliftInjectionCommonViewModel> _commonPropsFunc;
        private static readonly Dictionary<string, PropertyInfo> _valveProperties;
        /// <summary>
        /// Errors the UI reads through GetPropertyError, keyed by view-model property name.
        /// </summary>
        private readonly Dictionary<string, string> _propertyErrors;
        /// <summary>
        /// Staging area filled on validation completion and copied into _propertyErrors later on
        /// the dispatcher.
        /// </summary>
        private readonly Dictionary<string, string> _propertyErrorsCopy;

        private readonly Dictionary<GasLiftType, PropertyViewModel> _gasliftTypesViewModels;
        private static readonly List<string> _viewModelProperties;
        private readonly string _topMeasureDepth;

        static GasLiftInjectionViewModel()
        {
            // Only the keys are used later; they name every property for which a change
            // notification is raised.
            _valveProperties = new Dictionary<string, PropertyInfo>();

            foreach (PropertyInfo prop in typeof(GasLiftInjection).GetProperties())
            {
                _valveProperties[prop.Name] = prop;
            }

            // The valve loop runs second, so a valve property that maps to an existing injection
            // name overwrites that entry's PropertyInfo.
            foreach (PropertyInfo prop in typeof(VpcGasLiftValve).GetProperties())
            {
                _valveProperties[VpcValvePropertyMapping(prop.Name)] = prop;
            }

            // Includes inherited public properties, so base-class bindings are refreshed too.
            _viewModelProperties = typeof(GasLiftInjectionViewModel).GetProperties().Select(p => p.Name).ToList();
        }

        /// <summary>
        /// The injection quantity is shown through one property view model per gas lift type: the
        /// gas rate, the GLR or the GLR increase.
        /// </summary>
        public GasLiftInjectionViewModel(GasLiftInjection injection, Func<GasliftInjectionCommonViewModel> commonProperties)
            : base(injection)
        {
            _commonPropsFunc = commonProperties;
            _propertyErrors = new Dictionary<string, string>();
            _propertyErrorsCopy = new Dictionary<string, string>();
            // Holds the name "TopMeasuredDepth", which SetChildValue uses when MD is written.
            _topMeasureDepth = nameof(DownholeLocation.TopMeasuredDepth);

            var factory = ServiceDirectory.GetService<IPropertyViewModelFactory>();
            // All three use GetPropertyError as their error source, so they show the errors staged
            // from validation.
            _gasliftTypesViewModels = new Dictionary<GasLiftType, PropertyViewModel>
            {
                { GasLiftType.InjectionGasRate, RegisterContent(factory.Create(injection, GetPropertyError, true, nameof(GasLiftInjection.GasRate))) },
                { GasLiftType.GLR, RegisterContent(factory.Create(injection, GetPropertyError, true, nameof(GasLiftInjection.GLR))) },
                { GasLiftType.GLRIncrease, RegisterContent(factory.Create(injection, GetPropertyError, true, nameof(GasLiftInjection.GLRIncrease))) }
            };

            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
        }

        public PropertyViewModel InjectionQuantity
        {
            get
            {
                var gasliftType = DataSource.GasLiftType;
                // Looks up the view model for the current type; a GasLiftType other than the three
                // keys throws KeyNotFoundException.
                return _gasliftTypesViewModels[gasliftType];
            }
        }


        public GasliftInjectionCommonViewModel CommonProperties => _commonPropsFunc.Invoke();

        public double MD
        {
            get
            {
                DownholeLocation loc = DataSource.Location as DownholeLocation;
                // NaN when Location is null or is not a DownholeLocation.
                return loc != null ? loc.TopMeasuredDepth : double.NaN;
            }
            set
            {
                var loc = DataSource.Location as DownholeLocation;
                // A write is ignored when there is no DownholeLocation.
                if (loc != null)
                {
                    SetChildValue(loc, _topMeasureDepth, () => loc.TopMeasuredDepth = value);
                }
            }
        }

        public string ItemName
        {
            get => DataSource.Name;
            set
            {
                // For example, typing a name already used by other equipment writes the current
                // name back, and the change notification below then resets the cell to that old
                // name.
                var newName = DataSource.DownholeEquipmentNameAlreadyExists(value) ? DataSource.Name : value; //Put back the old name if there's already equipment of that type and that name
                SetChildValue(DataSource, nameof(GasLiftInjection.Name), () => DataSource.Name = newName);
                OnPropertyChanged(nameof(ItemName));
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Returns an empty string when the property has no staged error.
            if (!_propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }

            if (DataSource.IsActive)
            {
                return _propertyErrors[propertyName];
            }

            // For an inactive injection, the stored error is discarded and the base class supplies
            // the result.
            _propertyErrors.Remove(propertyName); // Remove errors in non-active ones					
            return base.GetPropertyError(propertyName);
        }

        private void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Cleared before the null check, so a result with no issues clears the staged errors
            // but queues no refresh; the shown errors stay until the next run.
            _propertyErrorsCopy.Clear();

            if (e.Issues == null)
                return;

            // Matching is by reference to this injection, its valve or its location, so issues for
            // other equipment are dropped.
            IEnumerable<ValidationIssue> vlIssues = e.Issues.Where(x => ReferenceEquals(x.PropertyOwner, DataSource)
                                                                        || ReferenceEquals(x.PropertyOwner, DataSource.VpcGasLiftValve)
                                                                        || ReferenceEquals(x.PropertyOwner, DataSource.Location));

            foreach (ValidationIssue validationIssue in vlIssues)
            {
                string propName;
                if (ReferenceEquals(validationIssue.PropertyOwner, DataSource.Location))
                {
                    // Every issue on the location is shown on MD, whatever property it names.
                    propName = nameof(MD);
                }
                else if (ReferenceEquals(validationIssue.PropertyOwner, DataSource.VpcGasLiftValve))
                {
                    // For example, an issue on the valve's Series becomes VpcSeries, the name
                    // bound in the grid.
                    propName = VpcValvePropertyMapping(validationIssue.Property);
                }
                else
                {
                    // Name errors go to ItemName, the property the view binds.
                    propName = validationIssue.Property == nameof(GasLiftInjection.Name) ? nameof(ItemName) : validationIssue.Property;
                }

                // If several issues name the same property, the last one wins.
                _propertyErrorsCopy[propName] = validationIssue.Message;
            }

            // Background priority applies the errors after higher-priority dispatcher work, such
            // as pending binding updates.
            BeginInvoke(new Action(TriggerValidationErrors), DispatcherPriority.Background);
        }

        private void TriggerValidationErrors()
        {
            _propertyErrors.Clear();
            foreach (KeyValuePair<string, string> kvp in _propertyErrorsCopy)
            {
                _propertyErrors[kvp.Key] = kvp.Value;
            }

            // Notifies every known name, not only those with errors, so errors that were cleared
            // also disappear from the UI.
            foreach (string propName in _valveProperties.Keys.Concat(_viewModelProperties))
            {
                OnPropertyChanged(propName);
            }
        }

        /// <summary>
        /// Maps valve property names onto the Vpc-prefixed injection names; any name not listed is
        /// returned unchanged.
        /// </summary>
        private static string VpcValvePropertyMapping(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(VpcGasLiftValve.Manufacturer):
                    return nameof(GasLiftInjection.VpcManufacturer);

                case nameof(VpcGasLiftValve.Series):
                    return nameof(GasLiftInjection.VpcSeries);

                case nameof(VpcGasLiftValve.ValveType):
                    return nameof(GasLiftInjection.VpcValveType);

                case nameof(VpcGasLiftValve.PortSize):
                    return nameof(GasLiftInjection.VpcPortSize);

                case nameof(VpcGasLiftValve.Ptro):
                    return nameof(GasLiftInjection.VpcPtro);
                default:
                    return propertyName;
            }
        }
    }
}
