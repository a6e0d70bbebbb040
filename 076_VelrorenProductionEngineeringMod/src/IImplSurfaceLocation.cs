using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The surface location contains information pointing to the physical location information 
    /// of a surface network.
    /// </summary>
    public interface IImplSurfaceLocation : IImplEquipmentLocation
    {
        /// <summary>
        /// The height of the sea surface level in refrence to the surface elevation (for offshore well)
        /// </summary>
        [UnitMeasurement("Elevation")]
        [DefaultValue(double.NaN)]
        double Height { get; set; }

        /// <summary>
        /// Physical Latitude
        /// </summary>
        [UnitMeasurement("Latitude")]
        [DefaultValue(double.NaN)]
        double PhysicalLatitude { get; set; }
       
        /// <summary>
        /// Physical Longitude
        /// </summary>
        [UnitMeasurement("Longitude")]
        [DefaultValue(double.NaN)]
        double PhysicalLongitude { get; set; }
     
        /// <summary>
        /// Schematic Latitude
        /// </summary>
        [UnitMeasurement("Latitude")]
        [DefaultValue(double.NaN)]
        double SchematicLatitude { get; set; }
      
        /// <summary>
        /// Schematic Longitude
        /// </summary>
        [UnitMeasurement("Longitude")]
        [DefaultValue(double.NaN)]
        double SchematicLongitude { get; set; }
    }
}
