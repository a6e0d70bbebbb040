/*
 * Wraps a BindingList of OfmPoint. On each list change except a reset, it saves the whole list and
 * re-announces Points.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class ValueItemWithOfmPointList : BaseItem
    {
        public ValueItemWithOfmPointList(string propertyName, BindingList<OfmPoint> points) : base(propertyName)
        {
            Points = points;
            // Subscribing here requires points to be non-null. Only this list is watched, so a
            // list assigned to Points later triggers no saves.
            Points.ListChanged += PointsOnListChanged;
            CanPropertyChange = true;
        }

        private void PointsOnListChanged(object sender, ListChangedEventArgs e)
        {
            // Reset notifications are ignored, so a bulk reset neither saves nor notifies.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                return;
            }
            if (IsEditable && CanPropertyChange)
            {
                Save(Points);
            }
            if (CanPropertyChange)
            {
                OnPropertyChanged("Points");
            }
        }

        public BindingList<OfmPoint> Points { get; set; }
        public bool IsEditable
        {
            get { return Save != null; }
        }
        public bool CanPropertyChange { get; set; }

        public Action<BindingList<OfmPoint>> Save { get; set; }
    }
}
