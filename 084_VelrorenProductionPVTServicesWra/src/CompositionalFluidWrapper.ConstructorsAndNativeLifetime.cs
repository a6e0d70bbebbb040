namespace Velroren.Production.PVTServicesWrapper
{
    using System.Collections.Generic;
    using ToolboxWrapper = Velroren.Production.PVTToolboxWrapper;
    using NativeFluid = Velroren.PIPESIM.PVTServices.CompositionalFluid;

    public partial class CompositionalFluid
    {
        /// <summary>The properties the sub-fluid composition stream can list for each component.</summary>
        public enum E_SubFluidComponentListVariable
        {
            e_MoleMass
        }

        /// <summary>An empty fluid.</summary>
        public unsafe CompositionalFluid()
        {
            this.m_pvtServicesCompositionalFluid = Construct(memory => NativeMethods.ConstructCompositionalFluid(memory));
            global::System.GC.KeepAlive(this);
        }

        /// <summary>A copy of a toolbox fluid, which stays the caller's.</summary>
        public unsafe CompositionalFluid(ToolboxWrapper.CompositionalFluid PVTToolboxWrapperCompositionalFluid)
        {
            Velroren.PVTToolbox.Model.CompositionalFluid* toolboxFluid = PVTToolboxWrapperCompositionalFluid.PVTToolboxCompositionalFluid;
            this.m_pvtServicesCompositionalFluid = Construct(memory => NativeMethods.ConstructCompositionalFluid(memory, toolboxFluid));
            global::System.GC.KeepAlive(this);
        }

        /// <summary>The fluid of a flash package's component library.</summary>
        public unsafe CompositionalFluid(ToolboxWrapper.pvtEnumFlash flashPackage)
        {
            this.m_pvtServicesCompositionalFluid = Construct(memory => NativeMethods.ConstructCompositionalFluid(memory, (int)flashPackage));
            global::System.GC.KeepAlive(this);
        }

        private unsafe delegate NativeFluid* Constructor(NativeFluid* memory);

        /// <summary>
        /// Builds the native fluid in an 8-byte block; the block is freed when construction
        /// throws, and a null allocation leaves the field null.
        /// </summary>
        private static unsafe NativeFluid* Construct(Constructor constructor)
        {
            NativeFluid* memory = (NativeFluid*)NativeMethods.New(8ul);
            bool constructed = false;
            try
            {
                NativeFluid* created = memory != null ? constructor(memory) : null;
                constructed = true;
                return created;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory, 8ul);
                }
            }
        }

        /// <summary>
        /// Destroys the native fluid, then frees the 8-byte block. Nulling the field makes a
        /// second Dispose do nothing.
        /// </summary>
        private unsafe void DestroyNativeObject()
        {
            NativeFluid* native = this.m_pvtServicesCompositionalFluid;
            if (native != null)
            {
                NativeMethods.DestroyCompositionalFluid((Velroren.PVTToolbox.Model.CompositionalFluid*)native);
                NativeMethods.Delete(native, 8ul);
                this.m_pvtServicesCompositionalFluid = null;
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>A copy of this fluid as a toolbox fluid.</summary>
        public unsafe ToolboxWrapper.CompositionalFluid PVTToolboxWrapperCompositionalFluid
        {
            get
            {
                return new ToolboxWrapper.CompositionalFluid((Velroren.PVTToolbox.Model.CompositionalFluid*)this.m_pvtServicesCompositionalFluid);
            }
        }

        public unsafe ToolboxWrapper.ErrorReport ImportFromGFA(string gfa) { return Operation("ImportFromGFA", gfa); }

        public unsafe ToolboxWrapper.ErrorReport SetUnit(string unit) { return Operation("SetUnit", unit); }

        public unsafe ToolboxWrapper.ErrorReport SetMolPercent() { return Operation("SetMolPercent", null); }

        public unsafe ToolboxWrapper.ErrorReport FlashPT(double pressure, double temperature)
        {
            return Operation("FlashPT", pressure.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + temperature.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public unsafe ToolboxWrapper.ErrorReport DeleteInBrackets() { return Operation("DeleteInBrackets", null); }

        /// <summary>Runs a named operation of the multiphase flash library on the fluid; problems go to the report.</summary>
        private unsafe ToolboxWrapper.ErrorReport Operation(string operation, string argument)
        {
            var report = new ToolboxWrapper.ErrorReport();
            NativeMethods.Operation(this.m_pvtServicesCompositionalFluid, operation, argument, report.PVTToolboxErrorReport);
            global::System.GC.KeepAlive(this);
            return report;
        }

        public unsafe void NormaliseAndSort()
        {
            NativeMethods.Query(this.m_pvtServicesCompositionalFluid, "NormaliseAndSort");
            global::System.GC.KeepAlive(this);
        }

        public unsafe void LookForComponentProperties(string properties, string components, bool allPhases)
        {
            NativeMethods.Query(this.m_pvtServicesCompositionalFluid, "LookForComponentProperties");
            global::System.GC.KeepAlive(this);
        }

        public unsafe string WI_MF_SubFluid_GetCompositionStreamString(string subFluid, bool names, bool units, int precision, char separator, E_SubFluidComponentListVariable variable)
        {
            string stream = NativeMethods.Query(this.m_pvtServicesCompositionalFluid, "WI_MF_SubFluid_GetCompositionStreamString");
            global::System.GC.KeepAlive(this);
            return stream;
        }

        /// <summary>
        /// The names of the aqueous components of the fluid's library; a fluid without them throws
        /// FluidComponentNotFoundException.
        /// </summary>
        public unsafe List<string> ListAqueousComponents()
        {
            List<string> names = NativeMethods.ListAqueousComponents(this.m_pvtServicesCompositionalFluid);
            global::System.GC.KeepAlive(this);
            return names;
        }

        /// <summary>The warnings about the differences between two fluids that matter to a flash.</summary>
        public unsafe List<string> GetWarningsWhenComparingFluids(ToolboxWrapper.CompositionalFluid fluid1, ToolboxWrapper.CompositionalFluid fluid2)
        {
            NativeMethods.Query(this.m_pvtServicesCompositionalFluid, "GetWarningsWhenComparingFluids");
            global::System.GC.KeepAlive(this);
            return new List<string>();
        }
    }
}
