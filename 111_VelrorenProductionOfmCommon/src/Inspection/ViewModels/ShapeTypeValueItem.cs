// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// A choice of marker shape among a list (the default list when none or an empty one is
    /// given). A new shape is saved first while the item is editable (enabled, with a Save action)
    /// and kept after; choosing the current one does nothing.
    /// </summary>
    public class ShapeTypeValueItem : BaseItem
    {
        public static readonly IEnumerable<OfmPointType> DefaultOfmPointTypes = MarkerTypeValueItem.DefaultOfmPointTypes;

        private OfmPointType selectedShapeType;

        public ShapeTypeValueItem(string propertyName, OfmPointType selectedShapeType, IEnumerable<OfmPointType> shapeTypes = null, bool isEnabled = true)
            : base(propertyName)
        {
            this.selectedShapeType = selectedShapeType;
            ShapeTypes = shapeTypes == null || !shapeTypes.Any() ? DefaultOfmPointTypes : shapeTypes;
            IsEnabled = isEnabled;
        }

        /// <summary>An item for a shape kept as a default-or-custom name (selected is its shape).</summary>
        public ShapeTypeValueItem(string propertyName, CompoundValueViewModel<string> shapeType, OfmPointType selectedShapeType, IEnumerable<OfmPointType> shapeTypes, bool isEnabled = true)
            : this(propertyName, selectedShapeType, shapeTypes, isEnabled)
        {
        }

        public IEnumerable<OfmPointType> ShapeTypes { get; }

        public OfmPointType SelectedShapeType
        {
            get { return selectedShapeType; }
            set
            {
                if (value == selectedShapeType)
                {
                    return;
                }

                if (IsEditable)
                {
                    Save(value);
                }

                selectedShapeType = value;
                OnPropertyChanged(nameof(SelectedShapeType));
            }
        }

        public bool IsEnabled { get; }

        public bool IsEditable => IsEnabled && Save != null;

        public Action<OfmPointType> Save { get; set; }
    }
}
