using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// interface to return the number of records in a geographic region.
    /// </summary>
    public interface ISpatialCount
    {
        #region Methods

        /// <summary>
        /// GetCount counts within the given extent; SpatialCount takes no extent.
        /// </summary>
        int GetCount(IExtent extent);
        
        int SpatialCount { get; }

        #endregion


    }
}
