/*
 * Exposes one distributed completion result from the native engine as read-only properties, each
 * reading a field of the wrapped structure. Text fields are decoded from character arrays, and the
 * three stream fields are wrapped as fluid stream results on each read.
 */
namespace PipesimCSLink
{
    /// <summary>
    /// Result data for a distributed completion segment.
    /// </summary>
    public class PsPipeDistributedCompletionResultData : NativeStructureWrapper<pipe_dcompletion_results_type>
    {
        /// <summary>
        /// Internal, so instances come only from code in this assembly that already holds a native
        /// result.
        /// </summary>
        internal PsPipeDistributedCompletionResultData(pipe_dcompletion_results_type nativeStructure)
            : base(nativeStructure)
        {
        }

        /// <summary>
        /// Skin and rate values pass through exactly as the engine reported them, with no unit
        /// conversion here.
        /// </summary>
        public double DamageZoneSkin => NativeStructure.skindamage;

        public double PerforationSkin => NativeStructure.skinperf;

        public double CompactZoneSkin => NativeStructure.skincompact;

        public double GravelPackSkin => NativeStructure.skingravel;

        public double RateDependentPerforationSkin => NativeStructure.rate_skin_perf;

        public double RateDependentGravelPackSkin => NativeStructure.rate_skin_grav;

        public double RateDependentDamageZoneSkin => NativeStructure.rate_skin_damage;

        public double EffectivePermeability => NativeStructure.effective_perm;

        public double TotalSkin => NativeStructure.total_skin;

        public double RateDependentSkin => NativeStructure.rate_dep_skin;

        public double DistributedProductivityIndex => NativeStructure.dwellpi;

        /// <summary>
        /// dpitype is read as a character array, turned into a string and matched against the
        /// enum's descriptions.
        /// </summary>
        public DistributedProductivityIndexTypes DistributedProductivityIndexType => EnumHelper.FromStringDescription<DistributedProductivityIndexTypes>(PsUtilities.CharArrayToString(NativeStructure.dpitype));

        /// <summary>
        /// Each read builds a new PsFluidStreamResult, so two reads of the same property return
        /// different objects over the same data.
        /// </summary>
        public IPsFluidStreamResult ProductionStream => GetStreamResult(NativeStructure.stream_1);
        public IPsFluidStreamResult CompletionStream => GetStreamResult(NativeStructure.stream_2);
        public IPsFluidStreamResult ReservoirStream => GetStreamResult(NativeStructure.stream_3);

        public double DrawDown => NativeStructure.drawdown;

        public double ReservoirPressure => NativeStructure.respres;

        public double ReservoirTemperature => NativeStructure.restemp;

        public double ReservoirFluidElevationPressureGradient => NativeStructure.resdpeg;

        public double ProductiveSegmentLength => NativeStructure.completion_seglen;

        public double ReservoirSpecificInflowMassRate => NativeStructure.specific_inflow_mass;

        public double ReservoirSpecificInflowStockTankGasRate => NativeStructure.specific_inflow_gas;

        public double ReservoirSpecificInflowStockTankLiquidRate => NativeStructure.specific_inflow_liq;

        public double OilRelativePermeability => NativeStructure.rpo;

        public double WaterRelativePermeability => NativeStructure.rpw;

        public double ReservoirWaterSaturation => NativeStructure.saturation;

        private IPsFluidStreamResult GetStreamResult(fman_stream_type stream)
        {
            return new PsFluidStreamResult(stream);
        }

        /// <summary>
        /// Returns the wrapped structure as held, with no conversion, since this class exposes no
        /// setters.
        /// </summary>
        internal override pipe_dcompletion_results_type ToNativeStructure()
        {
            return NativeStructure;
        }
    }
}
