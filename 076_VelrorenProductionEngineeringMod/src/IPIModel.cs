/*
 * Declares separate gas and liquid PI values, an IsGasModel flag, and two Vogel options, one for
 * below bubble point and one for water cut.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPIModel
    {
        #region Fields
        /// <summary>
        /// Both PI values are stored whatever IsGasModel holds.
        /// </summary>
        [ModelProperty()]
        double GasPI { get; set; }
        
        [ModelProperty()]
        bool IsGasModel { get; set; }
        
        [ModelProperty()]
        double LiquidPI { get; set; }
        
        [ModelProperty()]
        bool UseVogelBelowBubblepoint { get; set; }
        
        [ModelProperty()]
        bool UseVogelWaterCutCorrection { get; set; }
        #endregion
    }
}
