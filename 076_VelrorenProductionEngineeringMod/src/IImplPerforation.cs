namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    
    
    /// <summary>
    /// The interface that provides access properties of Perforation    /// </summary>    
public partial interface IImplPerforation :
         IImplFluidLink,
         System.IEquatable<IImplFluidLink>,
         System.IEquatable<IImplPerforation>
 {
        
        /// <summary>
        /// The Diameter property of Perforation.
        /// </summary>
        [UnitMeasurementAttribute("Perforation_Diameter"),
        DefaultValue(double.NaN)]
        double Diameter
        {
            // NaN is the declared default, so an unset diameter reads as NaN, not zero; test it
            // with double.IsNaN, because NaN never compares equal to anything, itself included.
            get;
            set;
        }

        /// <summary>
        /// The FluidEntryType property.
        /// </summary>
        [DefaultValue(FluidEntryType.SinglePoint)]
        FluidEntryType FluidEntryType
        {
            // The default is the enum member SinglePoint rather than a sentinel, so an unset value
            // cannot be told apart from one set explicitly to SinglePoint.
            get;
            set;
        }

        /// <summary>
        /// The GeometryProfileType property.
        /// </summary>
        [DefaultValue(GeometryProfileType.Vertical)]
        GeometryProfileType GeometryProfileType
        {
            get;
            set;
        }

        /// <summary>
        /// The Length property of Perforation.
        /// </summary>
        [UnitMeasurementAttribute("Length"),
        DefaultValue(double.NaN)]
        double Length
        {
            // The unit key here is the generic "Length", while Diameter and PenetrationDepth use
            // their own perforation-specific keys, so this value converts like any other length.
            get;
            set;
        }

        /// <summary>
        /// The PenetrationDepth property of Perforation.
        /// </summary>
        [UnitMeasurementAttribute("Penetration_Depth"),
        DefaultValue(double.NaN)]
        double PenetrationDepth
        {
            get;
            set;
        }

        /// <summary>
        /// The PhaseAngle property of Perforation.
        /// </summary>
        [UnitMeasurementAttribute("Plane_Angle"),
        DefaultValue(double.NaN)]
        double PhaseAngle
        {
            get;
            set;
        }

        /// <summary>
        /// The SandGrainSize property of Perforation.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter"),
        DefaultValue(double.NaN)]
        double SandGrainSize
        {
            // The grain size uses the "Inside_Diameter" unit key, so it converts with the same
            // unit as pipe inner diameters.
            get;
            set;
        }

        /// <summary>
        /// The SandProductionRatio property of Perforation.
        /// </summary>
        [UnitMeasurementAttribute("Salinity"),
        DefaultValue(double.NaN)]
        double SandProductionRatio
        {
            // The ratio is tagged with the "Salinity" unit key, so any conversion follows that
            // quantity's units; a change of key changes the stored scale.
            get;
            set;
        }

        /// <summary>
        /// The ShotDensity property of Perforation.
        /// </summary>
        [UnitMeasurementAttribute("Perforation_Shot_Density"),
        DefaultValue(double.NaN)]
        double ShotDensity
        {
            // NaN marks an unset shot density; callers must check for it before using the value in
            // arithmetic, because NaN carries through every result.
            get;
            set;
        }
}
}
