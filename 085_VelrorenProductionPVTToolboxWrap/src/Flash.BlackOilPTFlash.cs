using PVTTOOLBOXCOMMON = global::Velroren.PVTToolbox.Common;

namespace Velroren.Production.PVTToolboxWrapper
{
    public unsafe partial class Flash
    {
        /// <summary>
        /// Flashes the black-oil fluid at the pressure and temperature. Problems go to report (made
        /// when the caller passes none) and to the results' own report.
        /// </summary>
        public FlashResults PTFlash(PvtBlackOilFluid fluid, double pressure, double temperature, ref ErrorReport report)
        {
            if (report == null)
            {
                report = new ErrorReport();
            }
            PVTTOOLBOXCOMMON::FlashResults native;
            Module1.PTFlash(m_pvtToolboxFlash, fluid.GetNativeHandle(), pressure, temperature, report.PVTToolboxErrorReport, &native);
            try
            {
                return new FlashResults(&native);
            }
            finally
            {
                Module1.DestroyFlashResults(&native);
                System.GC.KeepAlive(this);
            }
        }
    }
}
