/*
 * Declares a record set whose shapes, field lists and field values come from callbacks the caller
 * sets. Its renderers are held as untyped objects, and it inherits record events from
 * IRecordManager and field selection from IFieldSelectableSet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for non-trival user defined record set
	/// </summary>
    [ComVisible(false)]
    public interface ICustomRecordSet : IFieldSelectableSet, IRecordManager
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

		List<IField> Fields
		{
			get;
			set;
		}

		#endregion

        #region Methods

		IField FindField(string name);

		#endregion

        #region Callback Handlers

		/// <summary>
		/// The delegate takes a record id and returns that record's IShape, so shapes are resolved
		/// by id through whatever the caller assigns here.
		/// </summary>
		ShapeFactoryCallBack ShapeFactory
		{
			get;
			set;	
		}

		GetFieldsCallBack FieldsFactory
		{
			get;
			set;
		}

		GetFieldValueCallBack FieldValueFactory
		{
			get;
			set;
		}

		#endregion

        #region Service Call Flags

		bool Editable
		{
			set;
			get;
		}

		#endregion

    }
}
