using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>A subscription to the value changes of one property of one object, ended by Dispose.</summary>
    public sealed class PropertyDescriptorValueChangedSubscription : IDisposable
    {
        private readonly PropertyDescriptor _descriptor;
        private readonly object _component;
        private readonly EventHandler _handler;

        public PropertyDescriptorValueChangedSubscription(PropertyDescriptor descriptor, object component, EventHandler handler)
        {
            _descriptor = descriptor;
            _component = component;
            _handler = handler;
            _descriptor.AddValueChanged(_component, _handler);
        }

        public void Dispose()
        {
            _descriptor.RemoveValueChanged(_component, _handler);
        }
    }
}
