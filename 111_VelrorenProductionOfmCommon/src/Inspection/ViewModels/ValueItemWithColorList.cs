/*
 * Wraps a BindingList of ColorItem. On each list change except a reset, it saves the whole list
 * and re-announces Colors.
 */
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class ValueItemWithColorList : BaseItem
    {
        public ValueItemWithColorList(string propertyName, BindingList<ColorItem> colors) : base(propertyName)
        {
            Colors = colors;
            CanPropertyChange = true;
        }

        private void PointsOnListChanged(object sender, ListChangedEventArgs e)
        {
            // Reset notifications are skipped, so a bulk reset neither saves nor notifies.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                return;
            }
            if (IsEditable && CanPropertyChange)
            {
                // The entire list is passed to Save, not just the changed item.
                Save(Colors);
            }
            if (CanPropertyChange)
            {
                OnPropertyChanged("Colors");
            }
        }

        private BindingList<ColorItem> colorsBackingField;
        public BindingList<ColorItem> Colors
        {
            get
            {
                return this.colorsBackingField;
            }
            set
            {
                // The handler moves with the list: the old list is unhooked and the new one
                // hooked, so only the current list triggers saves. Null is allowed, and then
                // nothing is watched. Replacing the list raises no notification itself.
                if (this.colorsBackingField != null)
                {
                    this.colorsBackingField.ListChanged -= this.PointsOnListChanged;
                }

                this.colorsBackingField = value;

                if (this.colorsBackingField != null)
                {
                    this.colorsBackingField.ListChanged += this.PointsOnListChanged;
                }
            }
        }
        public bool IsEditable
        {
            get { return Save != null; }
        }
        public bool CanPropertyChange { get; set; }

        public System.Action<BindingList<ColorItem>> Save { get; set; }
    }
}
