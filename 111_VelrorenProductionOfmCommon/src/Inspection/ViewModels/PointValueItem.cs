/*
 * Wraps an OfmPoint. Whenever the point reports a property change, the item saves that same point
 * instance through Save and re-announces PropertyValue.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class PointValueItem : BaseItem
    {
        private int maxLengthBackingField;

        public bool CanPropertyChange { get; set; }

        public PointValueItem(string propertyName, OfmPoint point) : base(propertyName)
        {
            PropertyValue = point;
            // A null point is allowed and is then never watched. The cast gives access to the
            // PropertyChanged event declared on OfmType.
            if (PropertyValue != null)
            {
                ((OfmType)PropertyValue).PropertyChanged += PropertyValueOnPropertyChanged;
            }
            this.MaxLength = 255;
            CanPropertyChange = true;
        }

        public OfmPoint PropertyValue { get; }

        private void PropertyValueOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // With CanPropertyChange false, point changes are neither saved nor announced.
            if (IsEditable && CanPropertyChange)
            {
                Save(PropertyValue);
            }
            if (CanPropertyChange)
            {
                OnPropertyChanged("PropertyValue");
            }
        }

        public int MaxLength
        {
            get
            {
                return this.maxLengthBackingField;
            }
            set
            {
                // Always notifies, even for an unchanged length, so the constructor's 255 also
                // raises IsEditable and PropertyValue changes.
                this.maxLengthBackingField = value;
                this.OnPropertyChanged("IsEditable");
                this.OnPropertyChanged("PropertyValue");
            }
        }
        public bool IsEditable
        {
            get { return Save != null; }
        }

        public Action<OfmPoint> Save { get; set; }
    }
}
