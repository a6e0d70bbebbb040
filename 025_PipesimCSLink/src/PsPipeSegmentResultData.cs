/*
 * Read-only C# view over a native pipe segment results structure. The constructor passes the
 * structure to the base class, which exposes it as NativeStructure, and wraps its dcomp part once.
 * Each property then reads one field of NativeStructure on every access. Character-array fields
 * become strings through PsUtilities.CharArrayToString, which drops trailing spaces. The single
 * Kslart stability character is further mapped to a KslartStabilities member by its Description.
 * ToNativeStructure hands back NativeStructure unchanged.
 */
namespace PipesimCSLink
{
    /// <summary>
    /// Convenient C# object to read data passed between PIPESIM Fortran and DLLs
    /// </summary>
    public class PsPipeSegmentResultData : NativeStructureWrapper<pipe_segment_results_type>
    {
        /// <summary>
        /// Set only in the constructor, so DistributedCompletionResults returns this one wrapper on
        /// every call instead of wrapping dcomp again.
        /// </summary>
        private readonly PsPipeDistributedCompletionResultData _distributedCompletionResult;

        /// <summary>
        /// Create C# object for underlying native structure
        /// </summary>
        internal PsPipeSegmentResultData(pipe_segment_results_type nativeStructure) : base(nativeStructure)
        {
            // Built from the argument's dcomp field at construction time, not read lazily like the
            // other properties.
            _distributedCompletionResult = new PsPipeDistributedCompletionResultData(nativeStructure.dcomp);
        }

        /// <summary>
        /// Every property here is expression-bodied, so each read goes back to NativeStructure.
        /// Nothing is cached except the distributed-completion wrapper.
        /// </summary>
        public int SectionNumber => NativeStructure.section_number;

        public int SegmentNumber => NativeStructure.section_number;

        public int SectionStartNodeNumber => NativeStructure.section_start_node;

        public int SectionEndNodeNumber => NativeStructure.section_end_node;

        /// <summary>
        /// Passed through as the raw native integer. This class does not turn it into a direction
        /// or check its range.
        /// </summary>
        public int RateSign => NativeStructure.rate_sign;

        /// <summary>
        /// Exposed unchanged from the native finish_the_sector field.
        /// </summary>
        public bool IsSectorTruncated => NativeStructure.finish_the_sector;

        /// <summary>
        /// Inlet, outlet and average pressure, temperature and enthalpy come straight from native
        /// fields, in whatever units the native side stores. No conversion happens here.
        /// </summary>
        public double InletPressure => NativeStructure.PIN;

        public double OutletPressure => NativeStructure.POUT;

        public double InletTemperature => NativeStructure.TIN;

        public double OutletTemperature => NativeStructure.TOUT;

        public double InletEnthalpy => NativeStructure.HIN;

        public double OutletEnthalpy => NativeStructure.HOUT;

        public double AveragePressure => NativeStructure.PAVE;

        public double AverageTemperature => NativeStructure.TAVE;

        public double AverageEnthalpy => NativeStructure.HAVE;

        /// <summary>
        /// Pgrad, tgrad, hgrad and qgrad are returned as stored, so their sign convention is the
        /// native code's.
        /// </summary>
        public double AveragePressureGradient => NativeStructure.Pgrad;

        public double AverageTemperatureGradient => NativeStructure.tgrad;

        public double AverageEnthalpyGradient => NativeStructure.hgrad;

        public double AverageInflowFlowrateGradient => NativeStructure.qgrad;

        public double SonicVelocity => NativeStructure.Vsonic;

        /// <summary>
        /// Read from its own native field, not computed from PipeAngleInRadians. The two agree only
        /// as far as the native code keeps them in step.
        /// </summary>
        public double PipeAngleAboveHorizontal => NativeStructure.ADEG;

        public double LengthOfSegmentUnderStudy => NativeStructure.SEGMTL;

        public int TemperatureIterationCounter => NativeStructure.ICNTT;

        public int PressureIterationCounter => NativeStructure.ICNTP;

        public int SegmentCounter => NativeStructure.ISG;

        public int SegmentCountInSection => NativeStructure.NSG;

        /// <summary>
        /// The four ambient temperatures (current, segment start, segment end and section end node)
        /// each come from a separate native field. None is interpolated here.
        /// </summary>
        public double AmbientTemperature => NativeStructure.tamb;

        public double AmbientTemperatureAtSegmentStart => NativeStructure.tambin;

        public double AmbientTemperatureAtSegmentEnd => NativeStructure.tambout;

        public double AmbientTemperatureAtSectionEndNode => NativeStructure.tamb_at_section_end_node;

        public double PipeAngleInRadians => NativeStructure.ARAD;

        public double CrossSectionAreaForFlow => NativeStructure.AXID;

