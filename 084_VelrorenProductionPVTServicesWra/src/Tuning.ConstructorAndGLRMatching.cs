namespace Velroren.Production.PVTServicesWrapper
{
    using ToolboxWrapper = Velroren.Production.PVTToolboxWrapper;

    public partial class Tuning
    {
        /// <summary>A tuning set up from the configuration file given (null: the default one).</summary>
        public unsafe Tuning(string configuration)
        {
            Velroren.PIPESIM.PVTServices.Tuning* memory = (Velroren.PIPESIM.PVTServices.Tuning*)NativeMethods.New(256ul);
            bool constructed = false;
            try
            {
                this.m_pvtServicesTuning = memory != null ? NativeMethods.ConstructTuning(memory, configuration) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 256ul);
                }
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Tunes a copy of the fluid to the given water and gas ratios at the pressure and
        /// temperature, for the flash package; result is 0 when the ratios were matched, else the
        /// native failure code, and the copy is returned either way.
        /// </summary>
        public unsafe CompositionalFluid GLRMatching(CompositionalFluid fluid, CharacterisationControl control, ToolboxWrapper.pvtEnumFlash flashPackage,
            double waterRatio, ToolboxWrapper.pvtEnumWaterRatioType waterRatioType, double gasRatio, ToolboxWrapper.pvtEnumGasRatioType gasRatioType,
            double pressure, double temperature, out int result)
        {
            var tuned = new CompositionalFluid();
            result = NativeMethods.GLRMatching(this.m_pvtServicesTuning, fluid.PVTServicesCompositionalFluid, control.PVTServicesCharacterisationControl,
                ToComplibEnum(flashPackage), waterRatio, (int)waterRatioType, gasRatio, (int)gasRatioType, pressure, temperature, tuned.PVTServicesCompositionalFluid);
            global::System.GC.KeepAlive(this);
            return tuned;
        }
    }
}
