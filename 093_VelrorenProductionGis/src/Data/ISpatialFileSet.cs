using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a spatial file set
	/// </summary>
	[ComVisible(false)]
	public interface ISpatialFileSet: ISet, IIdentifier, IShape
	{
        #region Properties

		/// <summary>
		/// The path to the shape file
		/// </summary>
		string Path
		{
			get;
			set;
		}

		/// <summary>
		/// The extent of this shapefile
		/// </summary>
		IExtent Extent
		{
            get;
            set;
        }

        object Custom
        {
            get;
			set;
        }

		SpatialFileType FileType
		{
			get;
			set;
		}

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

        IField KeyField { get; set; }

        IField NameField { get; set; }
      #endregion

        #region Methods

        IField FindField(string name);

        #endregion

        #region Service Call Flags
		/// <summary>
		/// MaxItems, ExpectedCount and ToleranceReduction are limits for loading the file.
		/// </summary>
		int MaxItems
		{
			get; set;
		}
		int ExpectedCount
		{
			get; set;
		}
		double ToleranceReduction
		{
			get; set;
		}
        #endregion
    }
}
