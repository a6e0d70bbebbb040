/*
 * Pairs one editable numeric property with an optional shapefile attribute choice, and decides
 * whether the user types a value (overridden) or maps the property to an attribute. The
 * value-taking constructors build a PropertyViewModel through the factory and register it as
 * content. They also hand over GetPropertyError so that view model can ask this object for its
 * error text. IsOverridden is derived rather than stored: while overriding is allowed and there
 * are no attributes, it reads true, and HasAttributes and HasUnits then read false.
 * GetPropertyError runs service validation only in the overridden state and records the outcome in
 * IsValidationIssue, which OnValidate returns.
 */
namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Threading;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Units;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;

    using PS = Velroren.Production.Engineering.GeographicalNetwork.Views.Resources.PropertyMappingViewModelStrings;
    using Velroren.Production.Engineering.GISNetwork.ViewModels;
    public class PropertyMappingViewModel : ViewModel
    {
        /// <summary>
        /// Name used for both the base error lookup and the validation service call, whatever
        /// property name GetPropertyError is asked about.
        /// </summary>
        private readonly string _overriddenPropertyName;
        /// <summary>
        /// When null, GetPropertyError skips service validation and returns only the base error
        /// text.
        /// </summary>
        private readonly IValidationService _validationService;

        private PropertyViewModel _mappedProperty;
        private PropertyMappingType _type;
        /// <summary>
        /// Replacing this list changes what IsOverridden, HasAttributes and HasUnits return, but
        /// the setter below raises no change notification.
        /// </summary>
        private List<KeyValuePair<string, string>> _shapeFileAttributes;
        private KeyValuePair<string, string>? _selectedShapeFileAttribute;
       
        /// <summary>
        /// Only consulted by IsOverridden once ShapeFileAttributes holds at least one entry;
        /// otherwise the getter ignores it.
        /// </summary>
        private bool _isOverridden;
        private bool _canBeOverriden;

        /// <summary>
        /// Starts with overriding allowed and no validation issue. MappedProperty stays null here,
        /// so UnitList and SelectedUnit read null and HasUnits reads false until a value-taking
        /// constructor sets it.
        /// </summary>
        public PropertyMappingViewModel(string overriddenPropertyName, IValidationService validationService)
        {
            CanBeOverridden = true;
            IsValidationIssue = false;
            _overriddenPropertyName = overriddenPropertyName;
            _validationService = validationService;
        }

        /// <summary>
        /// Resolves the validation service from ServiceDirectory before delegating.
        /// </summary>
        public PropertyMappingViewModel(string overriddenPropertyName)
            : this(overriddenPropertyName, ServiceDirectory.GetService<IValidationService>())
        {
        }

        public PropertyMappingViewModel(string overriddenPropertyName, double overridenValue, string unitMeasurement, IPropertyViewModelFactory propertyViewModelFactory)
            : this(overriddenPropertyName)
        {
            // The check runs only after the chained constructors have already stored the name and
            // validation service.
            if (propertyViewModelFactory == null)
            {
                throw new ArgumentException(PS.PropertyMappingViewModel_NullFactory);
            }

            // The unit measurement, value and final true flag go to the factory unchanged.
            MappedProperty = this.RegisterContent(propertyViewModelFactory.Create(unitMeasurement, overridenValue, GetPropertyError, true));
        }

        /// <summary>
        /// Same as the four-argument form, but uses the given validation service instead of
        /// resolving one from ServiceDirectory.
        /// </summary>
        public PropertyMappingViewModel(string overriddenPropertyName, double overridenValue, string unitMeasurement, IPropertyViewModelFactory propertyViewModelFactory, IValidationService validationService)
            : this(overriddenPropertyName, validationService)
        {
            if (propertyViewModelFactory == null)
            {
                throw new ArgumentException(PS.PropertyMappingViewModel_NullFactory);
            }

            MappedProperty = this.RegisterContent(propertyViewModelFactory.Create(unitMeasurement, overridenValue, GetPropertyError, true));
        }

        public PropertyViewModel MappedProperty
        {
            get
            {
                return _mappedProperty;
            }

            private set
            {
                _mappedProperty = value;
            }
        }

        public PropertyMappingType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        public List<KeyValuePair<string, string>> ShapeFileAttributes
        {
            get
            {
                return _shapeFileAttributes;
            }

            set
            {
                _shapeFileAttributes = value;
            }
        }

        public KeyValuePair<string, string>? SelectedShapeFileAttribute
        {
            get
            {
                return _selectedShapeFileAttribute;
            }

            set
            {
                _selectedShapeFileAttribute = value;
            }
        }

        /// <summary>
        /// Null rather than empty when there is no mapped property.
        /// </summary>
        public IEnumerable<string> UnitList
        {
            get
            {
                if (MappedProperty == null)
                    return null;
                return MappedProperty.UnitSource;
            }
        }

        private bool _isValidationIssue;

        public bool IsValidationIssue
        {
            get { return _isValidationIssue; }
            set { _isValidationIssue = value; }
        }


        public string SelectedUnit
        {
            get
            {
                if (MappedProperty == null)
                    return null;
                return MappedProperty.Unit;
            }

            set
            {
                // Writes only when a mapped property exists and the unit actually differs;
                // otherwise the assignment is silently ignored and nothing is notified.
                if (MappedProperty != null && MappedProperty.Unit != value)
                {
                    MappedProperty.Unit = value;
                    OnPropertyChanged("SelectedUnit");
                }
            }
        }
        /// <summary>
        /// Setting this raises no notification, so bindings on IsOverridden, HasAttributes and
        /// HasUnits are not refreshed by it.
        /// </summary>
        public bool CanBeOverridden 
        {
            get
            {
                return _canBeOverriden;
            }
            set
            {
                _canBeOverriden = value;
            }
        }
        
        public bool IsOverridden
        {
            get
            {
                // Example: with CanBeOverridden true and an empty list, this returns true whatever
                // _isOverridden holds. With CanBeOverridden false, it returns the stored flag,
                // which starts false.
                if (CanBeOverridden && (ShapeFileAttributes == null || !ShapeFileAttributes.Any()))
                {
                    return true;
                }
                else
                {
                    return _isOverridden;
                }
            }

            set
            {
                // The value is ignored unless overriding is allowed, the value differs and
                // attributes exist, so it can't be toggled while the getter is forcing true. On a
                // real change, every property derived from the flag is renotified.
                if (CanBeOverridden && _isOverridden != value && ShapeFileAttributes != null && ShapeFileAttributes.Any())
                {
                    _isOverridden = value;
                    OnPropertyChanged("IsOverridden");
                    OnPropertyChanged("HasUnits");
                    OnPropertyChanged("HasAttributes");
                    OnPropertyChanged("IsShapefileCombined");
                }
            }
        }

        public bool HasAttributes
        {
            get
            {
                return ShapeFileAttributes != null && ShapeFileAttributes.Any() && !IsOverridden;
            }
        }


        public bool HasUnits
        {
            get
            {
                // Also false whenever the value is overridden, even if the mapped property offers
                // units.
                return MappedProperty != null && MappedProperty.UnitSource.Any() && !IsOverridden;
            }
        }

        public override string Title
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the flag left by the most recent GetPropertyError call, so the result depends on
        /// errors having been queried first.
        /// </summary>
        protected override bool OnValidate()
        {
            return IsValidationIssue;         
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Type never reports an error, and this early return leaves IsValidationIssue
            // untouched.
            if (propertyName == GetPropertyName(() => Type))
            {
                return string.Empty;
            }

            // The base error is looked up under the stored overridden name, not the requested
            // property name.
            var result = base.GetPropertyError(_overriddenPropertyName);
            
            // In mapped (not overridden) mode the base error is returned as is, and the issue flag
            // keeps its previous value.
            if (!IsOverridden)
                return result;

            if (MappedProperty != null && _validationService != null)
            {
                // Validates the mapped property's storage value against this type and the
                // overridden name; a non-null issue replaces the base error text.
                var issue = _validationService.ValidateProperty(GetType(), _overriddenPropertyName, MappedProperty.StorageValue, false);
                if (issue != null)
                {
                    // Runs on the issue before its Message is read into the result.
                    ValidationIssueMessageHelper.FormatValidationMessage(issue);
                    result = issue.Message;
                }
            }

            // Any non-blank result, from the base lookup or the service, marks a validation issue
            // for OnValidate.
            IsValidationIssue = !string.IsNullOrWhiteSpace(result);
            return result;
        }
    }    
}
