namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Provides threading lock context.
    /// </summary>
    public interface ILockObjectProvider
    {
        /// <summary>
        /// Gets the lock object.
        /// </summary>
        object LockObject { get; }
    }
}
