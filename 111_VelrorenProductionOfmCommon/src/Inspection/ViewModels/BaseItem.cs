// Written for this build: the first commit uses this class of the Ofm common inspector (the base
// of its property items) but no part holds it. Only the members that its callers use.
using System;
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// One row of the property inspector, under its property name.
    /// </summary>
    public abstract class BaseItem : INotifyPropertyChanged, IDisposable
    {
        protected BaseItem(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Items that follow a view model let go of it here.
        /// </summary>
        public virtual void Dispose()
        {
        }

        [NotifyPropertyChangedInvocator]
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
