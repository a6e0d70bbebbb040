namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of PipeBase    /// </summary>    
public partial interface IImplPipeBase :
         IImplNamedItem,
         System.IEquatable<IImplNamedItem>,
         System.IEquatable<IImplPipeBase>
 {
        
        /// <summary>
        /// The AnnulusFlow property of PipeBase.
        /// </summary>
        [DefaultValue(false)]
        bool AnnulusFlow
        {
            // Defaults to false; InnerPipeOutsideDiameter, OuterPipeInsideDiameter and
            // OuterPipeWallThickness all start as NaN whatever this flag holds.
            get;
            set;
        }

        /// <summary>
        /// The CatalogLabel property.
        /// </summary>
        [DefaultValue("")]
        string CatalogLabel
        {
            get;
            set;
        }

        /// <summary>
        /// The CatalogName property.
        /// </summary>
        [DefaultValue("")]
        string CatalogName
        {
            get;
            set;
        }

        /// <summary>
        /// The HeatTransfer property.
        /// </summary>
        IImplPipeHeatTransfer HeatTransfer
        {
            // Reference property with no default attribute, so its unset value is whatever the
            // implementation returns.
            get;
            set;
        }

        /// <summary>
        /// The InnerDiameter property of PipeBase.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double InnerDiameter
        {
            // NaN marks an unset diameter; check with double.IsNaN, since NaN compares unequal
            // even to itself.
            get;
            set;
        }

        /// <summary>
        /// The InnerPipeOutsideDiameter property of PipeBase.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double InnerPipeOutsideDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// The Length property of PipeBase.
        /// </summary>
        [UnitMeasurementAttribute("Length"),
        DefaultValue(double.NaN)]
        double Length
        {
            // "Length" unit key; unlike the diameters here it does not use the "Inside_Diameter"
            // key.
            get;
            set;
        }

        /// <summary>
        /// The OuterPipeInsideDiameter property of PipeBase.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double OuterPipeInsideDiameter
        {
            get;
            set;
        }

        /// <summary>
        /// The OuterPipeWallThickness property of PipeBase.
        /// </summary>
        [UnitMeasurementAttribute("Tube_Wall_Thickness"),
        DefaultValue(double.NaN)]
        double OuterPipeWallThickness
        {
            get;
            set;
        }

        /// <summary>
        /// The Roughness property of PipeBase.
        /// </summary>
        [UnitMeasurementAttribute("Absolute_Roughness"),
        DefaultValue(double.NaN)]
        double Roughness
        {
            // "Absolute_Roughness" is the unit key for this value; NaN is the unset default.
            get;
            set;
        }

        /// <summary>
        /// The WallThickness property of PipeBase.
        /// </summary>
        [UnitMeasurementAttribute("Tube_Wall_Thickness"),
        DefaultValue(double.NaN)]
        double WallThickness
        {
            // Both wall-thickness properties use the "Tube_Wall_Thickness" unit key.
            get;
            set;
        }
}
}
