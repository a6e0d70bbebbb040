using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Defines the interface for a class represents a symbol and a geometry shape
    /// </summary>
    public interface IShapeSymbol

    {
        #region Properties

        /// <summary>
        /// Property names are plain strings, so calling HasProperty first avoids asking for a name
        /// the symbol lacks.
        /// </summary>
        IShape Shape { get; set; }

        ISymbol Symbol { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Set the property of the symbol
        /// </summary>
        /// <param name="propertyName">Name of the property to be set</param>
        /// <param name="value">Value of the property to be set</param>
        void SetProperty(string propertyName, object value);

        /// <summary>
        /// Get the property value of the symbol
        /// </summary>
        /// <param name="propertyName">Name of the property to be get</param>
        /// <returns>Value of the property</returns>
        object GetProperty(string propertyName);

        /// <summary>
        /// Whether there is such a property for the symbol
        /// </summary>
        /// <param name="propertyName">Name of the property to test</param>
        /// <returns>Whether has the property or not</returns>
        bool HasProperty(string propertyName);

        #endregion
    }
}
