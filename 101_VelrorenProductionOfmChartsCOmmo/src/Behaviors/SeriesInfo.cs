/*
 * Holds the tooltip state for a chart: five title strings and an observable list of TooltipInfo
 * entries, each tied to one chart series. Every setter compares with the stored value and raises
 * PropertyChanged only on a real change, so bindings refresh once per edit. UpdateSeriesItem
 * merges an incoming entry into the list. Entries with the same Series get the incoming values
 * copied into them in place, and only when none match is the entry added, either after clearing
 * the list or appended to it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Charts.Common.Behaviors
{
    public class SeriesInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty collection, so InfoList is not null until a caller assigns another
        /// one. Replacing it through the setter raises a change for InfoList, while adds and clears
        /// on the current collection raise only the collection's own events.
        /// </summary>
        private ObservableCollection<TooltipInfo> _infoListBackingField = new ObservableCollection<TooltipInfo>();
        private string _categoryTitleBackingField;
        private string _fillTitleBackingField;
        private string _shapeTitleBackingField;
        private string _sizeTitleBackingField;
        private string _titleBackingField;

        public string Title
        {
            get { return _titleBackingField; }
            set
            {
                if (Equals(_titleBackingField, value)) return;
                _titleBackingField = value;
                OnPropertyChanged();
            }
        }

        public string FillTitle
        {
            get { return _fillTitleBackingField; }
            set
            {
                if (Equals(_fillTitleBackingField, value)) return;
                _fillTitleBackingField = value;
                OnPropertyChanged();
            }
        }

        public string ShapeTitle
        {
            get { return _shapeTitleBackingField; }
            set
            {
                if (Equals(_shapeTitleBackingField, value)) return;
                _shapeTitleBackingField = value;
                OnPropertyChanged();
            }
        }

        public string SizeTitle
        {
            get { return _sizeTitleBackingField; }
            set
            {
                if (Equals(_sizeTitleBackingField, value)) return;
                _sizeTitleBackingField = value;
                OnPropertyChanged();
            }
        }

        public string CategoryTitle
        {
            get { return _categoryTitleBackingField; }
            set
            {
                if (Equals(_categoryTitleBackingField, value)) return;
                _categoryTitleBackingField = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<TooltipInfo> InfoList
        {
            get { return _infoListBackingField; }
            set
            {
                if (Equals(_infoListBackingField, value)) return;
                _infoListBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Matches entries on Series using Equals. Example: the list holds A and B, and the item is
        /// for B; B's existing entry takes the new values, nothing is added, and the item passed in
        /// is not itself stored. If the item is for C and isMultipleTooltip is false, A and B are
        /// removed and only C remains; if it is true, C is appended after them.
        /// </summary>
        public void UpdateSeriesItem(TooltipInfo item, bool isMultipleTooltip)
        {
            var valueChanged = false;
            // The query is lazy and is run by the foreach below. That loop changes only properties
            // of existing entries and never the collection, so enumerating InfoList while it runs
            // stays valid. IndexOf returns the first position that holds the entry.
            var indexesOfSameSeries = InfoList
                .Where(curr => Equals(curr.Series, item.Series))
                .Select(curr => InfoList.IndexOf(curr));

            foreach (var index in indexesOfSameSeries)
            {
                valueChanged = true;

                var curr = InfoList[index];

                // Series, the X and Y units, SplitBy, the brushes and ValueMemberPath are not
                // copied, so the existing entry keeps its own values for them.
                curr.Entity = item.Entity;
                curr.CurveName = item.CurveName;
                curr.FillUnit = item.FillUnit;
                curr.FillValue = item.FillValue;
                curr.ShapeValue = item.ShapeValue;
                curr.SizeUnit = item.SizeUnit;
                curr.SizeValue = item.SizeValue;
                curr.XValue = item.XValue;
                curr.YValue = item.YValue;
            }

            // Any match ends the call here, so updating a series already in the list never
            // triggers the clear below.
            if (valueChanged) return;

            // Tooltips are always displayed in separate sections (different series). Without multiple tooltips,
            // clear the previous list before adding a new tooltip section.
            if (!isMultipleTooltip && InfoList.Count > 0)
            {
                InfoList.Clear();
            }

            InfoList.Add(item);
        }
        
        /// <summary>
        /// Does the same merge as the overload above, except that the list is never cleared, so an
        /// unmatched item is always appended. Each matched existing entry is also removed from the
        /// caller's infoList; Remove does nothing if the entry is not there.
        /// </summary>
        public void UpdateSeriesItem(TooltipInfo item, bool isMultipleTooltip, List<TooltipInfo> infoList)
        {
            var valueChanged = false;
            var indexesOfSameSeries = InfoList
                .Where(curr => Equals(curr.Series, item.Series))
                .Select(curr => InfoList.IndexOf(curr));

            foreach (var index in indexesOfSameSeries)
            {
                valueChanged = true;

                var curr = InfoList[index];

                curr.Entity = item.Entity;
                curr.CurveName = item.CurveName;
                curr.FillUnit = item.FillUnit;
                curr.FillValue = item.FillValue;
                curr.ShapeValue = item.ShapeValue;
                curr.SizeUnit = item.SizeUnit;
                curr.SizeValue = item.SizeValue;
                curr.XValue = item.XValue;
                curr.YValue = item.YValue;
                infoList.Remove(curr);
            }

            if (valueChanged) return;

            InfoList.Add(item);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
