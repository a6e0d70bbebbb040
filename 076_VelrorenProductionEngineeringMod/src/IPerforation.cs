namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    /// <summary>
    /// Geometry and sand inputs for a perforation used in skin and sand calculations.
    /// </summary>
    public interface IPerforation
    {
        #region Fields
        /// <summary>
        /// Diameter of the perforation
        /// </summary>
        [ModelProperty()]
        double Diameter { get; set; }
        
        /// <summary>
        /// Type of fluid entry in the perforation
        /// </summary>
        [ModelProperty()]
        FluidEntryType FluidEntryType { get; set; }
        
        /// <summary>
        /// Profile with the variability in the shape of the perforation.
        /// </summary>
        [ModelProperty()]
        GeometryProfileType GeometryProfileType { get; set; }
        
        /// <summary>
        /// Length of the perforation.
        /// </summary>
        [ModelProperty()]
        double Length { get; set; }
        
        /// <summary>
        /// Depth of the perforation.
        /// </summary>
        [ModelProperty()]
        double PenetrationDepth { get; set; }
        
        /// <summary>
        /// Angle between the direction of one perforation and the next one in the same vertical plane.
        /// </summary>
        [ModelProperty()]
        double PhaseAngle { get; set; }
        
        /// <summary>
        /// Sand Grain size used in the skin computation. If the user doesn't provide the average (d50), this value is not used.
        /// </summary>
        [ModelProperty()]
        double SandGrainSize { get; set; }
        
        /// <summary>
        /// Ratio of the sand production per unit time to the reservoir flow rate through the perforation during depletion of the reservoir.
        /// </summary>
        [ModelProperty()]
        double SandProductionRatio { get; set; }
        
        /// <summary>
        /// Density or number of perforations per unit length in a string of pipe.
        /// </summary>
        [ModelProperty()]
        double ShotDensity { get; set; }
        #endregion
    }
}
