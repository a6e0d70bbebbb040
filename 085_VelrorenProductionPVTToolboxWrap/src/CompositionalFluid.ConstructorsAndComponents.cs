using System;
using System.Collections.Generic;
using NativeFluid = Velroren.PVTToolbox.Model.CompositionalFluid;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class CompositionalFluid
    {
        /// <summary>An empty fluid of the given name.</summary>
        public unsafe CompositionalFluid(string name)
        {
            NativeFluid* memory = (NativeFluid*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxCompositionalFluid = memory != null ? Module1.ConstructCompositionalFluid(memory, name) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            GC.KeepAlive((object)this);
        }

        /// <summary>A fluid holding every component of the library, each with fraction 0.</summary>
        public unsafe CompositionalFluid(ComponentLibrary library)
        {
            NativeFluid* memory = (NativeFluid*)Module1.@new(8ul);
            bool constructed = false;
            try
            {
                this.m_pvtToolboxCompositionalFluid = memory != null ? Module1.ConstructCompositionalFluid(memory, library.PVTToolboxComponentLibrary) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 8ul);
            }
            GC.KeepAlive((object)this);
        }

        public unsafe ErrorReport ImportFromGFA(string gfa)
        {
            var report = new ErrorReport();
            Module1.ImportFromGFA(this.m_pvtToolboxCompositionalFluid, gfa, report.PVTToolboxErrorReport);
            GC.KeepAlive((object)this);
            return report;
        }

        public unsafe ErrorReport ExportToGFA(out string gfa)
        {
            var report = new ErrorReport();
            gfa = Module1.ExportToGFA(this.m_pvtToolboxCompositionalFluid, report.PVTToolboxErrorReport);
            GC.KeepAlive((object)this);
            return report;
        }

        /// <summary>The names of the components, in the order they were set.</summary>
        public unsafe List<string> ListComponents()
        {
            List<string> names = Module1.ListComponents(this.m_pvtToolboxCompositionalFluid);
            GC.KeepAlive((object)this);
            return names;
        }

        /// <summary>A copy of the named component; an unknown name throws FluidComponentNotFoundException.</summary>
        public unsafe FluidComponent GetComponent(string name)
        {
            Velroren.PVTToolbox.Model.FluidComponent native;
            Module1.GetComponent(this.m_pvtToolboxCompositionalFluid, name, &native);
            try
            {
                return new FluidComponent(&native);
            }
            finally
            {
                Module1.DestroyFluidComponent(&native);
                GC.KeepAlive((object)this);
            }
        }

        public unsafe double GetComponentFraction(string name)
        {
            double fraction = Module1.GetComponentFraction(this.m_pvtToolboxCompositionalFluid, name);
            GC.KeepAlive((object)this);
            return fraction;
        }

        public unsafe void DeleteComponent(string name)
        {
            Module1.DeleteComponent(this.m_pvtToolboxCompositionalFluid, name);
            GC.KeepAlive((object)this);
        }

        public unsafe void NormaliseComponentFractions()
        {
            Module1.NormaliseComponentFractions(this.m_pvtToolboxCompositionalFluid);
            GC.KeepAlive((object)this);
        }

        public unsafe void SetComponentFromLibraryComponent(ComponentLibrary library, string name, double fraction)
        {
            Module1.SetComponentFromLibraryComponent(this.m_pvtToolboxCompositionalFluid, library.PVTToolboxComponentLibrary, name, fraction);
            GC.KeepAlive((object)this);
        }

        /// <summary>The binary interaction coefficient of two components of the fluid.</summary>
        public unsafe double GetBIC(string component1, string component2)
        {
            double bic = Module1.GetBIC(this.m_pvtToolboxCompositionalFluid, component1, component2);
            GC.KeepAlive((object)this);
            return bic;
        }

        public unsafe void SetBIC(string component1, string component2, double value)
        {
            Module1.SetBIC(this.m_pvtToolboxCompositionalFluid, component1, component2, value);
            GC.KeepAlive((object)this);
        }
    }
}
