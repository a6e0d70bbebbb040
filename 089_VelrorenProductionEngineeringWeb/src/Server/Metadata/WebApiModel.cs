using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiModel data type describes the metadata for a Model resource.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiModel : WebApiType, IWebApiModel
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#Model_2017.1";

      /// <summary>
      /// Gets a property definition for the "AirTemperature" property of the data type.
      /// </summary>
      public IWebApiProperty AirTemperature => GetProperty("AirTemperature");

      /// <summary>
      /// Gets a property definition for the "FluidType" property of the data type.
      /// </summary>
      public IWebApiProperty FluidType => GetProperty("FluidType");

      /// <summary>
      /// Gets a property definition for the "Name" property of the data type.
      /// </summary>
      public IWebApiProperty Name => GetProperty("Name");

      /// <summary>
      /// Gets a property definition for the "NetTopKeywords" property of the data type.
      /// </summary>
      public IWebApiProperty NetTopKeywords => GetProperty("NetTopKeywords");

      /// <summary>
      /// Gets a property definition for the "NetBottomKeywords" property of the data type.
      /// </summary>
      public IWebApiProperty NetBottomKeywords => GetProperty("NetBottomKeywords");

      /// <summary>
      /// Gets a property definition for the "NetMaxIterations" property of the data type.
      /// </summary>
      public IWebApiProperty NetMaxIterations => GetProperty("NetMaxIterations");

      /// <summary>
      /// Gets a property definition for the "NetTolerance" property of the data type.
      /// </summary>
      public IWebApiProperty NetTolerance => GetProperty("NetTolerance");

      /// <summary>
      /// Gets a property definition for the "AdvancedWellTolerance" property of the data type.
      /// </summary>
      public IWebApiProperty AdvancedWellTolerance => GetProperty("AdvancedWellTolerance");

      /// <summary>
      /// Gets a property definition for the "NetSolver" property of the data type.
      /// </summary>
      public IWebApiProperty NetSolver => GetProperty("NetSolver");

      /// <summary>
      /// Gets a property definition for the "UseWellCurves" property of the data type.
      /// </summary>
      public IWebApiProperty UseWellCurves => GetProperty("UseWellCurves");

      /// <summary>
      /// Gets a property definition for the "SingleBranchKeywords" property of the data type.
      /// </summary>
      public IWebApiProperty SingleBranchKeywords => GetProperty("SingleBranchKeywords");

      /// <summary>
      /// Gets a property definition for the "AtmosphericPressure" property of the data type.
      /// </summary>
      public IWebApiProperty AtmosphericPressure => GetProperty("AtmosphericPressure");

      /// <summary>
      /// Gets a property definition for the "GeothermalGradient" property of the data type.
      /// </summary>
      public IWebApiProperty GeothermalGradient => GetProperty("GeothermalGradient");

      /// <summary>
      /// Gets a property definition for the "SeawaterSurfaceTemperature" property of the data type.
      /// </summary>
      public IWebApiProperty SeawaterSurfaceTemperature => GetProperty("SeawaterSurfaceTemperature");

      /// <summary>
      /// Gets a property definition for the "SeaWaterGradientType" property of the data type.
      /// </summary>
      public IWebApiProperty SeaWaterGradientType => GetProperty("SeaWaterGradientType");

      /// <summary>
      /// Gets a property definition for the "WindSpeed" property of the data type.
      /// </summary>
      public IWebApiProperty WindSpeed => GetProperty("WindSpeed");

      /// <summary>
      /// Gets a property definition for the "SoilConductivity" property of the data type.
      /// </summary>
      public IWebApiProperty SoilConductivity => GetProperty("SoilConductivity");

      /// <summary>
      /// Gets a property definition for the "SoilType" property of the data type.
      /// </summary>
      public IWebApiProperty SoilType => GetProperty("SoilType");

      /// <summary>
      /// Gets a property definition for the "FluidPackage" property of the data type.
      /// </summary>
      public IWebApiProperty FluidPackage => GetProperty("FluidPackage");

      /// <summary>
      /// Gets a property definition for the "EoS" property of the data type.
      /// </summary>
      public IWebApiProperty EoS => GetProperty("EoS");

      /// <summary>
      /// Gets a property definition for the "ViscosityCorrelation" property of the data type.
      /// </summary>
      public IWebApiProperty ViscosityCorrelation => GetProperty("ViscosityCorrelation");

      /// <summary>
      /// Gets a property definition for the "ShowAllComponents" property of the data type.
      /// </summary>
      public IWebApiProperty ShowAllComponents => GetProperty("ShowAllComponents");

      /// <summary>
      /// Gets a property definition for the "CharacterizationSystem" property of the data type.
      /// </summary>
      public IWebApiProperty CharacterizationSystem => GetProperty("CharacterizationSystem");

      /// <summary>
      /// Gets a property definition for the "AcfCorrelation" property of the data type.
      /// </summary>
      public IWebApiProperty AcfCorrelation => GetProperty("AcfCorrelation");

      /// <summary>
      /// Gets a property definition for the "CriticalPropCorrelation" property of the data type.
      /// </summary>
      public IWebApiProperty CriticalPropCorrelation => GetProperty("CriticalPropCorrelation");

      /// <summary>
      /// Gets a property definition for the "VolumeShiftCorrelation" property of the data type.
      /// </summary>
      public IWebApiProperty VolumeShiftCorrelation => GetProperty("VolumeShiftCorrelation");

      /// <summary>
      /// Gets a property definition for the "ThermalCoefficientsCorrelation" property of the data type.
      /// </summary>
      public IWebApiProperty ThermalCoefficientsCorrelation => GetProperty("ThermalCoefficientsCorrelation");

      /// <summary>
      /// Gets a property definition for the "BICsCorrelation" property of the data type.
      /// </summary>
      public IWebApiProperty BICsCorrelation => GetProperty("BICsCorrelation");

      /// <summary>
      /// Gets a property definition for the "UserDefinedBICs" property of the data type.
      /// </summary>
      public IWebApiProperty UserDefinedBICs => GetProperty("UserDefinedBICs");

      /// <summary>
      /// Gets a property definition for the "DefaultErosionModel" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultErosionModel => GetProperty("DefaultErosionModel");

      /// <summary>
      /// Gets a property definition for the "DefaultErosionalVelocityConstant" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultErosionalVelocityConstant => GetProperty("DefaultErosionalVelocityConstant");

      /// <summary>
      /// Gets a property definition for the "AcceptableErosionRate" property of the data type.
      /// </summary>
      public IWebApiProperty AcceptableErosionRate => GetProperty("AcceptableErosionRate");

      /// <summary>
      /// Gets a property definition for the "ErosionGeometryConstant" property of the data type.
      /// </summary>
      public IWebApiProperty ErosionGeometryConstant => GetProperty("ErosionGeometryConstant");

      /// <summary>
      /// Gets a property definition for the "ErosionEfficiency" property of the data type.
      /// </summary>
      public IWebApiProperty ErosionEfficiency => GetProperty("ErosionEfficiency");

      /// <summary>
      /// Gets a property definition for the "CorrosionModel" property of the data type.
      /// </summary>
      public IWebApiProperty CorrosionModel => GetProperty("CorrosionModel");

      /// <summary>
      /// Gets a property definition for the "SalinityModelType" property of the data type.
      /// </summary>
      public IWebApiProperty SalinityModelType => GetProperty("SalinityModelType");

      /// <summary>
      /// Gets a property definition for the "DefaultCompositionPPMethod" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultCompositionPPMethod => GetProperty("DefaultCompositionPPMethod");

      /// <summary>
      /// Gets a property definition for the "DefaultCompositionTHMethod" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultCompositionTHMethod => GetProperty("DefaultCompositionTHMethod");

      /// <summary>
      /// Gets a property definition for the "DefaultCompositionSingle" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultCompositionSingle => GetProperty("DefaultCompositionSingle");

      /// <summary>
      /// Gets a property definition for the "DisableWellChangeTracking" property of the data type.
      /// </summary>
      public IWebApiProperty DisableWellChangeTracking => GetProperty("DisableWellChangeTracking");

      /// <summary>
      /// Gets a property definition for the "UseVPCForGasLift" property of the data type.
      /// </summary>
      public IWebApiProperty UseVPCForGasLift => GetProperty("UseVPCForGasLift");

      /// <summary>
      /// Gets a property definition for the "DefaultFlowCorrelation" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultFlowCorrelation => GetProperty("DefaultFlowCorrelation");

      /// <summary>
      /// Gets a property definition for the "DefaultHeatTransferOptions" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultHeatTransferOptions => GetProperty("DefaultHeatTransferOptions");

      /// <summary>
      /// Gets a property definition for the "UnitSet" property of the data type.
      /// </summary>
      public IWebApiProperty UnitSet => GetProperty("UnitSet");

      /// <summary>
      /// Gets a property definition for the "Options" property of the data type.
      /// </summary>
      public IWebApiProperty Options => GetProperty("Options");

      /// <summary>
      /// Gets a property definition for the "UserProfileObject" property of the data type.
      /// </summary>
      public IWebApiProperty UserProfileObject => GetProperty("UserProfileObject");

      /// <summary>
      /// Gets a property definition for the "GISSettings" property of the data type.
      /// </summary>
      public IWebApiProperty GISSettings => GetProperty("GISSettings");

      /// <summary>
      /// Gets a property definition for the "ErosionLimits" property of the data type.
      /// </summary>
      public IWebApiProperty ErosionLimits => GetProperty("ErosionLimits");

      /// <summary>
      /// Gets a property definition for the "DefaultDeWaardCorrosionModel" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultDeWaardCorrosionModel => GetProperty("DefaultDeWaardCorrosionModel");

      /// <summary>
      /// Gets a property definition for the "CorrosionLimits" property of the data type.
      /// </summary>
      public IWebApiProperty CorrosionLimits => GetProperty("CorrosionLimits");

      /// <summary>
      /// Gets a property definition for the "DefaultTpaCorrosionModel" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultTpaCorrosionModel => GetProperty("DefaultTpaCorrosionModel");

      /// <summary>
      /// Gets a property definition for the "TpaCorrosionLimits" property of the data type.
      /// </summary>
      public IWebApiProperty TpaCorrosionLimits => GetProperty("TpaCorrosionLimits");

      /// <summary>
      /// Gets a property definition for the "DefaultMAOPModel" property of the data type.
      /// </summary>
      public IWebApiProperty DefaultMAOPModel => GetProperty("DefaultMAOPModel");

      /// <summary>
      /// Gets a property definition for the "MAOPLimits" property of the data type.
      /// </summary>
      public IWebApiProperty MAOPLimits => GetProperty("MAOPLimits");

      /// <summary>
      /// Initializes a new WebApiModel instance.
      /// </summary>
      public WebApiModel(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
