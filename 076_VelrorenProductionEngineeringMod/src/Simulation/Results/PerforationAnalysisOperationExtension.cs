using System;
using Velroren.Production.Engineering.Model.StandardDomain.Extensions;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
  public static class PerforationAnalysisOperationExtension
  {
    #region Damaged Zone Skin
    /// <summary>
    /// Extension to get damaged zone skin
    /// </summary>
    /// <param name="operation">PerforationAnalysisOperation</param>
    /// <returns> damaged zone skin value</returns>
    public static double DamagedSkin(this PerforationAnalysisOperation operation)
    {
      //returns NaN if it doesn't have ISkinParameters type of CompletionModel
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.DamagedZoneSkin;
    }

    public static bool DamagedSkinSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin() || !operation.IsDarcyCompletion())
        return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.WellCompletionType != PointCompletionType.FracPack &&
             darcyComp.CalculateMechanicalSkin;
    }
    #endregion

    #region Deviation Skin
    public static double DeviationSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.DeviationSkin;
    }

    public static bool DeviationSkinSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin() || !operation.IsDarcyCompletion())
        return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.CalculateMechanicalSkin;
    }
    #endregion

    #region  Perforation Skin
    public static double PerforationSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.PerforationSkin;
    }

    public static bool PerforationSkinSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin() || !operation.IsDarcyCompletion())
        return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.CalculateMechanicalSkin;
    }
    #endregion

    #region  Gravel Pack Skin
    public static double GravelPackSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.GravelPackSkin;
    }

    public static bool GravelPackSkinSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin() || !operation.IsDarcyCompletion())
        return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return (darcyComp.WellCompletionType == PointCompletionType.GravelPackedAndPerforated
        || darcyComp.WellCompletionType == PointCompletionType.OpenHoleGravelPack)
        && darcyComp.CalculateMechanicalSkin;
    }
    #endregion

    #region Gravel compacted zone skin
    /// <summary>
    /// Extension to get compacted zone skin
    /// </summary>
    /// <param name="operation">PerforationAnalysisOperation</param>
    /// <returns>skin due to gravel compaction zone at the perforation 3D spot</returns>
    public static double CompactedSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.CompactedZoneSkin;
    }

    public static bool CompactedSkinSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin() || !operation.IsDarcyCompletion())
        return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.WellCompletionType != PointCompletionType.FracPack
        && darcyComp.WellCompletionType != PointCompletionType.OpenHole &&
             darcyComp.WellCompletionType != PointCompletionType.OpenHoleGravelPack &&
             darcyComp.CalculateMechanicalSkin;
    }
    #endregion

    #region  Frac Pack Skin
    public static double FracPackSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.FracPackSkin;
    }

    public static bool FracPackSkinSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin() || !operation.IsDarcyCompletion())
        return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.WellCompletionType == PointCompletionType.FracPack &&
             darcyComp.CalculateMechanicalSkin;
    }

    public static bool FracPackDamagedZoneSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      if (!operation.IsDarcyCompletion()) return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.WellCompletionType == PointCompletionType.FracPack &&
             darcyComp.CalculateMechanicalSkin &&
             darcyComp.UseFractureFaceSkin;
    }

    public static bool FracPackFractureSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      if (!operation.IsDarcyCompletion()) return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.WellCompletionType == PointCompletionType.FracPack &&
             darcyComp.CalculateMechanicalSkin &&
             darcyComp.UseFractureSkin;
    }

    public static bool FracPackChokeSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      if (!operation.IsDarcyCompletion()) return false;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.WellCompletionType == PointCompletionType.FracPack &&
             darcyComp.CalculateMechanicalSkin &&
             darcyComp.UseChokeFractureSkin;
    }
    #endregion

    #region Mechanical Skin
    /// <summary>
    /// Extension to get Mechanical skin
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation operation</param>
    /// <returns>MechanicalSkin skin value</returns>
    public static double MechanicalSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.MechanicalSkin;
    }

    public static bool CanHaveMechanicalSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      var skinParams = operation.AssociatedPerforation.CompModel as ISkinParameters;
      return (skinParams != null) && skinParams.CalculateMechanicalSkin;
    }
    #endregion

    #region Dynamic Skin
    /// <summary>
    /// Extension to get Dynamic skin
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation operation</param>
    /// <returns>DynamicSkin skin value</returns>
    public static double DynamicSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.DynamicSkin;
    }

    public static bool CanHaveDynamicSkin(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      var skinParams = operation.AssociatedPerforation.CompModel as ISkinParameters;
      return (skinParams != null) && skinParams.CalculateRateDependentSkin;
    }

    public static bool UseRatio(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;

      var skinParams = operation.GetSkinParameters();
      return skinParams != null && skinParams.UseRatio;
    }
    #endregion

    #region Kd
    public static double Kd(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.Kd;
    }

    public static bool KdSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      var permParams = operation.GetSkinParameters();
      return permParams != null && (permParams.WellCompletionType != PointCompletionType.FracPack);
    }
    #endregion

    #region Lp
    public static double Lp(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.Lp;
    }

    public static bool LpSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      if (!operation.IsDarcyCompletion()) return false;
      var permParams = operation.GetSkinParameters();
      return permParams != null && (permParams.WellCompletionType != PointCompletionType.FracPack);
    }
    #endregion

    #region Kv
    public static double Kv(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.Kv;
    }

    public static bool KvSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      return true;
    }
    #endregion

    #region Kc
    public static double Kc(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.Kc;
    }

    public static bool KcSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      var skinParams = operation.GetSkinParameters();
      return skinParams != null && (skinParams.WellCompletionType != PointCompletionType.FracPack
        && skinParams.WellCompletionType != PointCompletionType.OpenHole
        && skinParams.WellCompletionType != PointCompletionType.OpenHoleGravelPack);
    }
    #endregion

    #region Gravel Pack supported
    public static bool GravelPackSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      var skinParams = operation.GetSkinParameters();
      return skinParams != null && (skinParams.WellCompletionType == PointCompletionType.OpenHoleGravelPack
        || skinParams.WellCompletionType == PointCompletionType.GravelPackedAndPerforated
        || skinParams.WellCompletionType == PointCompletionType.FracPack);
    }
    #endregion

    #region Completion Depth, Reservoir thickness

    /// <summary>
    /// Extension to get Fluid completion depth
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>Fluid completion depth</returns>
    public static double CompletionDepth(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return double.NaN;

      var downholeLocation = operation.AssociatedPerforation.Location as DownholeLocation;
      return downholeLocation?.TopMeasuredDepth ?? double.NaN;
    }

    /// <summary>
    /// Extension to get reservoir thickness
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>reservoir thickness value</returns>
    public static double ReservoirThickness(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return double.NaN;

      var hcm = operation.AssociatedPerforation.CompModel as HydraulicFractureCompletionModel;
      if (hcm != null) return hcm.ReservoirThickness;

      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return double.NaN;
      return skinParams.ReservoirThickness;
    }
    #endregion

    #region Reservoir pressure, temperature and permeability
    /// <summary>
    /// Extension to get reservoir pressure
    /// </summary>
    /// <param name="operation">PerforationAnalysisOperation</param>
    /// <returns> reservoir pressurevalue</returns>
    public static double ReservoirPressure(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      return operation.PorePressure;
    }

    /// <summary>
    /// Extension to get reservoir temperature
    /// </summary>
    /// <param name="operation">PerforationAnalysisOperation</param>
    /// <returns> reservoir temp value</returns>
    public static double ReservoirTemperature(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      var zone = operation.AssociatedPerforation.GetAssociatedZone();
      if (zone != null) return zone.Temperature;
      return operation.AssociatedPerforation.ReservoirTemperature;
    }

    /// <summary>
    /// Extension to get Reservoir permeability
    /// </summary>
    /// <param name="operation">PerforationAnalysisOperation</param>
    /// <returns> reservoir perm value</returns>
    public static double ReservoirPermeability(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.ReservoirPermeability;
    }
    #endregion

    #region ZoneTopDepth, ZoneBottomDepth, HasZone and zonename
    /// <summary>
    /// Extension to get Zone top depth
    /// </summary>
    public static double ZoneTopDepth(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return double.NaN;
      var zoneLink = operation.AssociatedPerforation.GetZoneLink();
      return zoneLink?.ZoneTopMeasuredDepth ?? double.NaN;
    }

    /// <summary>
    /// Extension to get Zone HasZone that is associatd with the perforation
    /// </summary>
    public static bool HasZone(this PerforationAnalysisOperation operation)
    {
      //return false if perforation is null
      if (operation.AssociatedPerforation == null) return false;
      var zoneLink = operation.AssociatedPerforation.GetZoneLink();
      return zoneLink != null;
    }

    /// <summary>
    /// Extension to get Zone bottom depth
    /// </summary>
    public static double ZoneBottomDepth(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return double.NaN;
      var zoneLink = operation.AssociatedPerforation.GetZoneLink();
      return zoneLink?.ZoneBottomMeasuredDepth ?? double.NaN;
    }

    public static string ZoneName(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return string.Empty;
      var zoneLink = operation.AssociatedPerforation.GetZoneLink();
      return zoneLink != null ? zoneLink.AssociatedZone.Name : string.Empty;
    }

    #endregion

    #region Fluid General
    /// <summary>
    /// Extension to check whether the fluid associated with the perforation is a black oil fluid
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>whether the associated fluid is a black oil fluid</returns>
    public static bool FluidSupported(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      var fluid = operation.AssociatedPerforation.GetAssociatedFluid(operation.Model);
      return fluid is BlackOilFluid;
    }
    #endregion

    #region Water cut, WC Label, WaterRatioType
    /// <summary>
    /// Extension to get water ratio label
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>water ratio label</returns>
    public static string WatercutLabel(this PerforationAnalysisOperation operation)
    {
      string result = Nexus.Resources.Measurement.Units.WaterCutWatercut;

      //return the default label if perforation doesn't have skin parameters
      if (!operation.CanHaveSkin()) return result;
      var ratioparams = operation.GetFluidRatio();
      if (ratioparams == null) return result;

      switch (ratioparams.UseWaterRatio)
      {
        case GasWaterRatioType.GWR:
          result = Nexus.Resources.Measurement.Units.WaterCutGWR;
          break;
        case GasWaterRatioType.WGR:
          result = Nexus.Resources.Measurement.Units.WaterCutWGR;
          break;
        case GasWaterRatioType.WaterCut:
          result = Nexus.Resources.Measurement.Units.WaterCutWatercut;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
      return result;
    }

    /// <summary>
    /// Extension to get water ratio type
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>water ratio</returns>
    public static GasWaterRatioType WaterRatioType(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return GasWaterRatioType.WaterCut;

      var ratioparams = operation.GetFluidRatio();
      return ratioparams == null ? GasWaterRatioType.WaterCut : ratioparams.UseWaterRatio;
    }

    /// <summary>
    /// Extension to get Gas Ration type
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>Gas ratio type</returns>
    public static GasOilRatioType GasRatioType(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return GasOilRatioType.GOR;
      var ratioparams = operation.GetFluidRatio();
      return ratioparams == null ? GasOilRatioType.GOR : ratioparams.UseGasRatio;
    }
    /// <summary>
    /// Extension to get water cut
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>water cut</returns>
    public static double Watercut(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var ratioparams = operation.GetFluidRatio();
      double watercut = double.NaN;
      if (ratioparams == null) return watercut;
      switch (ratioparams.UseWaterRatio)
      {
        case GasWaterRatioType.GWR:
          watercut = ratioparams.GWR;
          break;
        case GasWaterRatioType.WGR:
          watercut = ratioparams.WGR;
          break;
        case GasWaterRatioType.WaterCut:
          watercut = ratioparams.WaterCut;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
      return watercut;
    }

    private static IFluidRatios GetFluidRatio(this PerforationAnalysisOperation operation)
    {
      var fluid = operation.AssociatedPerforation.GetAssociatedFluid(operation.Model);
      //fluid ratios may be overridden by perforations
      var fluidRatios = fluid as IFluidRatios;

      if (operation.AssociatedPerforation.UseFluidOverrides)
        fluidRatios = operation.AssociatedPerforation;
      return fluidRatios;
    }
    #endregion

    #region GOR Label, GOR
    /// <summary>
    /// Extension to get gas oil ratio label
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>Gas oil ratio label</returns>
    public static string GORLabel(this PerforationAnalysisOperation operation)
    {
      string result = Nexus.Resources.Measurement.Units.GasOilRatioGOR;

      //return the default label if perforation doesn't have skin parameters
      if (!operation.CanHaveSkin()) return result;
      var ratioparams = operation.GetFluidRatio();
      if (ratioparams == null) return result;

      switch (ratioparams.UseGasRatio)
      {
        case GasOilRatioType.GLR:
          result = Nexus.Resources.Measurement.Units.GasOilRatioGLR;
          break;
        case GasOilRatioType.GOR:
          result = Nexus.Resources.Measurement.Units.GasOilRatioGOR;
          break;
        case GasOilRatioType.LGR:
          result = Nexus.Resources.Measurement.Units.GasOilRatioLGR;
          break;
        case GasOilRatioType.OGR:
          result = Nexus.Resources.Measurement.Units.GasOilRatioOGR;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
      return result;
    }

    /// <summary>
    /// Extension to get GOR
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>GOR</returns>
    public static double GOR(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var ratioparams = operation.GetFluidRatio();
      double gor = double.NaN;
      if (ratioparams == null) return gor;
      switch (ratioparams.UseGasRatio)
      {
        case GasOilRatioType.GLR:
          gor = ratioparams.GLR;
          break;
        case GasOilRatioType.GOR:
          gor = ratioparams.GOR;
          break;
        case GasOilRatioType.LGR:
          gor = ratioparams.LGR;
          break;
        case GasOilRatioType.OGR:
          gor = ratioparams.OGR;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
      return gor;
    }
    #endregion

    #region API
    /// <summary>
    /// Extension to get API from blackoil fluid
    /// </summary>
    /// <param name="operation">PerforationAnalysisOperation</param>
    /// <returns>API value</returns>
    public static double API(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var fluid = operation.AssociatedPerforation.GetAssociatedFluid(operation.Model);
      var boil = fluid as BlackOilFluid;
      if (boil == null) return double.NaN;


      return boil.API;
    }
    #endregion

    #region Get fluid name
    /// <summary>
    /// Extension to get associated Fluid name
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>Associated Fluid name of perfroation</returns>
    public static string FluidName(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return string.Empty;
      var fluid = operation.AssociatedPerforation.GetAssociatedFluid(operation.Model);
      return fluid != null ? fluid.Name : string.Empty;
    }
    #endregion

    #region Check completion model

    /// <summary>
    /// Extension to check whether perforation has or can have skin
    /// </summary>
    /// <param name="operation">PerforationAnalysisOperation operation </param>
    /// <returns>bool</returns>
    public static bool CanHaveSkin(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return false;
      //check the skin params it returns false
      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return false;

      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      //when darcy model is null or does not have skin provision return false
      if (darcyComp == null) return false;
      return (darcyComp.CalculateRateDependentSkin || darcyComp.CalculateMechanicalSkin);
    }

    /// <summary>
    /// Check whether gas completion model
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>whether the completion is gas completion</returns>
    public static bool IsGasCompletion(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      return operation.AssociatedPerforation.CompModel.IsGasCompletion;
    }

    #endregion

    #region CompletionType
    /// <summary>
    /// Extension to get well or perforation completion type
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>well completion type</returns>
    public static PointCompletionType WellCompletionType(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return PointCompletionType.None;
      //For completion models without skin parameters return none type completion
      var skinParams = operation.GetSkinParameters();
      if (skinParams == null) return PointCompletionType.None;
      return skinParams.WellCompletionType;
    }
    #endregion

    #region WellDeviation
    /// <summary>
    /// Extension to get associated well deviation
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>deviation angle</returns>
    public static double WellDeviation(this PerforationAnalysisOperation operation)
    {
      var deviation = FluidLinkExtension.GetDeviationAngleAtLocation(operation.AssociatedPerforation);
      return deviation;
    }
    #endregion

    #region Gravel Tunnel length, Gravel permeability
    /// <summary>
    /// Extension method to get compacted zone thickness with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>compacted zone thickness value</returns>
    public static double CompactedZoneThickness(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;

      var skinParams = operation.GetSkinParameters();
      return skinParams?.CompactedZoneThickness ?? double.NaN;
    }

    /// <summary>
    /// Extension method to get gravelTunnelLength with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>gravel tunnel length value</returns>
    public static double GravelTunnelLength(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      return operation.AssociatedPerforation.Gravel.GravelTunnelLength;
    }

    /// <summary>
    /// Extension method to get gravelpermeability with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>gravel permeability value</returns>
    public static double GravelPermeability(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      return operation.AssociatedPerforation.Gravel.GravelPermeability;
    }

    /// <summary>
    /// Extension method to get gravels screen diameter with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>gravel screen diameter value</returns>
    public static double GravelScreenDiameter(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      return operation.AssociatedPerforation.Gravel.GravelScreenSize;
    }
    #endregion

    #region Frac pack parameters

    /// <summary>
    /// Extension method to get fract length with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>fractpack length value</returns>
    public static double FractureHalfLength(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.FractureHalfLength;
    }

    /// <summary>
    /// Extension method to get FractureWidth with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>fracturewidth value</returns>
    public static double FractureWidth(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.FractureWidth;
    }

    /// <summary>
    /// Extension method to get FractureProppantPermeability with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>fractureProppantPermeability value</returns>
    public static double ProppantPermeability(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.FractureProppantPermeability;
    }

    /// <summary>
    /// Extension method to get ChokePermeability with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>choke permeability value</returns>
    public static double ChokePermeability(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.FractureChokePermeability;
    }

    /// <summary>
    /// Extension method to get ChokeLength with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>choke length value</returns>
    public static double ChokeLength(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.ChokeLength;
    }

    /// <summary>
    /// Extension method to get FracDamagedZonePermeability with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>damaged zone permeability value</returns>
    public static double FracDamagedZonePermeability(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.FractureFaceDamagePermeability;
    }

    /// <summary>
    /// Extension method to get FracDamagedZoneThickness with double
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>damaged zone thickness value</returns>
    public static double FracDamagedZoneThickness(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return double.NaN;
      if (!operation.IsDarcyCompletion()) return double.NaN;
      var darcyComp = operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
      return darcyComp.DamageDepth;
    }
    #endregion

    #region private methods

    /// <summary>
    /// Extension method to obtain the skin params irrespective of the completion model
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>perforation skin params</returns>
    private static ISkinParameters GetSkinParameters(this PerforationAnalysisOperation operation)
    {
      if (operation.AssociatedPerforation == null) return null;
      return operation.AssociatedPerforation.CompModel as ISkinParameters;
    }

    /// <summary>
    /// Extensionmethod to decide whether the completion model is darcy completion model
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>whether the completion model is TheDarcyCompletion</returns>
    private static bool IsDarcyCompletion(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      return operation.AssociatedPerforation.CompModel is DarcyCompletionModel;
    }

    /// <summary>
    /// Extensionmethod to decide whether the completion model is distributed completion model
    /// </summary>
    /// <param name="operation">perforationAnalysisOperation</param>
    /// <returns>whether the completion model is TheDistributedCompletionModel</returns>
    private static bool IsDistributedCompletion(this PerforationAnalysisOperation operation)
    {
      if (!operation.CanHaveSkin()) return false;
      return operation.AssociatedPerforation.CompModel is DistributedCompletionModel;
    }

    #endregion
  }
}
