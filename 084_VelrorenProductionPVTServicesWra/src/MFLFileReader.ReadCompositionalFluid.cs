namespace Velroren.Production.PVTServicesWrapper
{
    using ToolboxWrapper = Velroren.Production.PVTToolboxWrapper;

    public partial class MFLFileReader
    {
        /// <summary>A reader with no file set; its native reader is an 8-byte block.</summary>
        public unsafe MFLFileReader()
        {
            Velroren.PIPESIM.PVTServices.MFLFileReader* memory = (Velroren.PIPESIM.PVTServices.MFLFileReader*)NativeMethods.New(8ul);
            bool constructed = false;
            try
            {
                this.m_MFLFileReader = memory != null ? NativeMethods.ConstructMFLFileReader(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 8ul);
                }
            }
            global::System.GC.KeepAlive(this);
        }

        public unsafe void SetMFLFileName(string fileName)
        {
            NativeMethods.SetMFLFileName(this.m_MFLFileReader, fileName);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>Reads the fluid of the MFL file set into fluid; problems go to the report.</summary>
        public unsafe ToolboxWrapper.ErrorReport ReadMFLCompositionalFluid(CompositionalFluid fluid)
        {
            var report = new ToolboxWrapper.ErrorReport();
            NativeMethods.ReadMFLCompositionalFluid(this.m_MFLFileReader, fluid.PVTServicesCompositionalFluid, report.PVTToolboxErrorReport);
            global::System.GC.KeepAlive(this);
            return report;
        }
    }
}
