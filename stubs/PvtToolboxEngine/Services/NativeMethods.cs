// Stand-in for the native PVT services behind 084 (Velroren.PIPESIM.PVTServices and the native helper
// functions 084 calls through NativeMethods), which can't be had: compiled into 084's assembly. The
// services' objects are built on the native PVT Toolbox objects of 085's stand-in; the calculations
// (flashes, phase envelopes, tuning, characterisation, MFL files) are the engine's and fail plainly.
using Velroren.PVTToolbox;

namespace Velroren.Production.PVTServicesWrapper
{
    internal static unsafe class NativeMethods
    {
        internal static void* New(ulong size)
        {
            return Module1.@new(size);
        }

        internal static void Delete(void* memory, ulong size)
        {
            Module1.delete(memory, size);
        }

        internal static Velroren.PIPESIM.PVTServices.Setup* ConstructSetup(Velroren.PIPESIM.PVTServices.Setup* self, Velroren.PVTToolbox.Model.Setup* setup)
        {
            return self;
        }

        internal static Velroren.PIPESIM.PVTServices.Flash* ConstructFlash(Velroren.PIPESIM.PVTServices.Flash* self, Velroren.PVTToolbox.Model.Flash* flash)
        {
            Module1.ConstructFlash(&self->Base, flash);
            return self;
        }

        internal static void DestroyFlash(Velroren.PVTToolbox.Model.Flash* self)
        {
            Module1.DestroyFlash(self);
        }

        internal static Velroren.PIPESIM.PVTServices.FlashResults* ConstructFlashResults(Velroren.PIPESIM.PVTServices.FlashResults* self, Velroren.PVTToolbox.Common.FlashResults* results)
        {
            Module1.ConstructFlashResults(&self->Base, results);
            return self;
        }

        internal static void DestroyFlashResults(Velroren.PVTToolbox.Common.FlashResults* self)
        {
            Module1.DestroyFlashResults(self);
        }

        internal static Velroren.PIPESIM.PVTServices.CommonPlottingObject* ConstructCommonPlottingObject(Velroren.PIPESIM.PVTServices.CommonPlottingObject* self, Velroren.PVTToolbox.Common.CommonPlottingObject* plot)
        {
            Module1.ConstructCommonPlottingObject(&self->Base, plot);
            return self;
        }

        internal static void DestroyCommonPlottingObject(Velroren.PVTToolbox.Common.CommonPlottingObject* self)
        {
            Module1.DestroyCommonPlottingObject(self);
        }

        internal static Velroren.PIPESIM.PVTServices.CharacterisationControl* ConstructCharacterisationControl(Velroren.PIPESIM.PVTServices.CharacterisationControl* self, Velroren.PVTToolbox.Model.CharacterisationControl* control)
        {
            Module1.ConstructCharacterisationControl(&self->Base, control);
            return self;
        }

        internal static void DestroyCharacterisationControl(Velroren.PVTToolbox.Model.CharacterisationControl* self)
        {
            Module1.DestroyCharacterisationControl(self);
        }

        internal static void DestroyCompositionalFluid(Velroren.PVTToolbox.Model.CompositionalFluid* self)
        {
            Module1.DestroyCompositionalFluid(self);
        }

        internal static void DestroyMFLFileReader(Velroren.PVTToolbox.IO.MFLFileReader* self)
        {
            NativeData.Free(self);
        }

        // Licences: the stand-in grants none.

        internal static void ActivateLicense(Velroren.PIPESIM.PVTServices.Setup* self, int functionality)
        {
            throw new Velroren.Production.PVTToolboxWrapper.OptionUnavailableException(
                "No licence is granted for PVT functionality " + functionality + ": the licensing of the PVT engine is not part of this build (stand-in).");
        }

        /// <summary>No licence is ever taken, so there is none to give back.</summary>
        internal static void ReleaseFlashPackageLicense(Velroren.PIPESIM.PVTServices.Setup* self, int flashPackage)
        {
        }

        // Flashes, phase envelopes, salt analysis: the engine's. Their results keep the conditions
        // asked for and report the failure.

        internal static void PTFlash(Velroren.PIPESIM.PVTServices.Flash* self, Velroren.PIPESIM.PVTServices.CompositionalFluid* fluid, double pressure, double temperature, Velroren.PIPESIM.PVTServices.FlashResults* results)
        {
            var report = new Velroren.PVTToolbox.Common.ErrorReport();
            Module1.new_m_pvtToolboxErrorReport(&report);
            try
            {
                Module1.PTFlash(&self->Base, null, pressure, temperature, &report, &results->Base);
            }
            finally
            {
                Module1.delete_m_pvtToolboxErrorReport(&report);
            }
        }

