/*
 * Declares pipe geometry: length, inner diameter, wall thickness, roughness, catalog name and
 * label, an annulus flow flag with inner and outer pipe dimensions, and a PipeHeatTransfer child.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IPipeBase
    {
        #region Fields
        [ModelProperty()]
        bool AnnulusFlow { get; set; }
        
        [ModelProperty()]
        string CatalogLabel { get; set; }
        
        [ModelProperty()]
        string CatalogName { get; set; }
        
        /// <summary>
        /// Unlike the collection children elsewhere, this ModelChild is a single object with a
        /// setter, so the whole object can be replaced.
        /// </summary>
        [ModelChild()]
		PipeHeatTransfer HeatTransfer { get; set; }
        
        [ModelProperty()]
        double InnerDiameter { get; set; }
        
        /// <summary>
        /// The inner and outer pipe dimensions are stored whatever AnnulusFlow holds.
        /// </summary>
        [ModelProperty()]
        double InnerPipeOutsideDiameter { get; set; }
        
        [ModelProperty()]
        double Length { get; set; }
        
        [ModelProperty()]
        double OuterPipeInsideDiameter { get; set; }
        
        [ModelProperty()]
        double OuterPipeWallThickness { get; set; }
        
        [ModelProperty()]
        double Roughness { get; set; }
        
        [ModelProperty()]
        double WallThickness { get; set; }
        #endregion
    }
}
