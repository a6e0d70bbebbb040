namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// A row buffer of an <see cref="IResultSet"/>, filled by ordinal and handed to Insert.
    /// </summary>
    public interface IUpdatableRecord
    {
        void SetValue(int ordinal, object value);
        int SetValues(object[] values);
    }
}
