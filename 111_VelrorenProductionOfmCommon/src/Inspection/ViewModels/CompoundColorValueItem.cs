/*
 * Models a color that is either a fixed default or a user-chosen custom color;
 * SelectedPropertyValue shows whichever one the IsDefault flag picks. Built from raw colors, the
 * item has no save actions and stays read-only. Built from a CompoundColorViewModel, it writes the
 * custom color and the default flag back to that view model.
 */
using System;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class CompoundColorValueItem: BaseItem
    {
        private bool _isDefault;
        public CompoundColorValueItem(String propertyName, Color defaultValue, Color customValue, Boolean isDefault) : base(propertyName)
        {
            _isDefault = isDefault;
            this.DefaultValue = defaultValue;
            this.CustomValue = customValue;
            this.CanPropertyChange = true;
        }

        public CompoundColorValueItem(String propertyName, CompoundColorViewModel viewModel) : base(propertyName)
        {
            _isDefault = viewModel.IsDefaultColor;
            this.DefaultValue = viewModel.DefaultColor;
            this.CustomValue = viewModel.CustomColor;
            this.CanPropertyChange = true;
            this.SaveCustomValue = c =>
            {
                viewModel.CustomColor = c;
            };
            this.SaveDefaultFlag = b =>
            {
                viewModel.IsDefaultColor = b;
            };
        }

        public Color SelectedPropertyValue
        {
            get => this.IsDefault ? this.DefaultValue : this.CustomValue;

            set
            {
                // Assignments are ignored while the default is in use or no save action exists.
                // The save runs only when the color differs from the one shown and
                // CanPropertyChange is set. CustomValue is updated either way.
                if (this.IsEditable)
                {
                    if (this.SelectedPropertyValue != value && CanPropertyChange)
                    {
                        this.SaveCustomValue(value);
                    }
                    this.CustomValue = value;
                    if (CanPropertyChange)
                    {
                        this.OnPropertyChanged("SelectedPropertyValue");
                    }
                }
            }
        }

        public Color DefaultValue { get; }

        public Color CustomValue { get; set; }

        public bool CanPropertyChange { get; set; }

        public bool IsDefault
        {
            get => this._isDefault;
            set
            {
                if (value == this._isDefault)
                {
                    return;
                }
                // The flag is written back before local state changes. IsEditable and
                // SelectedPropertyValue are also announced, because both are derived from
                // IsDefault.
                this.SaveDefaultFlag?.Invoke(value);
                this._isDefault = value;
                this.OnPropertyChanged("IsDefault");
                this.OnPropertyChanged("IsEditable");
                this.OnPropertyChanged("SelectedPropertyValue");
            }
        }

        public bool IsEditable => this.SaveCustomValue != null && !this.IsDefault;

        public Action<Color> SaveCustomValue { get; set; }

        public Action<bool> SaveDefaultFlag { get; set; }
    }
}
