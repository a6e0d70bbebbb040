using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>One parameter of a user equipment's entry point, as the equipment editor shows it: its name and value.</summary>
    public abstract class ParameterViewModel : ViewModel
    {
        private readonly Action<Parameter> _valueChanged;

        protected ParameterViewModel(Parameter parameter, Action<Parameter> valueChanged = null)
        {
            Parameter = parameter;
            _valueChanged = valueChanged;
        }

        public Parameter Parameter { get; }

        public string DisplayName => Parameter.DisplayName ?? Parameter.Name;

        public object Value
        {
            get { return Parameter.Value; }
            set
            {
                if (Equals(Parameter.Value, value))
                    return;
                Parameter.Value = value;
                OnPropertyChanged(nameof(Value));
                _valueChanged?.Invoke(Parameter);
            }
        }
    }

    /// <summary>A parameter whose value is one of its options.</summary>
    public class OptionParameterViewModel : ParameterViewModel
    {
        public OptionParameterViewModel(OptionParameter parameter)
            : base(parameter)
        {
        }

        public ICollection<Option> Options => ((OptionParameter)Parameter).Options;
    }

    /// <summary>A parameter whose value lies between its limits; a value outside them is its error.</summary>
    public class RangeParameterViewModel : ParameterViewModel
    {
        public RangeParameterViewModel(RangeParameter parameter)
            : base(parameter)
        {
        }

        /// <summary>A range parameter whose every change is also reported to the caller (to save and revalidate).</summary>
        public RangeParameterViewModel(RangeParameter parameter, Action<Parameter> valueChanged)
            : base(parameter, valueChanged)
        {
        }

        public object LowerLimit => ((RangeParameter)Parameter).LowerLimit;

        public object UpperLimit => ((RangeParameter)Parameter).UpperLimit;

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == nameof(Value) && !((RangeParameter)Parameter).IsValidValue)
                return string.Format("{0} must lie between {1} and {2}.", DisplayName, LowerLimit, UpperLimit);
            return null;
        }
    }
}
