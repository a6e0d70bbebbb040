using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Defines the interface which contains attributes and also an geometry shape
    /// for a shape record set
    /// </summary>
    public interface IShapeRecord : IRecord
    {
        #region Properties

        /// <summary>
        /// ShapeField is the field that holds the geometry inside the record.
        /// </summary>
        IField ShapeField { get; }

        bool Measured { get; set; }

        /// <summary>
        /// Measured and ZAware say whether the points carry M and Z values.
        /// </summary>
        bool ZAware { get; set; }

        #endregion

    }
}
