/*
 * Wraps a workspace variable for a bound list, exposing its name, whether it is cached, and
 * whether it may be edited. Setting IsCached writes the value through the workspace facade and
 * then raises PropertyChanged. IsReadOnly only raises a notification; nothing here stops IsCached
 * being set on a read-only entry.
 */
using System.Windows;

using Velroren.Production.Ofm.Common.Annotations;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Ofm.Common.Controls.DashboardCacheControl
{
    public class CacheVariable : INotifyPropertyChanged
    {
        public CacheVariable(Api.Variable variable, bool isCached, bool isReadOnly)
        {
            Variable = variable;
            // Assigns the backing field, not the property, so building the wrapper does not call
            // UpdateVariableCacheStatus or raise a change notification.
            isCachedBackingField = isCached;
            IsReadOnly = isReadOnly;
        }

        public Api.Variable Variable { get; }

        private bool isCachedBackingField;

        public bool IsCached
        {
            get { return isCachedBackingField; }
            set
            {
                isCachedBackingField = value;
                // Saves on every set, even when the value is unchanged, and before listeners are
                // notified.
                SaveVariableIsCached();
                OnPropertyChanged();
            }
        }

        private bool isReadOnlyBackingField;

        public bool IsReadOnly
        {
            get
            {
                return isReadOnlyBackingField;
            }

            set
            {
                isReadOnlyBackingField = value;
                OnPropertyChanged();
            }
        }

        public string VariableName => Variable.Name;

        private void SaveVariableIsCached()
        {
            OfmServices.WorkspaceFacade.UpdateVariableCacheStatus(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
