/*
 * An abstract base for forecast items in a view, holding a description, a schedule index and
 * expanded and visible flags, and raising PropertyChanged for each change. Subclasses supply Title
 * and Id. Changing ScheduleIndex also announces Title, so bindings re-read it after the index
 * moves. Description and ScheduleIndex notify on every assignment, even of an equal value, while
 * IsExpanded and IsVisible skip unchanged values and both start as true.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.TemplateManager.ViewModel 
{
    public abstract class ForecastViewModel: INotifyPropertyChanged
    {
        public abstract string Title { get; }
        public abstract string Id { get; }

        private string descriptionBackingField;
        public virtual string Description
        {
            get { return descriptionBackingField; }
            set
            {
                // There is no equality check here, so assigning the same text again still raises
                // PropertyChanged.
                descriptionBackingField = value;
                OnPropertyChanged();
            }
        }

        private int scheduleIndexBackingField;
        public virtual int ScheduleIndex
        {
            get { return scheduleIndexBackingField;}
            set
            {
                scheduleIndexBackingField = value;
                OnPropertyChanged();
                // Title is abstract and has no setter here, so this explicit notification is what
                // makes bound views fetch it again when the index changes.
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Starts true, so a new item shows expanded until the setter assigns false.
        /// </summary>
        private bool isExpandedBackingField = true;
        public bool IsExpanded
        {
            get { return isExpandedBackingField; }
            set
            {
                if (isExpandedBackingField == value)
                {
                    return;
                }

                isExpandedBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Also starts true, so a new item is visible until it is hidden.
        /// </summary>
        private bool isVisibleBackingField = true;
        public bool IsVisible
        {
            get { return isVisibleBackingField; }
            set
            {
                if (isVisibleBackingField == value)
                {
                    return;
                }

                isVisibleBackingField = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
