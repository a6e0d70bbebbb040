// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged, and keeps values by property name for
    /// properties that have no field of their own.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The value kept under that name, or the type's default when none was set.
        /// </summary>
        protected T GetValue<T>([CallerMemberName] string propertyName = null)
        {
            object value;
            return values.TryGetValue(propertyName, out value) ? (T)value : default(T);
        }

        /// <summary>
        /// Keeps the value under that name and raises PropertyChanged when it differs from the
        /// value kept before.
        /// </summary>
        protected void SetValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (values.ContainsKey(propertyName) && Equals(values[propertyName], value))
            {
                return;
            }

            values[propertyName] = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged when the value differs; true when it did.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Passes on a change of a child view model with the child as sender.
        /// </summary>
        protected void OnPropertyChanged(object sender, string propertyName)
        {
            PropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
        }
    }
}
