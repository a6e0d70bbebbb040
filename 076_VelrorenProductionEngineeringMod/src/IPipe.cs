/*
 * Declares a pipe's EnterOD flag and its Network association, the counterpart of INetwork's Pipes
 * collection.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPipe
    {
        #region Fields
        [ModelProperty()]
        bool EnterOD { get; set; }
        
        [ModelAssociation()]
        Network Network { get; set; }
        #endregion
    }
}
