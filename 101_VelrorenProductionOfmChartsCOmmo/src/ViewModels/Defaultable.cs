/*
 * Holds a value that is either a default or a custom override, picked by the IsDefault flag and
 * read through Value. Each setter stores its input, first passing it through a caller-supplied
 * transform where one exists. It then raises change notifications for Value and calls an optional
 * callback so an owning object can react. An optional predicate decides whether the custom value
 * counts as set, and when it returns false, CustomValue reads as DefaultValue.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    [ExcludeFromCodeCoverage]
    public class Defaultable<T> : ViewModelBase, IDefaultable<T>
    {
        #region Fields

        internal const string VALUE_PROPERTYNAME = "Value";

        /// <summary>
        /// Optional transform applied to an incoming custom value before it is stored; when null,
        /// the value is stored as given.
        /// </summary>
        private readonly Func<T, T> _setCustomValueFunc;
        private readonly Func<bool> _isCustomValueSetFunc;
        /// <summary>
        /// Receives the requested IsDefault flag and returns the flag actually stored, so the
        /// stored flag can differ from the one assigned.
        /// </summary>
        private readonly Func<bool, bool> _setIsDefaultFunc;
        private readonly Action _propertyChangedAction;

        private T _customValue;
        private T _defaultValue;

        #endregion

        #region Properties

        /// <summary>
        /// Starts true, so Value returns DefaultValue until a caller switches to the custom value.
        /// </summary>
        private bool _isDefault = true;
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = _setIsDefaultFunc == null
                    ? value
                    : _setIsDefaultFunc(value);
                
                // Trigger Property Change Events.
                OnPropertyChanged(nameof(IsDefault));
                // Value is derived from IsDefault, so a change to the flag must also be announced
                // for Value.
                OnPropertyChanged(VALUE_PROPERTYNAME);
                InvokePropertyChangedOnThisInstance();
            }
        }

        public T CustomValue
        {
            get
            {
                // With no predicate, the stored custom value is returned as is.
                if (_isCustomValueSetFunc != null && !_isCustomValueSetFunc())
                {
                    return DefaultValue;
                }

                return _customValue;
            }
            set
            {
                _customValue = _setCustomValueFunc == null
                    ? value
                    : _setCustomValueFunc(value);
                
                OnPropertyChanged(VALUE_PROPERTYNAME);
                InvokePropertyChangedOnThisInstance();
            }
        }

        public T DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
                OnPropertyChanged(VALUE_PROPERTYNAME);
                InvokePropertyChangedOnThisInstance();
            }
        }

        public T Value
        {
            get
            {
                // With IsDefault false and a predicate returning false, the result is still
                // DefaultValue, reached through CustomValue's getter.
                return IsDefault
                    ? DefaultValue
                    : CustomValue;
            }
        }

        #endregion

        #region Events

        private void InvokePropertyChangedOnThisInstance()
        {
            _propertyChangedAction?.Invoke();
        }

        #endregion

        #region Constructors

        public Defaultable(
            T customValue, 
            Action propertyChangedAction = null, 
            Func<T,T> setCustomValueFunc = null,
            Func<bool> isCustomValueSetFunc = null,
            bool isDefault = true,
            Func<bool, bool> setIsDefaultFunc = null,
            T defaultValue = default(T))
        {
            _customValue = customValue;
            _defaultValue = defaultValue;
            _setCustomValueFunc = setCustomValueFunc;
            _isCustomValueSetFunc = isCustomValueSetFunc;
            _propertyChangedAction = propertyChangedAction;
            _isDefault = isDefault;
            _setIsDefaultFunc = setIsDefaultFunc;
        }

        /// <summary>
        /// Leaves every callback null, so setters store values unchanged and IsDefault starts true.
        /// </summary>
        public Defaultable()
        {
        }

        #endregion
    }
}
