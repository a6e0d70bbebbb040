// Written for this build: the first commit uses this class of the Ofm common assembly (the base of
// PlayBackCapableDateIterator) but no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Common
{
    /// <summary>
    /// Steps through a range of dates, as a map or chart shows one date at a time. The range is
    /// kept sorted with each date once; a start index outside it starts at the last date. With no
    /// dates, CurrentDate is DateTime.MinValue and no step moves.
    /// </summary>
    public class DateIterator : INotifyPropertyChanged
    {
        private IList<DateTime> dateRange = new List<DateTime>();

        private int currentIndex = -1;

        public DateIterator()
        {
        }

        public DateIterator(IEnumerable<DateTime> dateRange, int currentIndex = -1)
        {
            SetRange(dateRange, currentIndex);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The dates, earliest first; setting it starts at the last date.
        /// </summary>
        public IList<DateTime> DateRange
        {
            get { return dateRange; }
            set { SetRange(value, -1); }
        }

        public int CurrentIndex => currentIndex;

        public DateTime CurrentDate => currentIndex < 0 ? DateTime.MinValue : dateRange[currentIndex];

        public DateTime MinDate => dateRange.Count == 0 ? DateTime.MinValue : dateRange[0];

        public DateTime MaxDate => dateRange.Count == 0 ? DateTime.MinValue : dateRange[dateRange.Count - 1];

        /// <summary>
        /// Steps to the next date; false (and no step) at the last one.
        /// </summary>
        public bool GoToNextDate()
        {
            return MoveTo(currentIndex + 1);
        }

        /// <summary>
        /// Steps to the previous date; false (and no step) at the first one.
        /// </summary>
        public bool GoToPreviousDate()
        {
            return MoveTo(currentIndex - 1);
        }

        public void GoToLastDate()
        {
            MoveTo(dateRange.Count - 1);
        }

        public void GoToFirstDate()
        {
            MoveTo(0);
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetRange(IEnumerable<DateTime> dates, int startIndex)
        {
            dateRange = (dates ?? Enumerable.Empty<DateTime>()).Distinct().OrderBy(d => d).ToList();
            currentIndex = startIndex >= 0 && startIndex < dateRange.Count ? startIndex : dateRange.Count - 1;
            OnPropertyChanged(nameof(DateRange));
            OnPropertyChanged(nameof(CurrentDate));
        }

        private bool MoveTo(int index)
        {
            if (index < 0 || index >= dateRange.Count || index == currentIndex)
            {
                return false;
            }

            currentIndex = index;
            OnPropertyChanged(nameof(CurrentDate));
            return true;
        }
    }
}
