/*
 * A chart data point for a bar series holds a date or X position, a Y value, the brushes used to
 * draw it, its drawn rectangle, and entity and split-by names and identifiers. Its selection state
 * raises a property change notification, so bound views can react.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class BarSeriesItem : IEquatable<BarSeriesItem>, INotifyPropertyChanged
    {
        public double XValue { get; set; }
        public double YValue { get; set; }
        public Brush YBrush { get; set; }
        public Brush Outline { get; set; }
        public Rect Rectangle { get; set; } // rect for the given item
        public string EntityName { get; set; }
        public string DisplayEntityName { get; set; }
        public string SplitByName { get; set; }
        public string DisplaySplitByName { get; set; }
        public Charts.Common.Models.EntityIdentifier EntityIdentifier { get; set; }
        public Charts.Common.Models.EntityIdentifier SplitByEntityIdentifier { get; set; }

        private DateTime _dateBackingField;
        public DateTime Date
        {
            get { return _dateBackingField; }
            set
            {
                _dateBackingField = value;
                // XValue follows Date as an OLE Automation date, e.g. 31 Dec 1899 at noon gives
                // 1.5. Setting XValue directly leaves Date unchanged.
                XValue = value.ToOADate();
            }
        }

        public string YName { get; set; }
        public object Tag { get; set; }

        public BarSeriesItem()
        {
            // DisplaySplitByName is not set here, so it starts as null.
            SplitByName = string.Empty;
            EntityName = string.Empty;
            DisplayEntityName = string.Empty;
        }

        public override string ToString()
        {
            return $"date:{Date} X value {XValue} Y Value {YValue} {DisplayEntityName}";
        }

        public bool Equals(BarSeriesItem other)
        {
            if (other == null)
                return false;

            // Only Date and the two entity names are compared, so items with different Y values or
            // brushes still count as equal.
            return Date == other.Date && EntityName == other.EntityName && DisplayEntityName == other.DisplayEntityName;
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The early return means no event fires when the value is unchanged.
                if (_isSelected == value)
                    return;

                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public BarSeriesItem Clone()
        {
            // This is a shallow copy, so brushes, Tag and identifiers are shared, and so are
            // existing PropertyChanged subscribers.
            return this.MemberwiseClone() as BarSeriesItem;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The local copy keeps a handler removed after the null check from causing a null
            // call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
