/*
 * Mutable collection of links to boundary conditions, replaceable as a whole.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    public interface IResetBoundaryConditionsClientResponse {
        ICollection<IWebApiLink> BoundaryConditions { get; set; }
    }
}
