/*
 * Holds a ribbon slider's range and current value, raising change notification for each property
 * when it changes. Every change of Value is also forwarded to the button's command. The command
 * receives an ActionEventArgs built from the parameter's string form (or null), the new value and
 * this definition.
 */
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public class SliderDefinition : ButtonDefinition
    {
        private double _minValue;
        private double _maxValue;
        private double _value;
        
        public SliderDefinition(string label, ICommand command, object commandParameter, ImageSource smallIcon, ImageSource largeIcon, string toolTip, double minValue, double maxValue, double value) 
            : base(label, command, commandParameter, smallIcon, largeIcon, toolTip, false, ButtonSize.Medium)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            // Value is assigned last, after both bounds. Its setter runs the command whenever the
            // new value differs from the field's default of 0, so a nonzero initial value calls
            // Command.Execute while the object is still being constructed.
            Value = value;
        }

        public double MinValue
        {
            get { return _minValue; }
            set
            {
                if (_minValue != value)
                {
                    _minValue = value;
                    OnPropertyChanged("MinValue");
                }
            }
        }
        public double MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (_maxValue != value)
                {
                    _maxValue = value;
                    OnPropertyChanged("MaxValue");
                }
            }
        }
        public double Value
        {
            get { return _value; }
            set
            {
                // An equal value returns at once, so setting the same number twice neither
                // notifies nor runs the command. Because this compares doubles exactly, any tiny
                // difference counts as a change.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                    if (Command != null)
                        Command.Execute(new Model.StandardDomain.ActionEventArgs<string, object, object>(CommandParameter == null ? null : CommandParameter.ToString(), Value, this));
                }
            }
        }
    }
}
