/*
 * Adds renderer, tip-field and label settings to an animatable set that also acts as a selectable,
 * flaggable, hyperlinked field set.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// An animatable set of shape records.
    /// </summary>
    [ComVisible(false)]
    public interface IAnimatableShapeRecordSet : IAnimatableSet, ISpatialFieldSet, IFieldSet, ISpatialSet, ISet, IExtent, IShape, IFlaggable, IFlagged, IHyperLinked, ISelectableSet, IIdentifier
    {
        /// <summary>
        /// Typed as object, so any value compiles here.
        /// </summary>
        object SymbolRenderer { get; set; }

        List<IField> TipFields { get; set; }

        bool LabelDisplayed { get; set; }
    }
}
