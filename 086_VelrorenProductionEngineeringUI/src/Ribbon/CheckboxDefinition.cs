/*
 * A button definition shown at medium size with no icon, which tracks an enabled flag and reports
 * its checked state as the command parameter.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public class CheckboxDefinition : ButtonDefinition
    {
        private bool _isEnabled;

        public CheckboxDefinition(string label, ICommand command, object commandParameter, string toolTip)
            : base(label, command, commandParameter, (ImageKey)null, toolTip, false, ButtonSize.Medium)
        {
            _isEnabled = true;
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        /// Pairs the parameter's string form with IsChecked, e.g. parameter "Grid" while checked
        /// gives ("Grid", true); with no parameter only the bare IsChecked boolean is returned. The
        /// base class re-raises change notification for this property whenever IsChecked changes.
        /// </summary>
        public override object ResultCommandParameter
        {
            get
            {
                if (CommandParameter != null)
                {
                    return new KeyValuePair<string, object>(CommandParameter.ToString(), IsChecked);
                }
                return IsChecked;
            }
        }
    }
}
