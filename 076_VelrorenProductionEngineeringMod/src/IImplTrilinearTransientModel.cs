using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Trilinear flow model for modeling transient flow with hydraulic fractures.
    /// </summary>
    public interface IImplTrilinearTransientModel : IImplCompletionModel
    {
        /// <summary>
        /// Calculate Skin
        /// </summary>
        [DefaultValue(false)]
        bool CalcSkin { get; set; }
        
        /// <summary>
        /// Property <c>CalculationType</c>
        /// </summary>
        [DefaultValue(IprCalculationType.ConstantPressure)]
        IprCalculationType CalculationType { get; set; }
        
        /// <summary>
        /// Distance to rest of Reservoir
        /// </summary>
        [UnitMeasurement("Length")]
        [DefaultValue(double.NaN)]
        double DistanceToBoundary { get; set; }
        
        /// <summary>
        /// Hydraulic Fracture Compressibility
        /// </summary>
        [UnitMeasurement("Compressibility")]
        [DefaultValue(double.NaN)]
        double HydraulicFracCompressibility { get; set; }

        /// <summary>
        /// Largest distance to the edge of any individual hydraulic fracture.
        /// </summary>
        [UnitMeasurement("Length")]
        [DefaultValue(double.NaN)]
        double HydraulicFracHalf { get; set; }
        
        /// <summary>
        /// Hydraulic Fracture Permeability
        /// </summary>
        [UnitMeasurement("Permeability")]
        [DefaultValue(double.NaN)]
        double HydraulicFracPerm { get; set; }

        /// <summary>
        /// Hydraulic Fracture Porosity
        /// </summary>
        [UnitMeasurement("Porosity")]
        [DefaultValue(double.NaN)]
        double HydraulicFracPorosity { get; set; }

        /// <summary>
        /// Hydraulic Fracture Width
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [DefaultValue(double.NaN)]
        double HydraulicFracWidth { get; set; }
        
        /// <summary>
        /// Inner Reservoir Compressibility
        /// </summary>
        [UnitMeasurement("Compressibility")]
        [DefaultValue(double.NaN)]
        double InnerResCompressibility { get; set; }
        
        /// <summary>
        /// Inner Reservoir Permeability
        /// </summary>
        [UnitMeasurement("Permeability")]
        [DefaultValue(double.NaN)]
        double InnerResPerm { get; set; }

        /// <summary>
        /// Inner Reservoir Porosity
        /// </summary>
        [UnitMeasurement("Porosity")]
        [DefaultValue(double.NaN)]
        double InnerResPorosity { get; set; }

        /// <summary>
        /// Is Gas Model
        /// </summary>
        [DefaultValue(false)]
        bool IsGasModel { get; set; }
        
        /// <summary>
        /// The number of hydraulic fractures.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [DefaultValue(int.MinValue)]
        int NumHydraulicFrac { get; set; }

        /// <summary>
        /// Outer Reservoir Compressibility
        /// </summary>
        [UnitMeasurement("Compressibility")]
        [DefaultValue(double.NaN)]
        double OuterResCompressibility { get; set; }

        /// <summary>
        /// Outer Reservoir Permeability
        /// </summary>
        [UnitMeasurement("Permeability")]
        [DefaultValue(double.NaN)]
        double OuterResPerm { get; set; }

        /// <summary>
        /// Outer Reservoir Porosity
        /// </summary>
        [UnitMeasurement("Porosity")]
        [DefaultValue(double.NaN)]
        double OuterResPorosity { get; set; }

        /// <summary>
        /// Reservoir Thickness
        /// </summary>
        [UnitMeasurement("Reservoir_Distance")]
        [DefaultValue(double.NaN)]
        double ReservoirThickness { get; set; }

        /// <summary>
        /// Time
        /// </summary>
        [UnitMeasurement("Time")]
        [DefaultValue(double.NaN)]
        double Time { get; set; }
        
        /// <summary>
        /// If true, then vogel's empirical relation is used to correct for the pressure drop inside the reservoir below the current bubble point pressure. Only valid for VLP Properties flows
        /// </summary>
        [DefaultValue(false)]
        bool UseVogelBelowBubblePoint { get; set; }

        /// <summary>
        /// If true, then vogel's empirical relation is used to correct for the IPR relation. Strongly suggested if reservoir water cut is larger than 70% 
        /// </summary>
        [DefaultValue(false)]
        bool UseVogelWaterCutCorrection { get; set; }
    }
}
