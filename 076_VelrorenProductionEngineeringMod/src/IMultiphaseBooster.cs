/*
 * Declares a booster with power and pressure values, a list of BoosterParameterBag children and a
 * SelectedParameterBag association.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IMultiphaseBooster
    {
        #region Fields
        [ModelChild()]
		IDomainObjectCollection<BoosterParameterBag> DefinedParameterBags { get; }
        
        [ModelProperty()]
        double Power { get; set; }
        
        /// <summary>
        /// Pressure, PressureDifferential and PressureRatio are stored side by side with no check
        /// between them.
        /// </summary>
        [ModelProperty()]
        double Pressure { get; set; }
        
        [ModelProperty()]
        double PressureDifferential { get; set; }
        
        [ModelProperty()]
        double PressureRatio { get; set; }
        
        /// <summary>
        /// Nothing here requires the selected bag to be one of DefinedParameterBags.
        /// </summary>
        [ModelAssociationWithNuTrace()]
        BoosterParameterBag SelectedParameterBag { get; set; }
        #endregion
    }
}
