using PVTTOOLBOXCOMMON = global::Velroren.PVTToolbox.Common;

namespace Velroren.Production.PVTToolboxWrapper
{
    public unsafe partial class FlashResults
    {
        /// <summary>
        /// A copy of the problems the flash reported.
        /// </summary>
        public ErrorReport errorReport
        {
            get
            {
                return new ErrorReport(&(m_pvtToolboxFlashResults->ErrorReport));
            }
        }

        /// <summary>A copy of the results' phase of the given type.</summary>
        public Phase GetPhase(pvtEnumPhase phase)
        {
            PVTTOOLBOXCOMMON::Phase native;
            Module1.GetPhase(m_pvtToolboxFlashResults, (PVTTOOLBOXCOMMON::pvtEnumPhase)phase, &native);
            try
            {
                return new Phase(&native);
            }
            finally
            {
                Module1.DestroyPhase(&native);
                System.GC.KeepAlive(this);
            }
        }
    }
}
