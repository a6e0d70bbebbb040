/*
 * Declares a packer by a single settable Length; no units or bounds are set here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPacker
    {
        #region Fields
        [ModelProperty()]
        double Length { get; set; }
        #endregion
    }
}
