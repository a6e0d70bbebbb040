/*
 * Declares how a booster is turned into keyword text: ToKeywords builds a string from an
 * ISubcodeProvider and ambient temperature and velocity, and MainCode exposes a string code
 * alongside it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IMultiphaseBoosterKeywordConverter
    {
        #region Methods
        string ToKeywords(ISubcodeProvider subcodeProvider, double ambientTemp, double ambientVelocity);
        #endregion
        #region Properties
        string MainCode { get; }
        #endregion
    }
}
