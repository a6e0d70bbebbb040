using System;
using System.Reflection;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The view model of one domain object whose properties are read and written by name (a
    /// grid row or an editor bound to the object's properties).
    /// </summary>
    public partial class DomainObjectPropertyBagViewModel<T> : ViewModel where T : class
    {
        public DomainObjectPropertyBagViewModel(T dataSource)
        {
            DataSource = dataSource;
        }

        public T DataSource { get; private set; }

        /// <summary>Points the view model at another object and announces that every property changed.</summary>
        protected void UpdateDomainObject(T dataSource)
        {
            DataSource = dataSource;
            OnPropertyChanged(string.Empty);
        }

        public object GetValue(string propertyName)
        {
            return GetProperty(propertyName).GetValue(DataSource, null);
        }

        /// <summary>Writes the property of the object and announces its change.</summary>
        public void SetValue(string propertyName, object value)
        {
            GetProperty(propertyName).SetValue(DataSource, value, null);
            OnPropertyChanged(propertyName);
        }

        private PropertyInfo GetProperty(string propertyName)
        {
            return DataSource.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance)
                   ?? throw new ArgumentException($"{DataSource.GetType().Name} has no property {propertyName}.", nameof(propertyName));
        }
    }
}
