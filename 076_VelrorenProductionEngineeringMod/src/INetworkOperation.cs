/*
 * Declares read-only capability flags for a network operation and the name of a property for a VPC
 * warning; none of its members carries a model attribute.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface INetworkOperation
    {
        #region Fields
        bool UseSurfaceBoundaryConditions { get; }

        bool CanPublishBoundaryActiveStatus { get; }
        
        bool CanPublishInitialConditions { get; }

        string VpcWarningPropertyName { get; }
        #endregion
    }
}
