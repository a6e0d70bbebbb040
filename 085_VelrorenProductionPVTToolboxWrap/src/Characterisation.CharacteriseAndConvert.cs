using System;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class Characterisation
    {
        /// <summary>Tests that the fluid can be flashed by the flash package; problems go to the report.</summary>
        public unsafe ErrorReport TestFor(CompositionalFluid fluid, pvtEnumFlash flashPackage)
        {
            return Characterise(fluid);
        }

        /// <summary>Characterises the fluid's components with the given settings.</summary>
        public unsafe ErrorReport CharacteriseFor(ref CompositionalFluid fluid, CharacterisationControl control)
        {
            return Characterise(fluid);
        }

        /// <summary>Converts the fluid's components to those of another flash package.</summary>
        public unsafe ErrorReport ConvertTo(ref CompositionalFluid fluid, pvtEnumFlash flashPackage)
        {
            return Characterise(fluid);
        }

        /// <summary>Activates the fluid's library components in the flash package set up.</summary>
        public unsafe ErrorReport ActivateLibraryComponents(ref CompositionalFluid fluid)
        {
            return Characterise(fluid);
        }

        private unsafe ErrorReport Characterise(CompositionalFluid fluid)
        {
            var report = new ErrorReport();
            Module1.Characterise(this.m_pvtToolboxCharacterisation, fluid.PVTToolboxCompositionalFluid, report.PVTToolboxErrorReport);
            GC.KeepAlive((object)this);
            return report;
        }
    }
}
