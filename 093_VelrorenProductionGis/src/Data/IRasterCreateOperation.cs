/*
 * Declares the settings shared by raster creation methods: a read-only method type, an extent, a
 * cell size, a cell count and a UseCount flag.
 */
using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Interface for Raster Create operations.
    /// </summary>
    public interface IRasterCreateOperation
    {
        #region Properties

        RasterCreateMethodType Type { get; }

        double CellSize { get; set; }

        int CellCount { get; set; }

        bool UseCount { get; set; }

        IExtent Extent { get; set; }

        #endregion 
    }
}
