/*
 * Lets a property row pick a marker shape stored as a string custom value in a
 * CompoundValueViewModel. The initial shape is parsed from the view model's current Value, and
 * each chosen shape is written back as its name. Editing is enabled only while the view model is
 * not using its default, which is tracked through its PropertyChanged event. Dispose detaches that
 * handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class MarkerTypeValueItem : BaseItem
    {
        /// <summary>
        /// Eleven shapes, None included, offered when the caller passes no list or an empty one.
        /// </summary>
        public static readonly IEnumerable<OfmPointType> DefaultOfmPointTypes = new List<OfmPointType>
        {
            OfmPointType.None,
            OfmPointType.Circle,
            OfmPointType.Diamond,
            OfmPointType.Hexagon,
            OfmPointType.Hexagram,
            OfmPointType.Pentagon,
            OfmPointType.Pentagram,
            OfmPointType.Pyramid,
            OfmPointType.Square,
            OfmPointType.Tetragram,
            OfmPointType.Triangle
        };
        private bool isEnabledBackingField;
        private OfmPointType selectedShapeType;

        internal CompoundValueViewModel<string> ViewModel { get; }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabledBackingField;
            }
            set
            {
                // Notifies even when the value is unchanged. IsEditable and SelectedShapeType are
                // announced because the view's edit state depends on this flag.
                this.isEnabledBackingField = value;
                this.OnPropertyChanged("IsEditable");
                this.OnPropertyChanged("SelectedShapeType");
            }
        }

        public MarkerTypeValueItem(string propertyName, CompoundValueViewModel<string> viewModel,
            IEnumerable<OfmPointType> shapeTypes = null)
            : base(propertyName)
        {
            ViewModel = viewModel;
            viewModel.PropertyChanged += ViewModelOnPropertyChanged;
            this.selectedShapeType = viewModel.Value.Parse();
            // Saving stores the enum name as the custom value; for example, OfmPointType.Circle
            // becomes "Circle".
            this.Save = (l) =>
            {
                viewModel.CustomValue = l.ToString();
            };

            this.IsEnabled = !viewModel.IsDefaultValue;

            // A non-empty list is stored as given.
            if (shapeTypes == null || !shapeTypes.Any())
            {
                this.ShapeTypes = DefaultOfmPointTypes;
            }
            else
            {
                this.ShapeTypes = shapeTypes;
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the default flag is followed here. Other view model changes, such as a new
            // custom value, do not refresh SelectedShapeType.
            if (e.PropertyName == "IsDefaultValue")
            {
                IsEnabled = !ViewModel.IsDefaultValue;
            }
        }

        public IEnumerable<OfmPointType> ShapeTypes { get; private set; }

        public OfmPointType SelectedShapeType
        {
            get
            {
                return this.selectedShapeType;
            }
            set
            {
                if (value == this.selectedShapeType)
                {
                    return;
                }
                // While disabled, the shape still changes locally but is not saved to the view
                // model.
                if (this.IsEditable)
                {
                    this.Save(value);
                }
                this.selectedShapeType = value;
                this.OnPropertyChanged("SelectedShapeType");
            }
        }

        public bool IsEditable
        {
            get
            {
                return this.Save != null && this.IsEnabled;
            }
        }

        public Action<OfmPointType> Save { get; set; }

        public override void Dispose()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        }
    }
}