        public double NoSlipFluidDensity => NativeStructure.DNS;

        /// <summary>
        /// DPAG, DPEG, DPFG and DPSG are separate native fields. This class does not add them into
        /// a total gradient.
        /// </summary>
        public double AccelerationGradient => NativeStructure.DPAG;

        public double ElevationGradient => NativeStructure.DPEG;

        public double FrictionGradient => NativeStructure.DPFG;

        public double StaticGradient => NativeStructure.DPSG;

        public double SinglePhaseElevationGradient => NativeStructure.sp_dpeg;

        public double SinglePhaseFrictionGradient => NativeStructure.sp_dpfg;

        public double MultiPhaseElevationGradient => NativeStructure.mp_dpeg;

        public double FrictionFactorRatio => NativeStructure.FFRAT;

        public double SinglePhaseFrictionFactor => NativeStructure.sp_ffact;

        /// <summary>
        /// Diameters in feet and in inches are separate native fields. No unit conversion between
        /// them is done in this class.
        /// </summary>
        public double PipeInsideDiameterInFt => NativeStructure.PIDFTp;

        public double WaxCoatingInsideDiameterInFt => NativeStructure.PIDFTw;

        public double WaxCoatingInsideDiameterInInch => NativeStructure.PIDinw;

        public double WaxCoatingRoughness => NativeStructure.ruffw;

        public double WaxCoatingThickness => NativeStructure.wax_wt;

        public double EquivalentHydraulicDiameter => NativeStructure.EHDFT;

        public double WettedPerimeterCircumference => NativeStructure.wetted_perimiter;

        public double PipeOutsideDiameterInInch => NativeStructure.PODin;

        public double PipeOutsideDiameterInFt => NativeStructure.PODft;

        public double ReynoldsNumber => NativeStructure.RENUM;

        public double SuperficianLiquidVelocity => NativeStructure.VSL;

        public double SuperficialGasVelocity => NativeStructure.VSG;

        public double SuperficialOilVelocity => NativeStructure.VSO;

        public double SuperficialWaterVelocity => NativeStructure.VSW;

        public double MixtureVelocity => NativeStructure.VM;

        public double LiquidHoldup => NativeStructure.HL;

        public double WaterHoldupInLiquid => NativeStructure.HwL;

        public double ActulalLiquidVelocity => NativeStructure.VL;

        public double ActualGasVelocity => NativeStructure.VG;

        public double ActualOilVelocity => NativeStructure.VO;

        public double ActualWaterVelocity => NativeStructure.VW;

        public double GasFroudeNumber => NativeStructure.froude_gas;

        public double LiquidFroudeNumber => NativeStructure.froude_liq;

        public double ErosionVelocity => NativeStructure.erosion_velocity;

        public double ErosionRate => NativeStructure.erosion_rate;

        public double CorrosionRate => NativeStructure.corrosion_rate;

        /// <summary>
        /// The corrosion block maps one to one onto corrosion_* native fields. Rates, pH values,
        /// factors and risk are never computed here.
        /// </summary>
        public double PHInWaterCO2 => NativeStructure.corrosion_pHco2;

        public double PHUsedInCorrosionCalculation => NativeStructure.corrosion_pHact;

        public double PartialPressureCO2 => NativeStructure.corrosion_ppco2;

        public double FugacityCO2 => NativeStructure.corrosion_fco2;

        public double MassFractionGlycolInAqueousPhase => NativeStructure.corrosion_mafgly;

        public double MoleFractionCO2 => NativeStructure.corrosion_mofco2;

        public double CorrosionReductionFactorForGlycolInhibitor => NativeStructure.corrosion_fglyc;

        public double ScalingFactor => NativeStructure.corrosion_fs;

        public double ReactionControlledCorrosionRate => NativeStructure.corrosion_vr;

        public double MassTransferControlledCorrosionRate => NativeStructure.corrosion_vm;

        public double VcorInversionTemperature => NativeStructure.corrosion_ts;

        public double CorrosionRisk => NativeStructure.corrosion_risk;

        public double CorrosionPitRate => NativeStructure.corrosion_pit_rate;

        public double CorrosionAccumulated => NativeStructure.corrosion_accumulated;

        public double SandProductionRate => NativeStructure.erosion_sand_mass_rate;

        public double InlineHeaterPowerConsumed => NativeStructure.ilh_power;

        /// <summary>
        /// The flow regime is available both as an index (IFLOREG) and as text (FLOREG). They come
        /// from separate fields and are not cross-checked here.
        /// </summary>
        public int CurrentFlowRegimeIndex => NativeStructure.IFLOREG;

        public int CurrentOilWaterFlowRegimeIndex => NativeStructure.IFLOREG_ow;

