namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class PerforationAnalysisSummaryResult : ResultEntity
    {
        /// <summary>
        /// Name of the well.
        /// </summary>
        public static readonly string WellNameKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.WellName);

        /// <summary>
        /// Name of the field.
        /// </summary>
        public static readonly string FieldNameKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FieldName);

        /// <summary>
        /// Country name
        /// </summary>
        public static readonly string CountryNameKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.CountryName);

        /// <summary>
        /// Input date 
        /// </summary>
        public static readonly string ReportDateKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ReportDate);

        /// <summary>
        /// Geneated by, report signed
        /// </summary>
        public static readonly string GeneratedByKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GeneratedBy);

        /// <summary>
        /// Report generated for
        /// </summary>
        public static readonly string GeneratedForKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GeneratedFor);

        /// <summary>
        /// Completion Name.
        /// </summary>
        public static readonly string CompletionNameKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.CompletionName);

        /// <summary>
        /// Measured depth of perforation.
        /// </summary>
        public static readonly string PerforationDepthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.PerforationDepth);

        /// <summary>
        /// Borehole diameter.
        /// </summary>
        public static readonly string BoreholeDiameterKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.BoreholeDiameter);

        /// <summary>
        /// Type of well fluid - gas, water or oil
        /// </summary>
        public static readonly string WellboreFluidKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.WellboreFluid);

        /// <summary>
        /// Wellbore fluid density.
        /// </summary>
        public static readonly string WellboreFluidDesnityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.WellboreFluidDesnity);

        /// <summary>
        /// Formation rock lithology - consolidated or unconsolidated.
        /// </summary>
        public static readonly string RockTypeKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.RockType);

        /// <summary>
        /// Formation porosity.
        /// </summary>
        public static readonly string PorosityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.Porosity);

        /// <summary>
        /// Reservoir Bulk rock density.
        /// </summary>
        public static readonly string BulkDensityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.BulkDensity);

        /// <summary>
        /// Formation fluid - water, gas or oil.
        /// </summary>
        public static readonly string FormationFluidTypeKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FormationFluidType);

        /// <summary>
        /// Maximum stress at which rock failure occurs under pure compressive forces.
        /// </summary>
        public static readonly string RockStrengthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.RockStrength);

        /// <summary>
        /// Vertical Pressure at perforation depth.
        /// </summary>
        public static readonly string VerticalStressKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.VerticalStress);

        /// <summary>
        /// Pore fluid pressure.
        /// </summary>
        public static readonly string PorePressureKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.PorePressure);

        /// <summary>
        /// The damaged zone is the zone the radial zone in reservoir from perforation center.    
        /// </summary>
        public static readonly string DamagedZoneThicknessKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.DamagedZoneThickness);

        /// <summary>
        /// The compacted zone is the zone around the perforation that surrounds the crushed zone.
        /// </summary>
        public static readonly string CompactedZoneThicknessKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.CompactedZoneThickness);

        /// <summary>
        /// Whether skin supported or not.
        /// </summary>
        public static readonly string SkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.SkinSupported);

        /// <summary>
        /// Whether the Damaged Zone Skin is supported or not.
        /// </summary>
        public static readonly string DamagedSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.DamagedSkinSupported);

        /// <summary>
        /// Whether the Compacted Zone Skin is supported or not.
        /// </summary>
        public static readonly string CompactedSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.CompactedSkinSupported);

        /// <summary>
        /// Whether the Deviation Skin is supported or not.
        /// </summary>
        public static readonly string DeviationSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.DeviationSkinSupported);

        /// <summary>
        /// Whether the Perforation Skin is supported or not.
        /// </summary>
        public static readonly string PerforationSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.PerforationSkinSupported);

        /// <summary>
        /// Whether the Gravel Pack Skin is supported or not.
        /// </summary>
        public static readonly string GravelPackSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GravelPackSkinSupported);

        /// <summary>
        /// Whether the Frac Pack Skin is supported or not.
        /// </summary>
        public static readonly string FracPackSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackSkinSupported);

        /// <summary>
        /// Whether the Frac Pack Damaged Zone Skin is supported or not.
        /// </summary>
        public static readonly string FracPackDamagedZoneSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackDamagedZoneSupported);

        /// <summary>
        /// Whether the Frac Pack Fracture Skin is supported or not.
        /// </summary>
        public static readonly string FracPackFractureSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackFractureSupported);

        /// <summary>
        /// Whether the Frac Pack choke Skin is supported or not.
        /// </summary>
        public static readonly string FracPackChokeSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackChokeSupported);

        /// <summary>
        /// Whether the this is a gas completion of not.
        /// </summary>
        public static readonly string IsGasCompletionKeyKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.IsGasCompletion);

        /// <summary>
        /// Whether the Dynamic Skin is supported or not.
        /// </summary>
        public static readonly string DynamicSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.DynamicSkinSupported);

        /// <summary>
        /// Whether the Mechanical Skin is supported or not.
        /// </summary>
        public static readonly string MechanicalSkinSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.MechanicalSkinSupported);

        /// <summary>
        /// Whether to show Permeability Ratio instead of value.
        /// </summary>
        public static readonly string UseRatioKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.UseRatio);

        /// <summary>
        /// Permeability value of the damaged zone.
        /// </summary>
        public static readonly string KdKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.Kd);

        /// <summary>
        /// Permeability ratio of the damaged zone.
        /// </summary>
        public static readonly string KdRatioKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.KdRatio);

        /// <summary>
        /// Whether the Damaged Zone permeability is supported or not.
        /// </summary>
        public static readonly string KdSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.KdSupported);

        /// <summary>
        /// Permeability value of the compacted zone.
        /// </summary>
        public static readonly string KcKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.Kc);

        /// <summary>
        /// Permeability ratio of the compacted zone.
        /// </summary>
        public static readonly string KcRatioKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.KcRatio);

        /// <summary>
        /// Whether the Compacted Zone permeability is supported or not.
        /// </summary>
        public static readonly string KcSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.KcSupported);

        /// <summary>
        /// Permeability value of the compacted zone vertical.
        /// </summary>
        public static readonly string KvKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.Kv);

        /// <summary>
        /// Permeability ratio of the compacted zone vertical.
        /// </summary>
        public static readonly string KvRatioKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.KvRatio);

        /// <summary>
        /// Whether the Compacted Zone permeability in Vertical Direction is supported or not.
        /// </summary>
        public static readonly string KvSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.KvSupported);

        /// <summary>
        /// Permeability value of the compacted zone locked.
        /// </summary>
        public static readonly string LpKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.Lp);

        /// <summary>
        /// Permeability ratio of the compacted zone locked.
        /// </summary>
        public static readonly string LpRatioKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.LpRatio);

        /// <summary>
        /// Whether the Compacted Zone permeability locked is supported or not.
        /// </summary>
        public static readonly string LpSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.LpSupported);

        /// <summary>
        /// Selected Completion Type.
        /// </summary>
        public static readonly string CompletionTypeKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.CompletionType);

        /// <summary>
        /// Selected Completion Type as a command enum without spaces for automation.
        /// </summary>
        public static readonly string CompletionTypeEnumKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.CompletionTypeEnum);

        /// <summary>
        /// Wellbore Deviation at the perforation depth.
        /// </summary>
        public static readonly string WellDeviationKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.WellDeviation);

        /// <summary>
        /// Tunnel length of the perforation.
        /// </summary>
        public static readonly string TunnelLengthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.TunnelLength);

        /// <summary>
        /// Screen diameter of the well.
        /// </summary>
        public static readonly string ScreenDiameterKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ScreenDiameter);

        /// <summary>
        /// Permeability of the Gravel.
        /// </summary>
        public static readonly string GravelPackPermeabilityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GravelPackPermeability);

        /// <summary>
        /// Whether the Gravel Pack is supported or not.
        /// </summary>
        public static readonly string GravelPackSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GravelPackSupported);

        /// <summary>
        /// Whether the Frac Pack is supported or not.
        /// </summary>
        public static readonly string FracPackSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackSupported);

        /// <summary>
        /// Xf of the frac pack.
        /// </summary>
        public static readonly string FracPackFractureHalfLengthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackFractureHalfLength);

        /// <summary>
        /// Wf of the frac pack.
        /// </summary>
        public static readonly string FracPackFractureWidthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackFractureWidth);

        /// <summary>
        /// Permeability of the proppant in the frac pack.
        /// </summary>
        public static readonly string FracPackProppantPermeabilityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackProppantPermeability);

        /// <summary>
        /// Permeability of the frac pack choke.
        /// </summary>
        public static readonly string FracPackChokePermeabilityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackChokePermeability);

        /// <summary>
        /// Length of the frac pack proppant choke.
        /// </summary>
        public static readonly string FracPackChokeLengthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackChokeLength);

        /// <summary>
        /// Damaged zone permeability in the frac pack.
        /// </summary>
        public static readonly string FracPackDamagedZonePermeabilityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackDamagedZonePermeability);

        /// <summary>
        /// Damaged zone thickness in the frac pack.
        /// </summary>
        public static readonly string FracPackDamagedZoneThicknessKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FracPackDamagedZoneThickness);

        /// <summary>
        /// Completion depth of the well.
        /// </summary>
        public static readonly string CompletionDepthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.CompletionDepth);

        /// <summary>
        /// Net pay.
        /// </summary>
        public static readonly string ReservoirThicknessKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ReservoirThickness);

        /// <summary>
        /// Reservoir hydrostatic pressure.
        /// </summary>
        public static readonly string ReservoirPressureKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ReservoirPressure);

        /// <summary>
        /// Reservoir temperature.
        /// </summary>
        public static readonly string ReservoirTemperatureKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ReservoirTemperature);

        /// <summary>
        /// Average of horizontal and vertical permeability.
        /// </summary>
        public static readonly string ReservoirPermeabilityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ReservoirPermeability);

        /// <summary>
        /// Formation top depth.
        /// </summary>
        public static readonly string ZoneTopDepthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ZoneTopDepth);

        /// <summary>
        /// Formation bottom depth.
        /// </summary>
        public static readonly string ZoneBottomDepthKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ZoneBottomDepth);

        /// <summary>
        /// Hole reference formation from which to derive data from.
        /// </summary>
        public static readonly string ZoneNamehKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.ZoneName);

        /// <summary>
        /// Formation exists or not for hole depth
        /// </summary>
        public static readonly string HasZoneKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.HasZone);

        /// <summary>
        /// Fluid name in the manganement base
        /// </summary>
        public static readonly string FluidNameKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FluidName);

        /// <summary>
        /// Whether fluid is supported or not
        /// </summary>
        public static readonly string FluidSupportedKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.FluidSupported);

        /// <summary>
        /// API Gravity
        /// </summary>
        public static readonly string APIGravityKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.APIGravity);

        /// <summary>
        /// Gor label which is either GOR or LGR.
        /// </summary>
        public static readonly string GORLabelKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GORLabel);

        /// <summary>
        /// Gas ratio based off what is selected.
        /// </summary>
        public static readonly string GasRatioKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GasRatio);

        /// <summary>
        /// GLR
        /// </summary>
        public static readonly string GLRKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GLR);

        /// <summary>
        /// Gor ratio value.
        /// </summary>
        public static readonly string GORKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GOR);

        /// <summary>
        /// Gas alternative ratio value.
        /// </summary>
        public static readonly string LGRKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.LGR);

        /// <summary>
        /// Oil gas ratio value.
        /// </summary>
        public static readonly string OGRKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.OGR);

        /// <summary>
        /// Watercut label which is either WOR or WGR.
        /// </summary>
        public static readonly string WaterRatioKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.WaterRatio);

        /// <summary>
        /// Watercut value.
        /// </summary>
        public static readonly string WatercutKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.Watercut);

        /// <summary>
        /// Water to gas ratio value.
        /// </summary>
        public static readonly string GWRKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.GWR);

        /// <summary>
        /// Gas to Water ratio value.
        /// </summary>
        public static readonly string WGRKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.WGR);

        /// <summary>
        /// Water cut label which is either WOR or WGR.
        /// </summary>
        public static readonly string WatercutLabelKey = ResultEntity.GetPropertyName<PerforationAnalysisSummaryResult>(result => result.WatercutLabel);

        /// <summary>
        /// Tubing result table details.
        /// </summary>
        private readonly PerforationAnalysisTubingResult tubingResult;

        #region Constructor
        /// <summary>
        /// This constructor is invoked where a result has to be created manually, it is used by Result transformers
        /// when Summary FlowableEngine sends Result through Runtime.
        /// </summary>
        internal PerforationAnalysisSummaryResult()
        {
        }

        /// <summary>
        /// This constructor is used where a result has to be created by fetching it from Repository.
        /// It also reads the tubing result table details of the result.
        /// </summary>
        /// <param name="summaryResult"></param>
        public PerforationAnalysisSummaryResult(Result summaryResult)
            : base(summaryResult)
        {
            this.tubingResult = GetTabularDetail(summaryResult, table => new PerforationAnalysisTubingResult(table));
        }
        #endregion

        #region Property Accessors
        /// <summary>
        /// Name of the well.
        /// </summary>
        public virtual string WellName
        {
            get { return this.GetStringPropertyValue("WellName"); }
        }

        /// <summary>
        /// Name of the field.
        /// </summary>
        public virtual string FieldName
        {
            get { return this.GetStringPropertyValue("FieldName"); }
        }

        /// <summary>
        /// Country.
        /// </summary>
        public virtual string CountryName
        {
            get { return this.GetStringPropertyValue("CountryName"); }
        }

        /// <summary>
        /// report date.
        /// </summary>
        public virtual string ReportDate
        {
            get { return this.GetStringPropertyValue("ReportDate"); }
        }

        /// <summary>
        /// Generated by report signed.
        /// </summary>
        public virtual string GeneratedBy
        {
            get { return this.GetStringPropertyValue("GeneratedBy"); }
        }

        /// <summary>
        /// Report generated for.
        /// </summary>
        public virtual string GeneratedFor
        {
            get { return this.GetStringPropertyValue("GeneratedFor"); }
        }

        /// <summary>
        /// Completion Name.
        /// </summary>
        public virtual string CompletionName
        {
            get { return this.GetStringPropertyValue("CompletionName"); }
        }

        /// <summary>
        /// Measured depth of perforation.
        /// </summary>
        public virtual double PerforationDepth
        {
            get { return this.GetDoublePropertyValue("PerforationDepth"); }
        }

        /// <summary>
        /// Borehole diameter.
        /// </summary>
        public virtual double BoreholeDiameter
        {
            get { return this.GetDoublePropertyValue("BoreholeDiameter"); }
        }

        /// <summary>
        /// Type of well fluid - gas, water or oil.
        /// </summary>
        public virtual string WellboreFluid
        {
            get { return this.GetStringPropertyValue("WellboreFluid"); }
        }

        /// <summary>
        /// Wellbore fluid density.
        /// </summary>
        public virtual double WellboreFluidDesnity
        {
            get { return this.GetDoublePropertyValue("WellboreFluidDesnity"); }
        }

        /// <summary>
        /// Formation rock lithology - consolidated or unconsolidated.
        /// </summary>
        public virtual string RockType
        {
            get { return this.GetStringPropertyValue("RockType"); }
        }

        /// <summary>
        /// Porosity of the formation.
        /// </summary>
        public virtual double Porosity
        {
            get { return this.GetDoublePropertyValue("Porosity"); }
        }

        /// <summary>
        /// Reservoir Bulk rock density.
        /// </summary>
        public double BulkDensity
        {
            get { return this.GetDoublePropertyValue("BulkDensity"); }
        }

        /// <summary>
        /// Formation fluid - water or oil.
        /// </summary>
        public virtual string FormationFluidType
        {
            get { return this.GetStringPropertyValue("FormationFluidType"); }
        }

        /// <summary>
        /// Maximum stress at which rock failure occurs under pure compressive forces.
        /// </summary>
        public virtual double RockStrength
        {
            get { return this.GetDoublePropertyValue("RockStrength"); }
        }

        /// <summary>
        /// Vertiocal Pressure at perforation depth.
        /// </summary>
        public virtual double VerticalStress
        {
            get { return this.GetDoublePropertyValue("VerticalStress"); }
        }

        /// <summary>
        /// Pore fluid pressure.
        /// </summary>
        public virtual double PorePressure
        {
            get { return this.GetDoublePropertyValue("PorePressure"); }
        }

        /// <summary>
        /// The damaged zone is the zone the radial zone in reservoir from perforation center.    
        /// </summary>
        public virtual double DamagedZoneThickness
        {
            get { return this.GetDoublePropertyValue("DamagedZoneThickness"); }
        }

        /// <summary>
        /// The compacted zone is the zone around the perforation that surrounds the crushed zone.
        /// </summary>
        public virtual double CompactedZoneThickness
        {
            get { return this.GetDoublePropertyValue("CompactedZoneThickness"); }
        }

        /// <summary>
        /// Whether skin supported or not.
        /// </summary>
        public virtual bool SkinSupported
        {
            get { return this.GetBooleanPropertyValue("SkinSupported"); }
        }

        /// <summary>
        /// Whether the Damaged Zone Skin is supported or not.
        /// </summary>
        public virtual bool DamagedSkinSupported
        {
            get { return this.GetBooleanPropertyValue("DamagedSkinSupported"); }
        }

        /// <summary>
        /// Whether the Compacted Zone Skin is supported or not.
        /// </summary>
        public virtual bool CompactedSkinSupported
        {
            get { return this.GetBooleanPropertyValue("CompactedSkinSupported"); }
        }

        /// <summary>
        /// Whether the Deviation Skin is supported or not.
        /// </summary>
        public virtual bool DeviationSkinSupported
        {
            get { return this.GetBooleanPropertyValue("DeviationSkinSupported"); }
        }

        /// <summary>
        /// Whether the Perforation Skin is supported or not.
        /// </summary>
        public virtual bool PerforationSkinSupported
        {
            get { return this.GetBooleanPropertyValue("PerforationSkinSupported"); }
        }

        /// <summary>
        /// Whether the Gravel Pack Skin is supported or not.
        /// </summary>
        public virtual bool GravelPackSkinSupported
        {
            get { return this.GetBooleanPropertyValue("GravelPackSkinSupported"); }
        }

        /// <summary>
        /// Whether the Frac Pack Skin is supported or not.
        /// </summary>
        public virtual bool FracPackSkinSupported
        {
            get { return this.GetBooleanPropertyValue("FracPackSkinSupported"); }
        }

        /// <summary>
        /// Whether the Frac Pack Damaged Zone Skin is supported or not.
        /// </summary>
        public virtual bool FracPackDamagedZoneSupported
        {
            get { return this.GetBooleanPropertyValue("FracPackDamagedZoneSupported"); }
        }

        /// <summary>
        /// Whether the Frac Pack Fracture Skin is supported or not.
        /// </summary>
        public virtual bool FracPackFractureSupported
        {
            get { return this.GetBooleanPropertyValue("FracPackFractureSupported"); }
        }

        /// <summary>
        /// Whether the Frac Pack choke Skin is supported or not.
        /// </summary>
        public virtual bool FracPackChokeSupported
        {
            get { return this.GetBooleanPropertyValue("FracPackChokeSupported"); }
        }

        /// <summary>
        /// Whether the this is a gas completion of not.
        /// </summary>
        public virtual bool IsGasCompletion
        {
            get { return this.GetBooleanPropertyValue("IsGasCompletion"); }
        }

        /// <summary>
        /// Whether the Dynamic Skin is supported or not.
        /// </summary>
        public virtual bool DynamicSkinSupported
        {
            get { return this.GetBooleanPropertyValue("DynamicSkinSupported"); }
        }

        /// <summary>
        /// Whether the Mechanical Skin is supported or not.
        /// </summary>
        public virtual bool MechanicalSkinSupported
        {
            get { return this.GetBooleanPropertyValue("MechanicalSkinSupported"); }
        }

        /// <summary>
        /// Whether to show Permeability Ratio instead of value.
        /// </summary>
        public virtual bool UseRatio
        {
            get { return this.GetBooleanPropertyValue("UseRatio"); }
        }

        /// <summary>
        /// Permeability value of the damaged zone.
        /// </summary>
        public virtual double Kd
        {
            get { return this.GetDoublePropertyValue("Kd"); }
        }

        /// <summary>
        /// Permeability ratio of the damaged zone.
        /// </summary>
        public virtual double KdRatio
        {
            get { return this.GetDoublePropertyValue("KdRatio"); }
        }

        /// <summary>
        /// Whether the Damaged Zone permeability is supported or not.
        /// </summary>
        public virtual bool KdSupported
        {
            get { return this.GetBooleanPropertyValue("KdSupported"); }
        }

        /// <summary>
        /// Permeability value of the compacted zone.
        /// </summary>
        public virtual double Kc
        {
            get { return this.GetDoublePropertyValue("Kc"); }
        }

        /// <summary>
        /// Permeability ratio of the compacted zone.
        /// </summary>
        public virtual double KcRatio
        {
            get { return this.GetDoublePropertyValue("KcRatio"); }
        }

        /// <summary>
        /// Whether the Compacted Zone permeability is supported or not.
        /// </summary>
        public virtual bool KcSupported
        {
            get { return this.GetBooleanPropertyValue("KcSupported"); }
        }

        /// <summary>
        /// Permeability value of the compacted zone vertical.
        /// </summary>
        public virtual double Kv
        {
            get { return this.GetDoublePropertyValue("Kv"); }
        }

        /// <summary>
        /// Permeability ratio of the compacted zone vertical.
        /// </summary>
        public virtual double KvRatio
        {
            get { return this.GetDoublePropertyValue("KvRatio"); }
        }

        /// <summary>
        /// Whether the Compacted Zone permeability in Vertical Direction is supported or not.
        /// </summary>
        public virtual bool KvSupported
        {
            get { return this.GetBooleanPropertyValue("KvSupported"); }
        }

        /// <summary>
        /// Permeability value of the compacted zone locked.
        /// </summary>
        public virtual double Lp
        {
            get { return this.GetDoublePropertyValue("Lp"); }
        }

        /// <summary>
        /// Permeability ratio of the compacted zone locked.
        /// </summary>
        public virtual double LpRatio
        {
            get { return this.GetDoublePropertyValue("LpRatio"); }
        }

        /// <summary>
        /// Whether the Compacted Zone permeability locked is supported or not.
        /// </summary>
        public virtual bool LpSupported
        {
            get { return this.GetBooleanPropertyValue("LpSupported"); }
        }

        /// <summary>
        /// Completion Type enum.
        /// </summary>
        public virtual string CompletionType
        {
            get { return this.GetStringPropertyValue("CompletionType"); }
        }

        /// <summary>
        /// Completion Type as a command string.
        /// </summary>
        public virtual string CompletionTypeEnum
        {
            get { return this.GetStringPropertyValue("CompletionTypeEnum"); }
        }

        /// <summary>
        /// Wellbore Deviation of the well.
        /// </summary>
        public virtual double WellDeviation
        {
            get { return this.GetDoublePropertyValue("WellDeviation"); }
        }

        /// <summary>
        /// Tunnel length of the perforation.
        /// </summary>
        public virtual double TunnelLength
        {
            get { return this.GetDoublePropertyValue("TunnelLength"); }
        }

        /// <summary>
        /// Screen diameter of the well.
        /// </summary>
        public virtual double ScreenDiameter
        {
            get { return this.GetDoublePropertyValue("ScreenDiameter"); }
        }

        /// <summary>
        /// Permeability of the Gravel.
        /// </summary>
        public virtual double GravelPackPermeability
        {
            get { return this.GetDoublePropertyValue("GravelPackPermeability"); }
        }

        /// <summary>
        /// Whether the Gravel Pack is supported or not.
        /// </summary>
        public virtual bool GravelPackSupported
        {
            get { return this.GetBooleanPropertyValue("GravelPackSupported"); }
        }

        /// <summary>
        /// Whether the Frac Pack is supported or not.
        /// </summary>
        public virtual bool FracPackSupported
        {
            get { return this.GetBooleanPropertyValue("FracPackSupported"); }
        }

        /// <summary>
        /// Xf of the frac pack.
        /// </summary>
        public virtual double FracPackFractureHalfLength
        {
            get { return this.GetDoublePropertyValue("FracPackFractureHalfLength"); }
        }

        /// <summary>
        /// Wf of the frac pack.
        /// </summary>
        public virtual double FracPackFractureWidth
        {
            get { return this.GetDoublePropertyValue("FracPackFractureWidth"); }
        }

        /// <summary>
        /// Permeability of the proppant in the frac pack.
        /// </summary>
        public virtual double FracPackProppantPermeability
        {
            get { return this.GetDoublePropertyValue("FracPackProppantPermeability"); }
        }

        /// <summary>
        /// Permeability of the frac pack choke.
        /// </summary>
        public virtual double FracPackChokePermeability
        {
            get { return this.GetDoublePropertyValue("FracPackChokePermeability"); }
        }

        /// <summary>
        /// Length of the frac pack proppant choke.
        /// </summary>
        public virtual double FracPackChokeLength
        {
            get { return this.GetDoublePropertyValue("FracPackChokeLength"); }
        }

        /// <summary>
        /// Damaged zone permeability in the frac pack.
        /// </summary>
        public virtual double FracPackDamagedZonePermeability
        {
            get { return this.GetDoublePropertyValue("FracPackDamagedZonePermeability"); }
        }

        /// <summary>
        /// Damaged zone thickness in the frac pack.
        /// </summary>
        public virtual double FracPackDamagedZoneThickness
        {
            get { return this.GetDoublePropertyValue("FracPackDamagedZoneThickness"); }
        }

        /// <summary>
        /// Completion depth of the well.
        /// </summary>
        public virtual double CompletionDepth
        {
            get { return this.GetDoublePropertyValue("CompletionDepth"); }
        }

        /// <summary>
        /// Net pay.
        /// </summary>
        public virtual double ReservoirThickness
        {
            get { return this.GetDoublePropertyValue("ReservoirThickness"); }
        }

        /// <summary>
        /// Reservoir hydrostatic pressure.
        /// </summary>
        public virtual double ReservoirPressure
        {
            get { return this.GetDoublePropertyValue("ReservoirPressure"); }
        }

        /// <summary>
        /// Reservoir temperature.
        /// </summary>
        public virtual double ReservoirTemperature
        {
            get { return this.GetDoublePropertyValue("ReservoirTemperature"); }
        }

        /// <summary>
        /// Average of horizontal and vertical permeability.
        /// </summary>
        public virtual double ReservoirPermeability
        {
            get { return this.GetDoublePropertyValue("ReservoirPermeability"); }
        }

        /// <summary>
        /// Formation top depth.
        /// </summary>
        public virtual double ZoneTopDepth
        {
            get { return this.GetDoublePropertyValue("ZoneTopDepth"); }
        }

        /// <summary>
        /// Formation bottom depth.
        /// </summary>
        public virtual double ZoneBottomDepth
        {
            get { return this.GetDoublePropertyValue("ZoneBottomDepth"); }
        }

        /// <summary>
        /// Hole reference formation from which to derive data from.
        /// </summary>
        public virtual string ZoneName
        {
            get { return this.GetStringPropertyValue("ZoneName"); }
        }

        /// <summary>
        /// Formation exists or not for hole depth
        /// </summary>
        public virtual bool HasZone
        {
            get { return this.GetBooleanPropertyValue("HasZone"); }
        }

        /// <summary>
        /// Whether fluid is supported or not
        /// </summary>
        public virtual bool FluidSupported
        {
            get { return this.GetBooleanPropertyValue("FluidSupported"); }
        }

        /// <summary>
        /// Fluid name in the manganement base
        /// </summary>
        public virtual string FluidName
        {
            get { return this.GetStringPropertyValue("FluidName"); }
        }

        /// <summary>
        /// API Gravity
        /// </summary>
        public virtual double APIGravity
        {
            get { return this.GetDoublePropertyValue("APIGravity"); }
        }

        /// <summary>
        /// GLR
        /// </summary>
        public virtual double GLR
        {
            get { return this.GetDoublePropertyValue("GLR"); }
        }

        /// <summary>
        /// Gor ratio value.
        /// </summary>
        public virtual double GOR
        {
            get { return this.GetDoublePropertyValue("GOR"); }
        }

        /// <summary>
        /// Gas alternative ratio value.
        /// </summary>
        public virtual double LGR
        {
            get { return this.GetDoublePropertyValue("LGR"); }
        }

        /// <summary>
        /// Oil gas ratio value.
        /// </summary>
        public virtual double OGR
        {
            get { return this.GetDoublePropertyValue("OGR"); }
        }

        /// <summary>
        /// Gas ratio based off what is selected.
        /// </summary>
        public virtual string GasRatio
        {
            get { return this.GetStringPropertyValue("GasRatio"); }
        }

        /// <summary>
        /// Gor label which is either GOR or LGR.
        /// </summary>
        public virtual string GORLabel
        {
            get { return this.GetStringPropertyValue("GORLabel"); }
        }

        /// <summary>
        /// Watercut label which is either WOR or WGR.
        /// </summary>
        public virtual string WaterRatio
        {
            get { return this.GetStringPropertyValue("WaterRatio"); }
        }

        /// <summary>
        /// Watercut value.
        /// </summary>
        public virtual double Watercut
        {
            get { return this.GetDoublePropertyValue("Watercut"); }
        }

        /// <summary>
        /// Water to gas ratio value.
        /// </summary>
        public virtual double GWR
        {
            get { return this.GetDoublePropertyValue("GWR"); }
        }

        /// <summary>
        /// Gas to Water ratio value.
        /// </summary>
        public virtual double WGR
        {
            get { return this.GetDoublePropertyValue("WGR"); }
        }

        /// <summary>
        /// Water cut label which is either WOR or WGR.
        /// </summary>
        public virtual string WatercutLabel
        {
            get { return this.GetStringPropertyValue("WatercutLabel"); }
        }
         
        public virtual PerforationAnalysisTubingResult TubingResults
        {
            get { return this.tubingResult; }
        }
        #endregion
    }
}
