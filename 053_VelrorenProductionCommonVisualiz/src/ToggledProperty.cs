using System.Linq;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    /// <summary>
    /// For object with multiple representations such as presets and clusters, we have multiple 
    /// <see cref="SoSwitch"/>es for each represtation and we need to toggle them at once.
    /// </summary>
    internal struct ToggledProperty
    {
        private readonly SoSwitch[] _switches;
        private bool _isSet;

        /// <summary>
        /// The switches start hidden, because _isSet is false before the first SetSwitchValue.
        /// </summary>
        public ToggledProperty(params SoSwitch[] internalSwitches)
        {
            _isSet = false;
            _switches = internalSwitches;
            SetSwitchValue();
        }

        /// <summary>
        /// Setting the current value returns early, so the switches are not rewritten.
        /// </summary>
        public bool IsSet
        {
            set
            {
                if (_isSet == value)
                {
                    return;
                }

                _isSet = value;
                SetSwitchValue();
            }
            get
            {
                return _isSet;
            }
        }

        private void SetSwitchValue()
        {
            if (_switches == null)
            {
                return;
            }

            // In Open Inventor, -3 shows all children of a switch and -1 shows none. All
            // representations are shown or hidden together.
            var switchValue = _isSet ? -3 : -1;
            // Null entries are skipped, so callers may pass switches that were never built.
            _switches.Where(x => x != null).ForEach(s => s.whichChild.Value = switchValue);
        }
    }

    /// <summary>
    /// <see cref="SoSeparator"/> doesn't override <see cref="GetHashCode"/> and <see cref="Equals(object)"/>
    /// nicely in C#, so we need to wrap:
    /// https://stackoverflow.com/questions/13387156/hashset-is-not-behaving-as-expected
    /// </summary>
    internal struct TypeSafeSeparator
    {
        private readonly object _separator;

        public TypeSafeSeparator(IViewObject viewObject)
        {
            _separator = viewObject.GetSoSeparator();
        }

        public override bool Equals(object obj)
        {
            // Comparing with any other type compares the wrapped separator directly with that
            // object.
            if (!(obj is TypeSafeSeparator)) return _separator.Equals(obj);
            var other = (TypeSafeSeparator) obj; 
            // Two wrappers are equal when they hold the same separator, or both hold null. This
            // makes them usable as set and dictionary keys.
            return _separator == null ? other._separator == null : _separator.Equals(other._separator);
        }

        public override int GetHashCode()
        {
            // A null separator hashes to 0, matching the null branch of Equals.
            return _separator == null ? 0 : _separator.GetHashCode();
        }
    }
}
