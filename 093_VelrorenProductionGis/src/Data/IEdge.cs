/*
 * Declares a network edge between a from and a to Junction. The edge carries a ShapeRecord value,
 * a type and a flow direction, raises change events for value, name and id, and has an untyped
 * Custom slot.
 */
using System;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for class that represents an directed ege
	/// </summary>
    [ComVisible(false)]
    public interface IEdge : IIdentifier
	{
        #region Properties

		Junction FromJunction
		{
			get;
			set;
		}

		Junction ToJunction
		{
			get;
			set;
		}

		ShapeRecord Value
		{
			get;
			set;
		}

		ShapeRecord OldValue
		{
			get;
		}

	    /// <summary>
	    /// This property is write-only and OldValue is read-only, so neither can be round-tripped
	    /// through this interface alone.
	    /// </summary>
	    ShapeRecord BackDoorValue
		{
			set;
		}

		EdgeType Type
		{
			get;
			set;
		}

		EdgeFlowType Direction
		{
			get;
			set;
		}

        #endregion

        #region Events

        event EventHandler<StringEventArgs> OnValueChanged;

        event EventHandler<StringEventArgs> OnNameChanged;

        event EventHandler<StringEventArgs> OnIdChanged;

        #endregion

		bool HasMultiPointShape { get; set; }

        #region Custom setting

		object Custom
		{
			set;
			get;
		}

		#endregion

    }
}