        /// <summary>
        /// CharArrayToString trims trailing spaces. A null array gives null, and an all-space array
        /// gives an empty string, so an unset regime shows up as empty text.
        /// </summary>
        public string CurrentFlowRegime => PsUtilities.CharArrayToString(NativeStructure.FLOREG);

        /// <summary>
        /// Uses the same trimming. The flag characters come back as one string and are not split
        /// into separate flags.
        /// </summary>
        public string ExtrapolationFlags => PsUtilities.CharArrayToString(NativeStructure.XTRAPL);

        public int ASLCStepNumber => NativeStructure.aslc_step_num;

        /// <summary>
        /// The fields ending in 1 (dpa1, DPE1, dps1, DPF1) are exposed as segment pressure drops.
        /// The matching fields ending in 2 are exposed below as the section totals.
        /// </summary>
        public double AccelerationPressureDrop => NativeStructure.dpa1;

        public double ElevationPressureDrop => NativeStructure.DPE1;

        public double StaticElevationPressureDrop => NativeStructure.dps1;

        public double FrictionPressureDrop => NativeStructure.DPF1;

        public double AccelerationPressureDropInSection => NativeStructure.dpa2;

        public double ElevationPressureDropInSection => NativeStructure.DPE2;

        public double StaticElevationPressureDropInSection => NativeStructure.dps2;

        public double FrictionPressureDropInSection => NativeStructure.DPF2;

        /// <summary>
        /// The section holdups for liquid, gas, water and oil each read their own field and are not
        /// normalised to sum to one.
        /// </summary>
        public double LiquidHoldupInSection => NativeStructure.HLDUP2;

        public double GasHoldupInSection => NativeStructure.HGDUP2;

        public double WaterHoldupInSection => NativeStructure.HwDUP2;

        public double OilHoldupInSection => NativeStructure.HoDUP2;

        public double TotalVolumeOfSection => NativeStructure.totvl2;

        public double TotalInlineHeatingRequired => NativeStructure.qilh2;

        public double SectionTransitTime => NativeStructure.section_transit_time;

        public double SectionGasLinepackInScf => NativeStructure.section_gas_linepack_scf;

        public double DeltaDistanceFromSectorStart => NativeStructure.sector_dist_delta;

        public double DeltaElevationFromSectorStart => NativeStructure.sector_elev_delta;

        public double DeltaLengthFromSectorStart => NativeStructure.section_length_delta;

        public double DeltaLengthFromSectionStart => NativeStructure.section_length_delta;

        /// <summary>
        /// Start and end positions use separate native fields for distance, elevation, true
        /// vertical depth and measured depth. Nothing here derives one from another.
        /// </summary>
        public double DistanceOfSegmentStart => NativeStructure.seg_dist_start;

        public double ElevationOfSegmentStart => NativeStructure.seg_elev_start;

        public double TrueVerticalDepthOfSegmentStart => NativeStructure.seg_tvd_start;

        public double MeasuredDepthOfSegmentStart => NativeStructure.seg_md_start;

        public double DistanceOfSegmentEnd => NativeStructure.seg_dist_end;

        public double ElevationOfSegmentEnd => NativeStructure.seg_elev_end;

        public double TrueVerticalDepthOfSegmentEnd => NativeStructure.seg_tvd_end;

        public double MeasuredDepthOfSegmentEnd => NativeStructure.seg_md_end;

        public double MeasuredPressure => NativeStructure.mp;

        public double MeasuredTemperature => NativeStructure.mt;

        public double MeasuredHoldup => NativeStructure.mholdup;

        /// <summary>
        /// Returned as the raw native type. Unlike DistributedCompletionResults, it is not wrapped
        /// in a C# result class.
        /// </summary>
        public pipe_sector_results_type SectorResults => NativeStructure.scr;

        /// <summary>
        /// Returns the wrapper built in the constructor, the same object each time.
        /// </summary>
        public PsPipeDistributedCompletionResultData DistributedCompletionResults => _distributedCompletionResult;

        public pipe_detailed_heat_transfer_results_type DetailedHeatTransferResults => NativeStructure.dhtr;

        public pipe_extra_results_type ExtraResults => NativeStructure.extra;

        /// <summary>
        /// Typed as IEnumerable&lt;double&gt;, so callers get the values only through enumeration,
        /// not through an indexer on this interface.
        /// </summary>
        public System.Collections.Generic.IEnumerable<double> NumbersFromKslartCorrelation => NativeStructure.bjkslart;

        public double KslartLengthOfArtificialSlug => NativeStructure.kslart_lsa;

        public double KslartAbsolutePressureDropDueToArtificalSlug => NativeStructure.kslart_dpsa;

        public double KslartSlugTailVelocity => NativeStructure.kslart_vtail;

        public double KslartSlugGrowthRate => NativeStructure.kslart_slgr;

        public int KslartFlowRegimePatternNumber => NativeStructure.kslart_fp;

