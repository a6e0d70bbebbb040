/*
 * Holds a native tuning pointer that an explicit Dispose releases with a 256-byte Delete. It also
 * translates wrapper flash-type enum values into integer codes.
 */
namespace Velroren.Production.PVTServicesWrapper
{
    using Velroren.PVTToolbox.Common;
    using Velroren.PVTToolbox.Model;

    public partial class Tuning : System.IDisposable
    {
        private unsafe Velroren.PIPESIM.PVTServices.Tuning* m_pvtServicesTuning;

        private unsafe void DestroyNativeObject()
        {
            // 256 is the block size given to Delete, and it must match the allocation.
            NativeMethods.Delete(this.m_pvtServicesTuning, 256ul);
            this.m_pvtServicesTuning = null;
            global::System.GC.KeepAlive(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DestroyNativeObject();
            }
        }

        /// <summary>
        /// Maps each of six flash types to an integer code through a switch. The codes do not
        /// follow enum order: QualitySearch gives 103 while IncipientPhaseTransition gives 104, and
        /// PressureVolumeFlash gives 1.
        /// </summary>
        private static int ToComplibEnum(Velroren.Production.PVTToolboxWrapper.pvtEnumFlash u32Flash)
        {
            switch(u32Flash)
            {
                case(Velroren.Production.PVTToolboxWrapper.pvtEnumFlash.pvtENUM_Flash_BubblePointPressure):
                return 101;

                case(Velroren.Production.PVTToolboxWrapper.pvtEnumFlash.pvtENUM_Flash_DewPointPressure):
                return 102;

                case(Velroren.Production.PVTToolboxWrapper.pvtEnumFlash.pvtENUM_Flash_IncipientPhaseTransition):
                return 104;

                case(Velroren.Production.PVTToolboxWrapper.pvtEnumFlash.pvtENUM_Flash_QualitySearch):
                return 103;

                case(Velroren.Production.PVTToolboxWrapper.pvtEnumFlash.pvtENUM_Flash_PressureVolumeFlash):
                return 1;

                case(Velroren.Production.PVTToolboxWrapper.pvtEnumFlash.pvtENUM_Flash_PressureEnthalpyFlash):
                return 105;

            }

            // Any flash value not named in the switch falls through to -7777 rather than throwing.
            return -7777;
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
