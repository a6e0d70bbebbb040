/*
 * Holds a color for a property row and forwards each assignment to Save when one is attached.
 */
using System;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class ColorValueItem : BaseItem
    {
        public bool CanPropertyChange { get; set; }

        public ColorValueItem(string propertyName, Color propertyValue) : base(propertyName)
        {
            this._propertyValue = propertyValue;
            CanPropertyChange = true;
        }

        private Color _propertyValue;

        public Color PropertyValue
        {
            get
            {
                return this._propertyValue;
            }

            set
            {
                // There is no equality check, so every assignment saves, even of the same color.
                // With CanPropertyChange false the color is still stored but neither saved nor
                // announced.
                if (this.IsEditable && CanPropertyChange)
                {
                    this.Save(value);
                }
                this._propertyValue = value;
                if (CanPropertyChange)
                {
                    this.OnPropertyChanged("PropertyValue");
                }
            }
        }

        public bool IsEditable
        {
            get { return this.Save != null; }
        }

        public Action<Color> Save { get; set; }
    }
}
