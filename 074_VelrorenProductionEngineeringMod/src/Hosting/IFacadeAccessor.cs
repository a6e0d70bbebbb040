using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines the common interface of facade accessor.
    /// </summary>
    public interface IFacadeAccessor : IFacadeFactory
    {
        /// <summary>
        /// Gets the domain object host.
        /// </summary>
        IDomainObjectHost Host { get; }

        /// <summary>
        /// Gets an object with implementation null.
        /// </summary>
        IDomainObject NullObject { get; }
    }
}
