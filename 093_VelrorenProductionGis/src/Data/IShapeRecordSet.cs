/*
 * Declares a record set whose records each carry geometry. It combines spatial, selectable, extent
 * and shape interfaces with symbol, label and selection renderers, tip fields, flagging by record
 * or field value, and Z, measure and grounding settings.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Defines the interface which contains attributes and also an geometry shape
    /// for each record in the set
    /// </summary>
    [ComVisible(false)]
    public interface IShapeRecordSet : IRecordSet, IHyperLinked, ISpatialFieldSet, IFieldSet, ISpatialSet, IExtent, IShape, ISelectableSet
    {
        #region Properties

        object SymbolRenderer
		{
			get;
			set;
		}

		object LabelRenderer
		{
			get;
			set;
		}

		object SelectionRenderer
		{
			get;
			set;
		}

		List<IField> TipFields
		{
			get;
			set;
		}

		bool LabelDisplayed
		{
			get;
			set;
		}

        bool Flagged
        {
            get;
            set;
        }

        FontSymbol FlagSymbol
        {
            get;
            set;
        }

        #endregion


        #region Methods

        /// <summary>
        /// These four methods have the same signatures as those of IFlaggable, but this interface
        /// does not extend IFlaggable, so an instance is an IFlaggable only if its class also
        /// declares it.
        /// </summary>
        void Flag(IRecord record);

        void UnFlag(IRecord record);

        void Flag(FieldValue fieldValue);

        void UnFlag(FieldValue fieldValue);

        #endregion


        #region custom settings

        bool ZGrounded { get; set; }

        #endregion

        #region Geometry calculation

        bool Measured { get; set; }

        bool ZAware { get; set; }

        #endregion
    }
}
