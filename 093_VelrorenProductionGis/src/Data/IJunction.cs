/*
 * Declares a network junction with an id, name and category, a ShapeRecord value, a NODE, SOURCE
 * or SINK type, events for id, name and value changes, and an untyped Custom slot.
 */
using System;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a class that represents an edge junction
	/// </summary>
    [ComVisible(false)]
    public interface IJunction : IIdentifier
	{
        #region Properties

		ShapeRecord Value
		{
			set;
			get;
		}

	    /// <summary>
	    /// Write-only, like IEdge.BackDoorValue.
	    /// </summary>
	    ShapeRecord BackDoorValue
		{
			set;
		}

		ShapeRecord OldValue
		{
			get;
		}

		JunctionType Type
		{
			set;
			get;
		}

        #endregion

        #region Events

        event EventHandler<StringEventArgs> OnIdChanged;

        event EventHandler<StringEventArgs> OnNameChanged;

		event EventHandler<StringEventArgs> OnValueChanged;

        #endregion

        #region Custom setting

		object Custom
		{
			set;
			get;
		}

		#endregion

    }
}
