namespace Velroren.Production.PVTToolboxWrapper
{
    public unsafe partial class Setup
    {
        /// <summary>
        /// Sets up a flash package with the licence found at licensePath; problems go to the report.
        /// </summary>
        public ErrorReport SetupFlashPackage(pvtEnumFlash flashPackage, string licensePath)
        {
            var report = new ErrorReport();
            Module1.SetupFlashPackage(m_pvtToolboxSetup, (int)flashPackage, licensePath, report.PVTToolboxErrorReport);
            System.GC.KeepAlive(this);
            return report;
        }
    }
}