        public int KslartModeOfOperation => NativeStructure.kslart_mode;

        /// <summary>
        /// Slug length and frequency come back as trimmed text, not as numbers, so callers must
        /// parse them.
        /// </summary>
        public string KslartSlugLengthAsText => PsUtilities.CharArrayToString(NativeStructure.kslart_slntxt);

        public string KslartSlugFrequencyAsText => PsUtilities.CharArrayToString(NativeStructure.kslart_frqtxt);

        /// <summary>
        /// Wraps the single kslart_stbtxt character in a one-element array and turns it into a
        /// string, so a lone space becomes an empty string. It then looks up the KslartStabilities
        /// member whose Description equals that text.
        /// </summary>
        public KslartStabilities KslartStability => EnumHelper.FromStringDescription<KslartStabilities>(PsUtilities.CharArrayToString(new[] { NativeStructure.kslart_stbtxt }));

        /// <summary>
        /// Exposed directly from the native threephase_holdups_available flag. Check it before
        /// relying on the water and oil holdup values.
        /// </summary>
        public bool IsThreePhaseHoldupsAvailable => NativeStructure.threephase_holdups_available;

        public System.Collections.Generic.IEnumerable<double> UserCorrelationExtra => NativeStructure.usercorr_extra;

        public string UserCorrelationAlias => PsUtilities.CharArrayToString(NativeStructure.usercorr_alias);

        public double SevereSluggingDimensionlessGroup => NativeStructure.slug_pi_ss;

        public double SlugPeriod => NativeStructure.slug_period;

        public double SlugMeanVolume => NativeStructure.slug_mean_volume;

        public double SlugMeanLength => NativeStructure.slug_lenm;

        public double SlugMeanFrequency => NativeStructure.slug_freqm;

        /// <summary>
        /// The native fields slug_len1/freq1, slug_len2/freq2 and slug_len3/freq3 map to the
        /// 1-in-1000, 1-in-100 and 1-in-10 cases, in that order.
        /// </summary>
        public double SlugLengthFor1In1000 => NativeStructure.slug_len1;

        public double SlugFrequencyFor1In1000 => NativeStructure.slug_freq1;

        public double SlugLengthFor1In100 => NativeStructure.slug_len2;

        public double SlugFrequencyFor1In100 => NativeStructure.slug_freq2;

        public double SlugLengthFor1In10 => NativeStructure.slug_len3;

        public double SlugFrequencyFor1In10 => NativeStructure.slug_freq3;

        public bool IsNonSlugFlowRegime => NativeStructure.ssbna;

        public double SlugLengthUpToStatOfSegment => NativeStructure.slug_LOLD;

        public double SlugAverageLiquidDensity => NativeStructure.slug_DLOLD;

        public double SlugAverageGasHoldup => NativeStructure.slug_HGOLD;

        public double SlugStartDistanceForSevereSluggingCalculation => NativeStructure.slug_startp;

        public double SlugStartDistanceForSlugSizeCalculation => NativeStructure.slug_starts;

        public double SlugDistanceOfTransition => NativeStructure.slug_xt;

        public double BPEquilibriumStratifiedLiquidHoldup => NativeStructure.bp_slug_Hle_mf;

        public double BPSlugLiquidHoldup => NativeStructure.bp_slug_Hls_mf;

        public double BPMeanSlugLength => NativeStructure.bp_slug_Ls_mf;

        public double BPMeanBubbleLength => NativeStructure.bp_slug_Lb_mf;

        public double BPSlugLengthFor1In1000 => NativeStructure.bp_slug_Ls1000_mf;

        public double BPBubbleLengthFor1In1000 => NativeStructure.bp_slug_Lb1000_mf;

        public double BPSlugFrequency => NativeStructure.bp_slug_Fs_mf;

        public double BPSlugFrequencyFor1In1000 => NativeStructure.bp_slug_Fs1000_mf;

        public double BPSlugReturnCode => NativeStructure.bp_slug_comp_code;

        /// <summary>
        /// The setting criteria and labels below use the same trailing-space trimming, so text
        /// padded to the native field width comes back without the padding.
        /// </summary>
        public string SegmentLengthSettingCriteria => PsUtilities.CharArrayToString(NativeStructure.seglen_setter);

        public string MainCode => PsUtilities.CharArrayToString(NativeStructure.mainc);

        public string SectorLabel => PsUtilities.CharArrayToString(NativeStructure.sector_label);

        public string SegmentLabel => PsUtilities.CharArrayToString(NativeStructure.segment_label);

        /// <inheritdoc />
        internal override pipe_segment_results_type ToNativeStructure()
        {
            // Returns the held structure unchanged. Every property in this class is read-only, so
            // there are no edits to copy back first.
            return NativeStructure;
        }
    }
}
