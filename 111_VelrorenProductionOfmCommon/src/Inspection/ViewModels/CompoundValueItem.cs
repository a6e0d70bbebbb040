/*
 * Edits a value that is either a default or a custom value and reports validation errors through
 * INotifyDataErrorInfo. Built from plain CompoundValues, the item gets a fresh detached view model
 * and no save actions, so it is read-only until SaveCustomValue is assigned. Built from a view
 * model, it writes custom values and the default flag back to that view model. Setting
 * SelectedPropertyValue saves and stores the value, validates it asynchronously against
 * Validations, then announces it.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class CompoundValueItem<T> : BaseItem, INotifyDataErrorInfo where T : IComparable
    {
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Errors are keyed by property name. The dictionary is concurrent because validation
        /// writes to it from a started task.
        /// </summary>
        readonly ConcurrentDictionary<string, List<ValidationResult>> errors = new ConcurrentDictionary<string, List<ValidationResult>>();

        public CompoundValueItem(string propertyName, CompoundValues<T> compoundValues) : base(propertyName)
        {
            if (compoundValues == null)
            {
                throw new ArgumentNullException(nameof(compoundValues));
            }

            // The values are copied into a new view model, so later changes here do not reach the
            // passed CompoundValues object.
            this.CompoundValues = new CompoundValueViewModel<T>(new OfmCompoundValue<T>())
            {
                DefaultValue = compoundValues.DefaultValue,
                CustomValue = compoundValues.CustomValue,
                IsDefaultValue = compoundValues.IsDefault
            };
            this.Validations = new List<IPropertyInspectorError>();
        }

        public CompoundValueItem(string propertyName, CompoundValueViewModel<T> viewModel) : base(propertyName)
        {
            this.CompoundValues = viewModel;
            this.Validations = new List<IPropertyInspectorError>();
            this.SaveCustomValue = d =>
            {
                viewModel.CustomValue = d;
            };
            this.SaveDefault = b =>
            {
                viewModel.IsDefaultValue = b;
            };
        }

        public CompoundValueViewModel<T> CompoundValues { get; }

        public T SelectedPropertyValue
        {
            get
            {
                return this.CompoundValues.Value;
            }
            set
            {
                // When the default is in use, or no save action exists, assignments are dropped
                // without notification.
                if (this.IsEditable)
                {
                    // With the view model constructor, this call and the next line write the same
                    // view model. With the CompoundValues constructor, only the next line updates
                    // CompoundValues.
                    this.SaveCustomValue(value);
                    this.CompoundValues.CustomValue = value;

                    ValidateProperty(value);

                    this.OnPropertyChanged("SelectedPropertyValue");
                }
            }
        }

        public bool IsDefault
        {
            get
            {
                return this.CompoundValues.IsDefaultValue;
            }
            set
            {
                if (value == this.CompoundValues.IsDefaultValue)
                {
                    return;
                }
                this.SaveDefault?.Invoke(value);
                this.CompoundValues.IsDefaultValue = value;
                this.OnPropertyChanged("IsDefault");
                this.OnPropertyChanged("IsEditable");
                this.OnPropertyChanged("SelectedPropertyValue");
            }
        }

        public bool IsEditable => this.SaveCustomValue != null && !this.CompoundValues.IsDefaultValue;

        public Action<T> SaveCustomValue { get; set; }

        public Action<bool> SaveDefault { get; set; }

        public IList<IPropertyInspectorError> Validations { get; set; }

        public IEnumerable GetErrors(string propertyName)
        {
            // Returns null when the property has no recorded errors.
            errors.TryGetValue(propertyName, out var validationResults);

            return validationResults;
        }

        /// <summary>
        /// True when any property has errors, not only SelectedPropertyValue.
        /// </summary>
        public bool HasErrors => errors.Count > 0;

        public bool IsValid => !HasErrors;

        public async void ValidateProperty(object value, [CallerMemberName]string propertyName = null)
        {
            // The caller name supplies the key, so a call from the SelectedPropertyValue setter
            // records errors under "SelectedPropertyValue". A null or empty name records nothing.
            await Task.Factory.StartNew(() =>
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    return;
                }
                // Old errors are removed first, so a value that passes every check clears the
                // entry. Each failing check replaces the list, so it ends up holding only the last
                // failing result.
                errors.TryRemove(propertyName, out _);
                foreach (IPropertyInspectorError validation in this.Validations)
                {
                    var validationResult = validation.CheckValidation(value);
                    if (validationResult != null)
                    {
                        errors.AddOrUpdate(propertyName, new List<ValidationResult> { validationResult }, (key, existingVal) =>
                        {
                            return new List<ValidationResult> { validationResult };
                        });
                    }
                }

                // Raised from inside the started task, even when no check failed, so bound views
                // can drop errors shown before.
                NotifyErrorsChanged(propertyName);
            });
        }

        public void NotifyErrorsChanged([CallerMemberName]string propertyName = "")
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

    }
}
