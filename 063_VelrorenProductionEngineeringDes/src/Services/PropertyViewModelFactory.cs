/*
 * Builds PropertyViewModel objects for editing values. Some are standalone and keep their own
 * value, either an enum or a number tied to a unit measurement; others are bound to the public
 * properties of a domain object. Bound view models take their properties from a cache that
 * reflects each runtime type once and keeps the result in static storage shared by all factories.
 * Numeric view models hold storage-unit values and convert them to and from the current display
 * unit. Domain-object view models read and write through PropertyInfo, write inside a locked
 * transaction, and raise a Value change when the object reports that property changed.
 */
#region using

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using NotFoundException = Velroren.Production.Engineering.Model.Infrastructure.Hosting.NotFoundException;

#endregion

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Each factory holds its own cache wrapper and the unit settings that it passes to every
    /// numeric view model it creates.
    /// </summary>
    internal class PropertyViewModelFactory:IPropertyViewModelFactory
    {
        private readonly PropertyMetaDataCache _propertyCache;
        private readonly IUnitServiceSettings _unitServiceSettings;

        public PropertyViewModelFactory(IUnitServiceSettings unitServiceSettings)
        {
            _propertyCache = new PropertyMetaDataCache();
            _unitServiceSettings = unitServiceSettings;
        }

        /// <summary>
        /// Creates the specified default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public PropertyViewModel Create(Enum defaultValue)
        {
            // The view model's type comes from the enum's runtime type, and subscribeToUnitService
            // is passed as true.
            return new ViewModelPropertyViewModel(defaultValue, true);
        }

        /// <summary>
        /// Creates the specified unit measurement.
        /// </summary>
        /// <param name="unitMeasurement">The unit measurement.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public PropertyViewModel Create(string unitMeasurement, double defaultValue, bool subscribeToUnitService = true)
        {
            // Chains through the view model's constructors with the property name Value and no
            // error callback.
            return new NumericViewModelPropertyViewModel(unitMeasurement, _unitServiceSettings, defaultValue, subscribeToUnitService);
        }

        /// <summary>
        /// Creates the specified unit measurement.
        /// </summary>
        /// <param name="unitMeasurement">The unit measurement.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="getPropertyError"> </param>
        /// <returns></returns>
        public PropertyViewModel Create(string unitMeasurement, double defaultValue, Func<string, string> getPropertyError, bool subscribeToUnitService = true)
        {
            return new NumericViewModelPropertyViewModel(unitMeasurement, _unitServiceSettings, defaultValue, getPropertyError, subscribeToUnitService);
        }

        /// <summary>
        /// Creates the specified name.
        /// </summary>
        /// <param name="propertyName">The name.</param>
        /// <param name="unitMeasurement">The unit measurement.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="getPropertyError"></param>
        /// <returns></returns>
        public PropertyViewModel Create(string propertyName, string unitMeasurement, double defaultValue, Func<string, string> getPropertyError, bool subscribeToUnitService = true)
        {
            return new NumericViewModelPropertyViewModel(propertyName, unitMeasurement, _unitServiceSettings, defaultValue, getPropertyError, subscribeToUnitService);
        }

        /// <summary>
        /// Creates the specified item.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <param name="propertyErrorCallBack"></param>
        /// <param name="subscribeToUnitService"></param>
        /// <returns></returns>
        public PropertyViewModel[] Create<T>(T item, Func<string, string> propertyErrorCallBack, bool subscribeToUnitService)
            where T : OdtDomainObjectBase, IDomainObject
        {
            // Metadata is looked up by the runtime type of item, not by T, so properties declared
            // on a derived type are included.
            PropertySpec[] properties = _propertyCache.GetMetaData(item.GetType());

            List<PropertyViewModel> result = new List<PropertyViewModel>();
            foreach (PropertySpec p in properties)
            {
                // Any property with a unit measurement becomes a numeric view model that converts
                // to the display unit. Every other property gets a plain domain-object view model.
                if (p.UnitMeasurement != null)
                {
                    result.Add(new NumericPropertyViewModel<T>(item, p, _unitServiceSettings, propertyErrorCallBack, subscribeToUnitService));
                }
                else
                {
                    // subscribeToUnitService is not forwarded here; non-numeric properties are
                    // always created with false.
                    result.Add(new DomainObjectPropertyViewModel<T>(item, p, _unitServiceSettings, propertyErrorCallBack, false));
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Creates the specified item.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <param name="propertyErrorCallBack"></param>
        /// <param name="subscribeToUnitService"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public PropertyViewModel Create<T>(T item, Func<string, string> propertyErrorCallBack, bool subscribeToUnitService, string propertyName)
            where T : OdtDomainObjectBase, IDomainObject
        {
            PropertySpec[] properties = _propertyCache.GetMetaData(item.GetType());
            // Single throws InvalidOperationException when no cached property has the given name,
            // or when more than one does.
            PropertySpec propertySpec = properties.Single(p => p.Name == propertyName);

            // Unlike the array overload, a unit-measured property gets unit conversion only when
            // subscribeToUnitService is true. Otherwise it falls through to the plain view model
            // and shows its stored value unconverted.
            if (subscribeToUnitService && propertySpec.UnitMeasurement != null)
            {
                return new NumericPropertyViewModel<T>(item, propertySpec, _unitServiceSettings, propertyErrorCallBack, true);
            }

            return new DomainObjectPropertyViewModel<T>(item, propertySpec, _unitServiceSettings, propertyErrorCallBack, false);
        }

        #region Nested type: NumericViewModelPropertyViewModel

        /// <summary>
        /// numeric view model property view model
        /// </summary>
        class NumericViewModelPropertyViewModel : PropertyViewModel
        {
            private readonly OceanUnitConverter _unitConverter;
            private readonly IUnitServiceSettings _unitServiceSettings;
            /// <summary>
            /// Holds the value in storage units, starting as the constructor's default. Only
            /// GetValue and SetValue convert it to and from the display unit.
            /// </summary>
            private object _storageValue;

            public NumericViewModelPropertyViewModel(string unitMeasurement, IUnitServiceSettings unitServiceSettings, double defaultValue,
                                                     bool subscribeToUnitService)
                : this(unitMeasurement, unitServiceSettings, defaultValue, null, subscribeToUnitService)
            {
            }

            public NumericViewModelPropertyViewModel(string unitMeasurement, IUnitServiceSettings unitServiceSettings, double defaultValue, Func<string, string> getPropertyError, bool subscribeToUnitService)
                : this("Value", unitMeasurement, unitServiceSettings, defaultValue, getPropertyError, subscribeToUnitService)
            {
            }

            public NumericViewModelPropertyViewModel(string propertyName, string unitMeasurement, IUnitServiceSettings unitServiceSettings, double defaultValue,
                                                     Func<string, string> getPropertyError, bool subscribeToUnitService)
                : base(propertyName, typeof(double), unitMeasurement, unitServiceSettings, getPropertyError, subscribeToUnitService)
            {
                _storageValue = defaultValue;
                // The converter is built from the base class's UnitMeasurement, so it stays fixed
                // for the life of the view model.
                _unitConverter = new OceanUnitConverter(UnitMeasurement);
                _unitServiceSettings = unitServiceSettings;
            }

            protected override object GetValue()
            {
                // The display symbol is reassigned on every read, so a change of Unit shows up the
                // next time the value is fetched.
                _unitConverter.DisplaySymbol = Unit;
                return _unitConverter.Convert(_storageValue, null, null, null);
            }

            protected override void SetValue(object displayValue)
            {
                // Converts the entered display value back to storage units and overwrites the
                // stored value.
                _storageValue = _unitConverter.ConvertBack(displayValue, Type, null, null);
            }

            protected override object GetStorageValue()
            {
                return Convert.ToDouble(_storageValue);
            }

            protected override void SetStorageValue(object value)
            {
                // Does nothing unless both a unit measurement and a current unit are set.
                if (!string.IsNullOrWhiteSpace(UnitMeasurement)
                    && !string.IsNullOrWhiteSpace(Unit))
                {
                    double d;
                    // Text that does not parse as a double under the current culture becomes NaN
                    // instead of throwing. A null value throws NullReferenceException at ToString.
                    if (!double.TryParse(value.ToString(), out d))
                    { d = double.NaN; }

                    IUnitCatalog catalog = _unitServiceSettings.CurrentCatalog;
                    IUnitMeasurement measurement = catalog.GetUnitMeasurement(UnitMeasurement);
                    IUnit invariant = _unitServiceSettings.InvariantSystem.GetUnit(measurement);
                    IUnit current = catalog.GetUnit(Unit);
                    // Converts from the invariant system's unit for this measurement to the
                    // current unit. For example, with an invariant unit of metres and a current
                    // unit of feet, a storage value of 1 becomes about 3.28.
                    IUnitConverter covertor = catalog.GetConverter(measurement, invariant, current);
                    double v = covertor.Convert(d);

                    // If Value already holds almost the same double, the assignment is skipped.
                    // Otherwise the converted figure is assigned to Value as a display value.
                    if (Value is double
                        && DataHelper.AlmostEqual((double)Value, v))
                    {
                        return;
                    }

                    Value = v;
                }
            }
        }

        #endregion

        #region Nested type: ViewModelPropertyViewModel

        /// <summary>
        /// view model property view model
        /// </summary>
        class ViewModelPropertyViewModel:PropertyViewModel
        {
            private object _value;

            /// <summary>
            /// A null default leaves the view model's type null. No unit measurement, unit settings
            /// or error callback are passed.
            /// </summary>
            public ViewModelPropertyViewModel(object defaultValue, bool subscribeToUnitService)
                : base("Value", defaultValue == null ? null : defaultValue.GetType(), null, null, null, subscribeToUnitService)
            {
                Value = defaultValue;
            }

            #region Overrides of PropertyViewModel

            protected override object GetValue()
            {
                return _value;
            }

            protected override void SetValue(object value)
            {
                _value = value;
            }

            #endregion
        }

        #endregion

        #region Nested type: NumericPropertyViewModel

        /// <summary>
        /// numeric view model
        /// </summary>
        /// <typeparam name="TDataSource"></typeparam>
        class NumericPropertyViewModel<TDataSource> : DomainObjectPropertyViewModel<TDataSource> where TDataSource : OdtDomainObjectBase, IDomainObject
        {
            private readonly OceanUnitConverter _unitConverter;

            public NumericPropertyViewModel(TDataSource dataSource, PropertySpec propertySpec, IUnitServiceSettings unitServiceSettings,
                                            Func<string, string> getPropertyError,  bool subscribeToUnitService)
                : base(dataSource, propertySpec, unitServiceSettings, getPropertyError, subscribeToUnitService)
            {
                _unitConverter = new OceanUnitConverter(UnitMeasurement);
            }

            /// <summary>
            /// Reads the domain property through the base class and converts it from storage units
            /// to the current display unit.
            /// </summary>
            protected override object GetValue()
            {
                _unitConverter.DisplaySymbol = Unit;
                return _unitConverter.Convert(base.GetValue(), null, null, null);
            }

            protected override void SetValue(object value)
            {
                // Display input is converted back to storage units before the base class writes it
                // to the domain object.
                value = _unitConverter.ConvertBack(value, Type, null, null);
                base.SetValue(value);
            }

            /// <summary>
            /// The storage accessors skip unit conversion and read or write the raw domain value.
            /// </summary>
            protected override object GetStorageValue()
            {
                return base.GetValue();
            }

            protected override void SetStorageValue(object value)
            {
                // Convert.ChangeType first coerces the value to double, so an int 5 becomes 5.0.
                // Null or non-numeric text throws instead.
                value = Convert.ChangeType(value, typeof(double));
                base.SetValue(value);
            }
        }
        #endregion

        #region Nested type: DomainObjectPropertyViewModel

        /// <summary>
        /// domain object property view model
        /// </summary>
        class DomainObjectPropertyViewModel<TDataSource> : PropertyViewModel
            where TDataSource : OdtDomainObjectBase, IDomainObject
        {
            private readonly TDataSource _dataSource;
            private readonly PropertySpec _propertySpec;

            public DomainObjectPropertyViewModel(TDataSource dataSource, PropertySpec propertySpec, IUnitServiceSettings unitServiceSettings,
                                                 Func<string, string> getPropertyError, bool subscribeToUnitService)
                : base(propertySpec.Name, propertySpec.Type, propertySpec.UnitMeasurement, unitServiceSettings, getPropertyError, subscribeToUnitService)
            {
                _propertySpec = propertySpec;
                _dataSource = dataSource;

                // A null data source gets no change listener, so it never raises Value changes
                // from the model.
                if (_dataSource != null)
                {
                    var listener = new WeakEventListener<DomainObjectChangeEventArgs>(DataSource_Changed);
                    // Registers for change events on the data source so that DataSource_Changed
                    // can refresh the displayed value.
                    DomainObjectEventManager.AddListener(_dataSource, listener);
                }
            }

            #region Overrides of PropertyViewModel

            /// <summary>
            /// No default value is offered for properties bound to a domain object.
            /// </summary>
            protected override object GetDefaultValue()
            {
                return null;
            }

            protected override object GetValue()
            {
                if (_propertySpec.Info != null)
                {
                    try
                    {
                        // The pattern splits a name such as Values[2] into the word Values and the
                        // index 2. A name without brackets leaves Index empty.
                        Regex regex = SafeRegex.Create(@"(?:(?:(?<Group>\w*))(?:\[(?<Index>\d*)\])?)");
                        Match match = regex.Match(_propertySpec.Info.Name);
                        if (match.Success)
                        {
                            string indexValue = match.Groups["Index"].Value;
                            // A numeric index is passed as the indexer argument, so Values[2]
                            // reads the property at index 2. Otherwise the property is read with
                            // no arguments.
                            if (!string.IsNullOrWhiteSpace(indexValue))
                            {
                                // Digits too large for an int throw OverflowException, which is
                                // not caught here.
                                int index = int.Parse(indexValue, CultureInfo.InvariantCulture);
                                return _propertySpec.Info.GetValue(_dataSource, new object[] { index });
                            }
                        }

                        return _propertySpec.Info.GetValue(_dataSource, null);
                    }
                    catch (TargetInvocationException)
                    {
                    }
                }

                // A spec without PropertyInfo, or a getter that throws (surfacing as
                // TargetInvocationException), gives null.
                return null;
            }

            protected override void SetValue(object value)
            {
                if (_propertySpec.Info != null)
                {
                    object objectToBeChanged = _dataSource;
                    // For a domain object, the write happens only if the value changed. It runs
                    // inside a transaction that locks the object before setting and commits
                    // afterwards.
                    if (objectToBeChanged is IDomainObject)
                    {
                        object oldValue = _propertySpec.Info.GetValue(objectToBeChanged, null);
                        if (ValueDifferent(oldValue, value))
                        {
                            using (INuTransaction trans = NuDataManager.NewTransaction())
                            {
                                trans.Lock(_dataSource);
                                _propertySpec.Info.SetValue(_dataSource, value, null);
                                // If SetValue throws, Commit is not reached, and the using block
                                // disposes the transaction uncommitted.
                                trans.Commit();
                            }
                        }
                    }
                    else
                    {
                        _propertySpec.Info.SetValue(objectToBeChanged, value, null);
                    }
                }
            }

            private static bool ValueDifferent(object oldValue, object newValue)
            {
                // Uses static object.Equals. Two nulls count as equal, one null counts as
                // different, and boxed values of different types differ, such as 2.0 and 2.
                return !Equals(oldValue, newValue);
            }

            #endregion

            #region Events

            private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
            {
                // Only changes that list this property's name raise a Value change; changes to
                // other properties of the same object are ignored.
                if (e.PropertyNames.Contains(_propertySpec.Name))
                {
                    OnPropertyChanged("Value");
                }
            }

            #endregion
        }

        #endregion

        #region Nested type: PropertyMetaDataCache

        /// <summary>
        /// Finds the public properties of a type by reflection and keeps the result per type in
        /// static storage, so every instance shares it.
        /// </summary>
        class PropertyMetaDataCache
        {
            private static readonly ConcurrentDictionary<Type, List<PropertySpec>> ReflectedPropertiesCache = new ConcurrentDictionary<Type, List<PropertySpec>>();

            /// <summary>
            /// Holds the names of OdtDictionaryBase's public properties plus Item, Count and
            /// IsReadOnly. A property with any of these names is left out for every type, not only
            /// for dictionary types.
            /// </summary>
            private static readonly HashSet<string> OceanPropertiesCache =
                new HashSet<string>(typeof(OdtDictionaryBase).GetProperties().Select(x => x.Name))
                {
                    "Item",
                    "Count",
                    "IsReadOnly"
                };

            public PropertySpec[] GetMetaData(Type type)
            {
                if (type != null)
                {
                    // GetOrAdd reflects a type only the first time it is seen, though concurrent
                    // first calls may both reflect before one list is kept. ToArray gives each
                    // caller a fresh array, so the cached list cannot be altered through it.
                    return ReflectedPropertiesCache.GetOrAdd(type, x => ReflectProperties(type).ToList()).ToArray();
                }

                // A null type yields an empty array rather than an exception.
                return new PropertySpec[] { };
            }

            private static IEnumerable<PropertySpec> ReflectProperties(Type objectType)
            {
                var properties = objectType.GetProperties();
                foreach (var propertyInfo in properties)
                {
                    // Skips properties whose type is not visible outside its assembly or is not
                    // public.
                    if (propertyInfo.PropertyType.IsVisible &&
                        !propertyInfo.PropertyType.IsNotPublic &&
                        !OceanPropertiesCache.Contains(propertyInfo.Name))
                    {
                        var description = new PropertySpec(propertyInfo.Name, propertyInfo.PropertyType)
                        {
                            Info = propertyInfo
                        };

                        // Inherited attributes are included. A NotFoundException while reading
                        // them leaves CustomAttributes null instead of failing the whole
                        // reflection.
                        try { description.CustomAttributes = Attribute.GetCustomAttributes(propertyInfo, true); }
                        catch (NotFoundException) { description.CustomAttributes = null; }

                        description.Type = propertyInfo.PropertyType;
                        yield return description;
                    }
                }
            }
        } 

        #endregion
    }
}