        /// <summary>The axes of a phase envelope: temperature (x) and pressure (y).</summary>
        internal static void CalculatePhaseEnvelope(Velroren.PIPESIM.PVTServices.Flash* self, Velroren.PIPESIM.PVTServices.CompositionalFluid* fluid, Velroren.PIPESIM.PVTServices.CommonPlottingObject* plot)
        {
            Module1.ConstructCommonPlottingObject(&plot->Base,
                (Velroren.PVTToolbox.Common.CommonPlottingObject.AxisType)Velroren.Production.PVTToolboxWrapper.CommonPlottingObject.AxisType.Axis_T,
                (Velroren.PVTToolbox.Common.CommonPlottingObject.AxisType)Velroren.Production.PVTToolboxWrapper.CommonPlottingObject.AxisType.Axis_P);
            Module1.SetFlashPackageUsed(&plot->Base, self->Base.FlashToUse);
            Module1.AddNoEngineError(&plot->Base.ErrorReport);
        }

        internal static void CalculateSaltConcentration(Velroren.PIPESIM.PVTServices.Flash* self, Velroren.PIPESIM.PVTServices.CompositionalFluid* fluid, double* analysis, int count, double saltWaterDensity, Velroren.PVTToolbox.Common.ErrorReport* report)
        {
            Module1.AddNoEngineError(report);
        }

        /// <summary>Phase volumes come from a flash of the engine: a ratio of them has no value here.</summary>
        internal static void VolumeRatio(Velroren.PIPESIM.PVTServices.FlashResults* self, int numerator, int denominator, bool combined, Velroren.PVTToolbox.Common.Result* ratio)
        {
            Module1.ConstructResult(ratio);
        }

        internal static void Watercut(Velroren.PIPESIM.PVTServices.FlashResults* self, Velroren.PVTToolbox.Common.Result* watercut)
        {
            Module1.ConstructResult(watercut);
        }

        // Fluids.

        internal static Velroren.PIPESIM.PVTServices.CompositionalFluid* ConstructCompositionalFluid(Velroren.PIPESIM.PVTServices.CompositionalFluid* self)
        {
            Module1.ConstructCompositionalFluid(&self->Base, string.Empty);
            return self;
        }

        internal static Velroren.PIPESIM.PVTServices.CompositionalFluid* ConstructCompositionalFluid(Velroren.PIPESIM.PVTServices.CompositionalFluid* self, Velroren.PVTToolbox.Model.CompositionalFluid* fluid)
        {
            Module1.ConstructCompositionalFluid(&self->Base, fluid);
            return self;
        }

        /// <summary>A package's library fluid: the library is the engine's data, so the fluid is empty.</summary>
        internal static Velroren.PIPESIM.PVTServices.CompositionalFluid* ConstructCompositionalFluid(Velroren.PIPESIM.PVTServices.CompositionalFluid* self, int flashPackage)
        {
            return ConstructCompositionalFluid(self);
        }

        /// <summary>Operations of the multiphase flash library on a fluid, with a report to fail into.</summary>
        internal static void Operation(Velroren.PIPESIM.PVTServices.CompositionalFluid* self, string operation, string argument, Velroren.PVTToolbox.Common.ErrorReport* report)
        {
            Module1.AddNoEngineError(report);
        }

        /// <summary>Operations of the multiphase flash library with no report: they throw.</summary>
        internal static string Query(Velroren.PIPESIM.PVTServices.CompositionalFluid* self, string operation)
        {
            throw Module1.NoEngine();
        }

        internal static System.Collections.Generic.List<string> ListAqueousComponents(Velroren.PIPESIM.PVTServices.CompositionalFluid* self)
        {
            throw new Velroren.Production.PVTToolboxWrapper.FluidComponentNotFoundException(
                "No aqueous components: the component libraries of the PVT engine are not part of this build (stand-in).");
        }

        // MFL files and tuning.

        internal static Velroren.PIPESIM.PVTServices.MFLFileReader* ConstructMFLFileReader(Velroren.PIPESIM.PVTServices.MFLFileReader* self)
        {
            NativeData.Make(&self->Base, new string[1]);
            return self;
        }

        internal static void SetMFLFileName(Velroren.PIPESIM.PVTServices.MFLFileReader* self, string fileName)
        {
            NativeData.Of<string[]>(&self->Base)[0] = fileName;
        }

        internal static void ReadMFLCompositionalFluid(Velroren.PIPESIM.PVTServices.MFLFileReader* self, Velroren.PIPESIM.PVTServices.CompositionalFluid* fluid, Velroren.PVTToolbox.Common.ErrorReport* report)
        {
            Module1.AddNoEngineError(report);
        }

        internal static Velroren.PIPESIM.PVTServices.Tuning* ConstructTuning(Velroren.PIPESIM.PVTServices.Tuning* self, string configuration)
        {
            return self;
        }

        /// <summary>Matching the ratios is the engine's: tuned gets a copy of the fluid, and the code is -1.</summary>
        internal static int GLRMatching(Velroren.PIPESIM.PVTServices.Tuning* self, Velroren.PIPESIM.PVTServices.CompositionalFluid* fluid, Velroren.PIPESIM.PVTServices.CharacterisationControl* control,
            int complibFlash, double waterRatio, int waterRatioType, double gasRatio, int gasRatioType, double pressure, double temperature, Velroren.PIPESIM.PVTServices.CompositionalFluid* tuned)
        {
            Module1.DestroyCompositionalFluid(&tuned->Base);
            Module1.ConstructCompositionalFluid(&tuned->Base, &fluid->Base);
            return -1;
        }
    }
}