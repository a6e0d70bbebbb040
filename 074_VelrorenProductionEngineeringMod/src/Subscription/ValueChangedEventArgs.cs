/*
 * Event data carrying a key and the new value for it, both fixed in the constructor and exposed
 * only through read-only properties.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class ValueChangedEventArgs : EventArgs
    {
        private readonly string _key;
        private readonly object _newValue;

        public ValueChangedEventArgs(string key, object newValue)
        {
            _key = key;
            _newValue = newValue;
        }

        public string Key { get { return _key; } }
        public object NewValue { get { return _newValue; } }
    }
}
