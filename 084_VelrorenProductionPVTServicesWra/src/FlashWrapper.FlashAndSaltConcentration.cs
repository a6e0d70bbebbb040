namespace Velroren.Production.PVTServicesWrapper
{
    using System.Collections.Generic;
    using ToolboxWrapper = Velroren.Production.PVTToolboxWrapper;

    public partial class Flash
    {
        /// <summary>The number of ion concentrations a salt analysis takes.</summary>
        private const int NumberOfIons = 11;

        /// <summary>
        /// Destroys the native flash, then frees the 24-byte block. Nulling the field makes a
        /// second Dispose do nothing.
        /// </summary>
        private unsafe void DestroyNativeObject()
        {
            Velroren.PIPESIM.PVTServices.Flash* native = this.m_pvtServicesFlash;
            if (native != null)
            {
                NativeMethods.DestroyFlash((Velroren.PVTToolbox.Model.Flash*)native);
                NativeMethods.Delete(native, 24ul);
                this.m_pvtServicesFlash = null;
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Flashes the fluid at the pressure and temperature; problems go to the results' report.
        /// </summary>
        public unsafe FlashResults PTFlash(CompositionalFluid fluid, double pressure, double temperature)
        {
            Velroren.PIPESIM.PVTServices.FlashResults native;
            NativeMethods.PTFlash(this.m_pvtServicesFlash, fluid.PVTServicesCompositionalFluid, pressure, temperature, &native);
            try
            {
                return new FlashResults(&native);
            }
            finally
            {
                NativeMethods.DestroyFlashResults((Velroren.PVTToolbox.Common.FlashResults*)&native);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The fluid's phase envelope as lines of pressure against temperature; problems go to the
        /// plot's report.
        /// </summary>
        public unsafe CommonPlottingObject CalculatePhaseEnvelope(CompositionalFluid fluid)
        {
            Velroren.PIPESIM.PVTServices.CommonPlottingObject native;
            NativeMethods.CalculatePhaseEnvelope(this.m_pvtServicesFlash, fluid.PVTServicesCompositionalFluid, &native);
            try
            {
                using (var plot = new ToolboxWrapper.CommonPlottingObject((Velroren.PVTToolbox.Common.CommonPlottingObject*)&native))
                {
                    return new CommonPlottingObject(plot);
                }
            }
            finally
            {
                NativeMethods.DestroyCommonPlottingObject((Velroren.PVTToolbox.Common.CommonPlottingObject*)&native);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Sets the fluid's salt and water fractions from an ion analysis: the concentrations of
        /// Na, Ca, Mg, K, Sr, Ba, Fe, Cl, SO4, HCO3 and Br, in that order, and the salt water
        /// density (NaN: calculated). Another number of ions throws InvalidArgumentException.
        /// </summary>
        public unsafe ToolboxWrapper.ErrorReport CalculateSaltConcentrationUsingIonConc(CompositionalFluid fluid, List<double> ionConcentrations, double saltWaterDensity)
        {
            if (ionConcentrations == null || ionConcentrations.Count != NumberOfIons)
            {
                throw new ToolboxWrapper.InvalidArgumentException("A salt analysis takes the concentrations of " + NumberOfIons + " ions.");
            }
            double* ions = stackalloc double[NumberOfIons];
            for (int i = 0; i < NumberOfIons; i++)
            {
                ions[i] = ionConcentrations[i];
            }
            var report = new ToolboxWrapper.ErrorReport();
            NativeMethods.CalculateSaltConcentration(this.m_pvtServicesFlash, fluid.PVTServicesCompositionalFluid, ions, NumberOfIons, saltWaterDensity, report.PVTToolboxErrorReport);
            global::System.GC.KeepAlive(this);
            return report;
        }

        /// <summary>
        /// Sets the fluid's salt and water fractions from the total dissolved solids and the salt
        /// water density (NaN: calculated).
        /// </summary>
        public unsafe ToolboxWrapper.ErrorReport CalculateSaltConcentrationUsingTds(CompositionalFluid fluid, double totalDissolvedSolids, double saltWaterDensity)
        {
            var report = new ToolboxWrapper.ErrorReport();
            NativeMethods.CalculateSaltConcentration(this.m_pvtServicesFlash, fluid.PVTServicesCompositionalFluid, &totalDissolvedSolids, 1, saltWaterDensity, report.PVTToolboxErrorReport);
            global::System.GC.KeepAlive(this);
            return report;
        }
    }
}
