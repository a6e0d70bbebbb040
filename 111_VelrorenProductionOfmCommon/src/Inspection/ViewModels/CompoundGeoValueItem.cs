/*
 * Wraps a CompoundValueViewModel<double> as an editable inspector item whose shown value is the
 * stored value multiplied by a scale factor. Writes divide by that factor and, in geo-map mode,
 * clamp to the longitude or latitude range. The result is passed through SaveCustomValue and also
 * set directly on the view model. After each write, validation runs on a worker task, stores
 * results per property name and raises ErrorsChanged. Toggling IsDefault locks or unlocks editing
 * and refreshes the bound value.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class CompoundGeoValueItem : BaseItem, INotifyDataErrorInfo
    {
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Keyed by property name; a key holds only the last non-null result from Validations,
        /// because AddOrUpdate replaces the whole list each time.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<ValidationResult>> errors =
            new ConcurrentDictionary<string, List<ValidationResult>>();

        private readonly double xyFactor;
        private readonly bool isGeoMap;
        private readonly bool isLongitude;

        public CompoundGeoValueItem(double geoScaleFactor, string propertyName, CompoundValueViewModel<double> viewModel, bool useGeoMap, bool useLongitude = true)
            : base(propertyName)
        {
            xyFactor = geoScaleFactor;
            isGeoMap = useGeoMap;
            isLongitude = useLongitude;

            CompoundValues = viewModel;
            Validations = new List<IPropertyInspectorError>();
            // The default save delegate repeats the clamping, so a direct call still stays in
            // range: in geo-map longitude mode, 200 becomes 180.
            SaveCustomValue = d =>
            {
                if (isGeoMap)
                {
                    if (isLongitude)
                    {
                        d = Math.Max(-180, d);
                        d = Math.Min(180, d);
                    }
                    else
                    {
                        d = Math.Max(-90, d);
                        d = Math.Min(90, d);
                    }
                }

                viewModel.CustomValue = d;
            };
            SaveDefault = b => viewModel.IsDefaultValue = b;
        }


        public CompoundValueViewModel<double> CompoundValues { get; }

        public double SelectedPropertyValue
        {
            // Example: a stored value of 0.5 with a factor of 2 is shown as 1.0.
            get => CompoundValues.Value * xyFactor;
            set
            {
                // Writes are ignored while the value is the default or no save delegate is set.
                if (IsEditable)
                {
                    // Dividing undoes the getter's scaling: with factor 2, an entered 400 becomes
                    // 200, which clamps to 180 as a longitude.
                    var dValue = value / xyFactor;
                    if (isGeoMap)
                    {
                        if (isLongitude)
                        {
                            dValue = Math.Max(-180, dValue);
                            dValue = Math.Min(180, dValue);
                        }
                        else
                        {
                            dValue = Math.Max(-90, dValue);
                            dValue = Math.Min(90, dValue);
                        }
                    }

                    SaveCustomValue(dValue);
                    CompoundValues.CustomValue = dValue;
                    // CallerMemberName passes "SelectedPropertyValue", so errors are keyed under
                    // this property.
                    ValidateProperty(dValue);
                    OnPropertyChanged(nameof(SelectedPropertyValue));
                }
            }
        }

        public bool IsDefault
        {
            get => CompoundValues.IsDefaultValue;
            set
            {
                // The early return skips SaveDefault and the change notifications when the value
                // is unchanged.
                if (value == CompoundValues.IsDefaultValue)
                {
                    return;
                }

                SaveDefault?.Invoke(value);
                CompoundValues.IsDefaultValue = value;
                OnPropertyChanged(nameof(IsDefault));
                // IsEditable and SelectedPropertyValue both depend on IsDefaultValue, so their
                // bindings are refreshed as well.
                OnPropertyChanged(nameof(IsEditable));
                OnPropertyChanged(nameof(SelectedPropertyValue));
            }
        }

        public bool IsEditable => SaveCustomValue != null && !CompoundValues.IsDefaultValue;

        public Action<double> SaveCustomValue { get; set; }

        public Action<bool> SaveDefault { get; set; }

        public IList<IPropertyInspectorError> Validations { get; set; }

        public IEnumerable GetErrors(string propertyName)
        {
            // Returns null when the property has no stored errors.
            errors.TryGetValue(propertyName, out List<ValidationResult> validationErrors);
            return validationErrors;
        }

        /// <summary>
        /// True if any property currently has an entry, no matter which one.
        /// </summary>
        public bool HasErrors => errors.Count > 0;

        public bool IsValid => !HasErrors;

        /// <summary>
        /// async void means callers cannot await completion, and ErrorsChanged is raised from the
        /// thread-pool task, not the caller's thread.
        /// </summary>
        public async void ValidateProperty(object value, [CallerMemberName] string propertyName = null)
        {
            await Task.Factory.StartNew(() =>
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    return;
                }

                // Clearing first drops stale results, so a value that passes every check leaves no
                // entry.
                errors.TryRemove(propertyName, out _);
                foreach (var prop in Validations)
                {
                    var res = prop.CheckValidation(value);

                    if (res != null)
                    {
                        errors.AddOrUpdate(propertyName, new List<ValidationResult> {res},
                            (key, existingVal) => new List<ValidationResult> {res});
                    }
                }

                NotifyErrorsChanged(propertyName);
            });
        }

        public void NotifyErrorsChanged([CallerMemberName] string propertyName = "")
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
