namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A shape record that belongs to one time step, given by its historical field.
    /// </summary>
    public interface IHistoricalShapeRecord : IShapeRecord, IHistoricalRecord
    {
    }
}
