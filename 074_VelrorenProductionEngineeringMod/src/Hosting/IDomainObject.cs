using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// A domain object is an object bound to the currently loaded model.
    /// </summary>
    public interface IDomainObject
    {
        /// <summary>
        /// Gets/Sets the implementation object.
        /// </summary>
        IDomainObjectImpl Implementation { get; set; }

        /// <summary>
        /// Whether or not this object is good.
        /// 
        /// if it is associated with a valid IDomainObjectimpl.
        /// </summary>
        bool IsGood { get; }

        /// <summary>
        /// Gets the data source in which the object's data are stored.
        /// </summary>
        INuDataSource DataSource { get; }

        /// <summary>
        /// Gets the facade accessor to this object.
        /// </summary>
        IFacadeAccessor FacadeAccessor { get; }
    }
}
