namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Interface to point to a field.
    /// </summary>
    public interface IRasterCreateField
    {
        #region Properties

        /// <summary>
        /// Names the input field whose values feed the raster.
        /// </summary>
        string FieldName { get; set; }

        #endregion
    }
}
