using System;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// Pages through a number of columns of which a few are visible at once: the index of the
    /// first visible column, kept within range; moving it shows the columns from there.
    /// </summary>
    public class NavigationPanelViewModel : ViewModel
    {
        private readonly Action<int> _showFrom;
        private int _currentIndex;

        public NavigationPanelViewModel(int count, int visibleCount, Action<int> showFrom)
        {
            Count = count;
            VisibleCount = visibleCount;
            _showFrom = showFrom;
        }

        /// <summary>The number of columns.</summary>
        public int Count { get; }

        /// <summary>The number of columns visible at once.</summary>
        public int VisibleCount { get; }

        /// <summary>The index of the first visible column; setting it shows the columns from there.</summary>
        public int CurrentIndex
        {
            get { return _currentIndex; }
            set
            {
                if (!SetCurrentIndex(value))
                    return;
                _showFrom?.Invoke(_currentIndex);
            }
        }

        /// <summary>Moves the index to where the columns are already shown, without showing them again; false when it was there.</summary>
        public bool SetCurrentIndex(int index)
        {
            index = Math.Max(0, Math.Min(index, Count - VisibleCount));
            if (index == _currentIndex)
                return false;
            _currentIndex = index;
            OnPropertyChanged(nameof(CurrentIndex));
            return true;
        }
    }
}
