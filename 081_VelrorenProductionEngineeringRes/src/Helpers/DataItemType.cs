namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    /// <summary>
    /// Kind of a stored data item.
    /// </summary>
    public enum DataItemType
    {
        Tubular,     // table
        Binary,      // Image
        Scalar       // Int32, String, Bool...
    }
}
