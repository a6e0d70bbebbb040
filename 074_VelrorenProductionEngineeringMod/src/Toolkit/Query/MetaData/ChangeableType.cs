namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Specifies how a property or relation may be modified.
    /// </summary>
    public enum ChangeableType
    {
        /// <summary>
        /// It may not be changed.
        /// </summary>
        ReadOnly = 0,
        /// <summary>
        /// It may be changed once after the object is created.
        /// </summary>
        WriteOnce = 1,
        /// <summary>
        /// It may be changed freely.
        /// </summary>
        ReadWrite = 2,
        /// <summary>
        /// It may be changed by the system but not by applications.
        /// </summary>
        Volatile = 3,
    }
}
