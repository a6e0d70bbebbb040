/*
 * Copies the fluids that an importing model attaches to wells, injectors and junctions into the
 * first model of the current workspace's default source, then attaches those copies to the
 * matching copied objects. The Copy methods resolve each source fluid through CopyAssociatedFluids
 * and record the result in name-keyed dictionaries. CopyAssociatedFluids chooses between reuse,
 * copy, rename, replacement or refusal by the target model's fluid type and the caller's import
 * options. The Link methods later look up the copied objects by the same names and set their
 * associated fluid, so Link calls only find what earlier Copy calls on the same instance recorded,
 * and they rely on copied objects keeping their original names. Outcomes that reach the end of
 * CopyAssociatedFluids, null included, are cached so a shared source fluid is resolved once.
 * Compositional fluids go through CloneCompositionalFluid, which compares fluid packages and PVT
 * toolbox fluid definitions before copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;






// ReSharper disable CheckNamespace
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Holds per-import state: the Copy calls of an import must run on this instance before the
    /// matching Link calls, since linking reads only the dictionaries those calls filled.
    /// </summary>
    public class FluidsImporter
    {
        /// <summary>
        /// Perforation name to resolved fluid, filled by the wellhead copy pass and read by
        /// LinkFluid; like the other name-keyed maps below, matching is by exact object name
        /// between importing and copied objects.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsByPerfName = new Dictionary<string, Fluid>();
        /// <summary>
        /// Keyed by the name of each well string stream outlet, not by wellhead.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsBySourceName = new Dictionary<string, Fluid>();
        /// <summary>
        /// Keyed by the wellhead name; LinkFluid looks it up with the copied wellhead's name and
        /// applies it to that wellhead's well stream outlet.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsByOutletName = new Dictionary<string, Fluid>();
        /// <summary>
        /// User equipment found on well strings, keyed by equipment name.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsByEquipmentName = new Dictionary<string, Fluid>();
        /// <summary>
        /// Injectors found inside a wellhead's well strings; standalone injectors are kept apart in
        /// the next map so each Link method only sees its own kind.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsByInjectorName = new Dictionary<string, Fluid>();
        /// <summary>
        /// Filled with Dictionary.Add, so recording the same injector name twice across
        /// CopyInjectorFluid calls throws.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsByStandaloneInjectorName = new Dictionary<string, Fluid>();
        /// <summary>
        /// Keyed by wellhead name; the fluid is the wellhead's own associated fluid, read only when
        /// the wellhead has any gas lift injection.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsByGasLiftName = new Dictionary<string, Fluid>();
        /// <summary>
        /// Filled with Add like the standalone injector map, so junction names must be unique
        /// across CopyJunctionFluid calls.
        /// </summary>
        private readonly Dictionary<string, Fluid> fluidsByJunctionName = new Dictionary<string, Fluid>();
        /// <summary>
        /// Maps each source fluid from the importing model to its outcome in the target model; a
        /// stored null means the fluid was refused and it is not retried by this instance.
        /// </summary>
        private readonly Dictionary<Fluid, Fluid> imporedFluidsMap = new Dictionary<Fluid, Fluid>();


        /// <summary>
        /// Gets Imported fluids map
        /// </summary>
        public Dictionary<Fluid, Fluid> CopiedFluidsMap
        {
            get
            {
                // Returns the live dictionary rather than a snapshot, so callers see entries added
                // by later Copy calls and can change the cache.
                return this.imporedFluidsMap;
            }
        }


        /// <summary>
        /// Logs a user-category warning with the fluid's old name, called once the free replacement
        /// name has been chosen.
        /// </summary>
        private static void LogIndicatingFluidWillBeRenamed(string oldName)
        {
            string warningMessage = string.Format(Messages.ImportingFluidWillBeRenamed, oldName);
            ContextCoreLogger.Warn(warningMessage, "Standard Domain", LogCategories.User);
        }

        /// <summary>
        /// Builds a free name by appending marks until probeExistence returns false. The first
        /// collision appends Messages.FirstCopyMark and each later one appends
        /// Messages.PluralCopyMark to the growing name, so marks accumulate. Example: if both the
        /// name and the name plus FirstCopyMark exist, the result is name + FirstCopyMark +
        /// PluralCopyMark. A free name is returned unchanged.
        /// </summary>
        private static string CalculateNewCopiedFluidName(string name, Func<string, bool> probeExistence)
        {
            string nameToCheck = name;
            var i = 1;
            while (probeExistence(nameToCheck))
            {
                // i only tells the first pass apart from later ones; the counter itself is never
                // appended.
                nameToCheck += i == 1 ? Messages.FirstCopyMark : Messages.PluralCopyMark;
                i++;
            }

            return nameToCheck;
        }


        /// <summary>
        /// Creates the copied fluid
        /// </summary>
        /// <param name="importedAssociatedFluid">The associated fluid on the importing model.</param>
        /// <param name="currentModel">The current model.</param>
        /// <param name="canRenameAndCopyFluid">Indication if other similar fluids should be renamed and replaced</param>
        /// <returns>Returns the newly created Fluid if the fluid passed was created, otherwise null.</returns>
        [CanBeNull]
        private static Fluid CreateCopiedFluid(Fluid importedAssociatedFluid, Model currentModel, NonPVTFluidImportOptions canRenameAndCopyFluid)
        {
            // Resolves a compositional fluid under the naming options: with no same-named fluid in
            // the target a fresh copy is made; otherwise CreateNew copies and renames, UseExisting
            // returns the target's fluid, and DontImport returns null.
            Fluid copiedFluid = null;
            // ToList takes a snapshot before any copy is created, so the name probe below compares
            // only against fluids that existed when this call began.
            List<Fluid> currentAssociatedFluids = currentModel != null ? currentModel.GetActiveFluids().ToList() : null;
            var alreadyExistsFluidWithSameName = currentAssociatedFluids != null && currentAssociatedFluids.Any(x => x.Name == importedAssociatedFluid.Name);

            // certify fluids are compositional
            if (!(importedAssociatedFluid is CompositionalFluid))
            {
                // Non-compositional fluids are never copied by this path; the null tells the
                // caller nothing was created.
                return null;
            }

            if (!alreadyExistsFluidWithSameName)
            {
                // The cast selects the compositional overload, which rebuilds the fluid field by
                // field instead of creating a version of it.
                return CreateCopiedFluid((CompositionalFluid)importedAssociatedFluid, currentModel);
            }

            var localCompositionalFluid = (CompositionalFluid)importedAssociatedFluid;
            switch (canRenameAndCopyFluid)
            {
                case NonPVTFluidImportOptions.CreateNew:
                    // The free name is worked out first; the copy is then created under the source
                    // name and renamed afterwards.
                    string name = CalculateNewCopiedFluidName(importedAssociatedFluid.Name, s => currentAssociatedFluids.Any(x => x.Name == s));
                    copiedFluid = CreateCopiedFluid(localCompositionalFluid, currentModel);
                    LogIndicatingFluidWillBeRenamed(importedAssociatedFluid.Name);
                    TransactionHelper.InsideTransaction(copiedFluid, tn => { copiedFluid.Name = name; });
                    break;
                case NonPVTFluidImportOptions.UseExisting:
                    // The as-cast yields null when the same-named target fluid is not
                    // compositional; First relies on the name check above having found a match.
                    copiedFluid = currentAssociatedFluids.First(x => x.Name == importedAssociatedFluid.Name) as CompositionalFluid;
                    break;
                case NonPVTFluidImportOptions.DontImport:
                    break;
            }

            return copiedFluid;
        }


        /// <summary>
        /// Creates the copied fluid
        /// </summary>
        /// <param name="localCompositionalFluid">The fluid to be copied.</param>
        /// <param name="currentModel">The current model.</param>
        /// <returns>Returns the newly created Fluid.</returns>
        private static Fluid CreateCopiedFluid(CompositionalFluid localCompositionalFluid, Model currentModel)
        {
            // create copy
            var copiedFluid = currentModel.CreateCompositionalFluid(localCompositionalFluid.Name);

            // copy every component fraction
            foreach (FluidComponentFraction componentFraction in localCompositionalFluid.ComponentFractions)
            {
                // The new fluid already has the target model's component list; each source
                // fraction is matched by component name, so source components missing from the
                // target are dropped and target components missing from the source keep the values
                // they were created with.
                var importedComponentFraction = copiedFluid.ComponentFractions.FirstOrDefault(c => c.Component.Name == componentFraction.Component.Name);
                if (importedComponentFraction != null)
                {
                    var fraction = componentFraction;
                    TransactionHelper.InsideTransaction(importedComponentFraction, tn => { importedComponentFraction.SpecifiedFraction = fraction.SpecifiedFraction; });
                }
            }

            // All remaining properties are written under one locked transaction and committed
            // together, after the per-fraction transactions above.
            using (INuTransaction tn = NuDataManager.NewTransaction())
            {
                tn.Lock(copiedFluid);

                // copy BOSW Salts
                copiedFluid.SodiumIon = localCompositionalFluid.SodiumIon;
                copiedFluid.CalciumIon = localCompositionalFluid.CalciumIon;
                copiedFluid.MagnesiumIon = localCompositionalFluid.MagnesiumIon;
                copiedFluid.PotassiumIon = localCompositionalFluid.PotassiumIon;
                copiedFluid.StrontiumIon = localCompositionalFluid.StrontiumIon;
                copiedFluid.BariumIon = localCompositionalFluid.BariumIon;
                copiedFluid.IronIon = localCompositionalFluid.IronIon;
                copiedFluid.ChlorideIon = localCompositionalFluid.ChlorideIon;
                copiedFluid.SulphateIon = localCompositionalFluid.SulphateIon;
                copiedFluid.BicarbonateIon = localCompositionalFluid.BicarbonateIon;
                copiedFluid.BromideIon = localCompositionalFluid.BromideIon;

                // water salting
                copiedFluid.SaltWaterDensity = localCompositionalFluid.SaltWaterDensity;
                copiedFluid.SaltWaterDensityType = localCompositionalFluid.SaltWaterDensityType;
                copiedFluid.SaltWaterTemperature = localCompositionalFluid.SaltWaterTemperature;
                copiedFluid.SaltWaterSalinity = localCompositionalFluid.SaltWaterSalinity;
                copiedFluid.TotalDissolvedSolids = localCompositionalFluid.TotalDissolvedSolids;

                // brine user correlation
                copiedFluid.VandUserk1 = localCompositionalFluid.VandUserk1;
                copiedFluid.VandUserk2 = localCompositionalFluid.VandUserk2;
                copiedFluid.UserWatercutCutOff = localCompositionalFluid.UserWatercutCutOff;

                copiedFluid.Richardsonkoiw = localCompositionalFluid.Richardsonkoiw;
                copiedFluid.Richardsonkwio = localCompositionalFluid.Richardsonkwio;

                // vandhome
                copiedFluid.UseBraunerUllmanEquation = localCompositionalFluid.UseBraunerUllmanEquation;

                // mix
                copiedFluid.UseTunedFractions = localCompositionalFluid.UseTunedFractions;

                 // liquid viscosity option
                copiedFluid.LiquidViscosityCalc = localCompositionalFluid.LiquidViscosityCalc;

                tn.Commit();
            }

            // The returned fluid still carries the source fluid's name; callers that need a
            // different name rename it.
            return copiedFluid;
        }

        private static Fluid CreateCopiedFluid(Fluid associatedFluid, Model currentModel)
        {
            var localCurrentModel = currentModel;
            // Generic copy used for black oil, MFL and PVT fluids: a new version of the source
            // object is created with its runtime type in the workspace default source, passing a
            // fresh GUID string formatted by Messages.DateFormat, and is then moved to the target
            // model. Calls with a Fluid-typed argument bind here even when the object is
            // compositional, because C# picks overloads by static type.
            Fluid copiedFluid = (Fluid)FacadeAccessor.CreateVersion(
                associatedFluid.GetType(),
                associatedFluid,
                Guid.NewGuid().ToString(Messages.DateFormat),
                ProductionWorkspace.CurrentWorkspace.DefaultSource);


            // Attaching the copy to the target model happens in its own transaction after
            // creation.
            TransactionHelper.InsideTransaction(copiedFluid, tn => { copiedFluid.Model = localCurrentModel; });
            return copiedFluid;
        }

        /// <summary>
        /// Walks one importing wellhead in six passes (perforations, user equipment, injectors, gas
        /// lift, wellhead stream outlet, well string stream outlets), resolves each attached fluid
        /// into exportingModel, which is the target here, and records it under the object's name.
        /// TryAdd keeps the first fluid recorded for a name, so duplicate names across boreholes do
        /// not throw.
        /// </summary>
        private void CopyFluids(Model importingModel, WellHead importingWellhead, Model exportingModel, NonPVTFluidImportOptions canRenameAndCopyFluid, PVTFluidImportOptions canReplacePVTFluid)
        {
            // copy the perforations fluids
            foreach (var importingBorehole in importingWellhead.Boreholes)
            {
                // Perforations are asked of the wellhead per borehole rather than of the borehole
                // itself.
                IEnumerable<Perforation> perforations = importingWellhead.GetPerforations(importingBorehole);

                foreach (Perforation importingPerforation in perforations)
                {
                    Fluid importedAssociatedFluid = importingPerforation.GetAssociatedFluid(importingModel);
                    // A fluid without a DataSource is skipped here; CopyAssociatedFluids would
                    // also return null for it.
                    if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
                    {
                        Fluid associatedFluid = CopyAssociatedFluids(importedAssociatedFluid, exportingModel, canRenameAndCopyFluid, canReplacePVTFluid);

                        // certify perforated interval exist in the new model
                        if (associatedFluid != null)
                        {
                            this.fluidsByPerfName.TryAdd(importingPerforation.Name, associatedFluid);
                        }
                    }
                }
            }

            // gets the wellstring outlet (user perforation) fluid
            foreach (var importingBorehole in importingWellhead.Boreholes)
            {
                foreach (var importingWellString in importingBorehole.WellStrings)
                {
                    foreach (var importingEquipment in importingWellString.DownholeEquipment)
                    {
                        // Only UserEquipment entries are considered; other downhole equipment is
                        // passed over.
                        var importingUsrperf = importingEquipment as UserEquipment;
                        if (importingUsrperf != null)
                        {
                            Fluid importedAssociatedFluid = importingUsrperf.GetAssociatedFluid(importingModel);
                            if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
                            {
                                Fluid associatedFluid = CopyAssociatedFluids(
                                    importedAssociatedFluid,
                                    exportingModel,
                                    canRenameAndCopyFluid,
                                    canReplacePVTFluid);

                                // certify perforated interval exist in the new model
                                if (associatedFluid != null)
                                {
                                    this.fluidsByEquipmentName.TryAdd(importingUsrperf.Name, associatedFluid);
                                }
                            }
                        }
                    }
                }
            }

            // gets the injector fluid
            foreach (var importingBorehole in importingWellhead.Boreholes)
            {
                foreach (var importingWellString in importingBorehole.WellStrings)
                {
                    foreach (var importingEquipment in importingWellString.DownholeEquipment)
                    {
                        var importedInjector = importingEquipment as Injector;
                        // The null-conditional call yields null for equipment that is not an
                        // Injector, so the check below skips it and importedInjector is never null
                        // where its Name is read.
                        Fluid importedAssociatedFluid = importedInjector?.GetAssociatedFluid(importingModel);
                        if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
                        {
                            Fluid associatedFluid = CopyAssociatedFluids(importedAssociatedFluid, exportingModel, canRenameAndCopyFluid, canReplacePVTFluid);
                            if (associatedFluid != null)
                            {
                                this.fluidsByInjectorName.TryAdd(importedInjector.Name, associatedFluid);
                            }
                        }
                    }
                }
            }

            // gets the gas lift fluids
            if (importingWellhead.AllGasliftInjections.Any())
            {
                // The gas lift fluid is the wellhead's own associated fluid; LinkFluid applies the
                // same gas lift condition on the copied wellhead.
                Fluid importedAssociatedFluid = importingWellhead.GetAssociatedFluid(importingModel);
                if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
                {
                    Fluid associatedFluid = CopyAssociatedFluids(importedAssociatedFluid, exportingModel, canRenameAndCopyFluid, canReplacePVTFluid);
                    if (associatedFluid != null)
                    {
                        this.fluidsByGasLiftName.TryAdd(importingWellhead.Name, associatedFluid);
                    }
                }
            }

            // gets the wellstream outlet fluid
            if (importingWellhead.WellStreamOutlet != null)
            {
                // Stored under the wellhead's name, since LinkFluid finds it through the copied
                // wellhead.
                Fluid importedAssociatedFluid = importingWellhead.WellStreamOutlet.GetAssociatedFluid(importingModel);
                if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
                {
                    Fluid associatedFluid = CopyAssociatedFluids(importedAssociatedFluid, exportingModel, canRenameAndCopyFluid, canReplacePVTFluid);
                    if (associatedFluid != null)
                    {
                        this.fluidsByOutletName.TryAdd(importingWellhead.Name, associatedFluid);
                    }
                }
            }

            // Collects the stream outlet of every well string in every borehole, dropping well
            // strings without one; LinkFluid builds the same sequence on the copied wellhead.
            var sources = importingWellhead.Boreholes.SelectMany(b => b.WellStrings.Select(w => w.StreamOutlet)).Where(s => s != null);
            foreach (var importedSource in sources)
            {
                Fluid importedAssociatedFluid = importedSource.GetAssociatedFluid(importingModel);
                if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
                {
                    Fluid associatedFluid = CopyAssociatedFluids(importedAssociatedFluid, exportingModel, canRenameAndCopyFluid, canReplacePVTFluid);
                    if (associatedFluid != null)
                    {
                        this.fluidsBySourceName.TryAdd(importedSource.Name, associatedFluid);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves one importing fluid into currentModel and returns the fluid to attach, or null.
        /// Early exits (null model, no DataSource, differing fluid type) return null without
        /// touching the cache, so a later call can try again; every other outcome is stored in
        /// imporedFluidsMap.
        /// </summary>
        private Fluid CopyAssociatedFluids(Fluid importedAssociatedFluid, Model currentModel, NonPVTFluidImportOptions canRenameAndCopyFluid, PVTFluidImportOptions canReplacePVTFluid)
        {
            Fluid associatedFluid = importedAssociatedFluid;
            // A fluid shared by several objects is resolved only once; later objects receive the
            // same result, including a cached null.
            if (this.imporedFluidsMap.ContainsKey(associatedFluid))
            {
                return this.imporedFluidsMap[associatedFluid];
            }

            // certify model exist in the new model
            if (currentModel == null)
            {
                return null;
            }

            Fluid copiedFluid = null;
            if (importedAssociatedFluid.DataSource == null)
            {
                return null;
            }


            // Any difference between the target model's fluid type and the source model's fluid
            // type only warns and yields null.
            if (currentModel.FluidType != importedAssociatedFluid.Model.FluidType)
            {
                ContextCoreLogger.Warn(Messages.NotPossibleToImportFluidBecauseAreDifferents, "Standard Domain", LogCategories.User);
                return null;
            }

            // gets current associated fluids in the model
            var currentAssociatedFluids = currentModel.GetActiveFluids();
            // The name clash is tested against the target's active fluids as they are now, before
            // any deletion or copy below.
            var alreadyExistsFluidWithSameName = currentAssociatedFluids != null && currentAssociatedFluids.Any(x => x.Name == associatedFluid.Name);

            switch (importedAssociatedFluid.Model.FluidType)
            {
                case FluidMode.fluidBlackOil:
                case FluidMode.fluidMFL:
                    // Black oil and MFL: a clash with DontImport refuses, CreateNew copies under a
                    // free name, and any other option reuses the target's same-named fluid;
                    // without a clash a plain copy is made.
                    if (alreadyExistsFluidWithSameName)
                    {
                        if (canRenameAndCopyFluid == NonPVTFluidImportOptions.DontImport)
                        {
                            return null;
                        }

                        if (canRenameAndCopyFluid == NonPVTFluidImportOptions.CreateNew)
                        {
                            string newName = CalculateNewCopiedFluidName(associatedFluid.Name, s => currentAssociatedFluids.Any(x => x.Name == s));
                            copiedFluid = CreateCopiedFluid(associatedFluid, currentModel);
                            LogIndicatingFluidWillBeRenamed(associatedFluid.Name);
                            TransactionHelper.InsideTransaction(copiedFluid, tn => { copiedFluid.Name = newName; });
                        }
                        else
                        {
                            // First cannot fail here because the clash was just found.
                            copiedFluid = currentAssociatedFluids.First(x => x.Name == associatedFluid.Name);
                        }
                    }
                    else
                    {
                        copiedFluid = CreateCopiedFluid(associatedFluid, currentModel);
                    }

                    break;
                case FluidMode.fluidCompositional:

                    // Compositional: UseExisting with a clash reuses the target fluid; a clash
                    // with DontImport leaves the result null; anything else goes through
                    // CloneCompositionalFluid, which checks that the definitions match before
                    // copying. A null fluid list also leaves the result null.
                    if (currentAssociatedFluids != null)
                    {
                        if (alreadyExistsFluidWithSameName && canRenameAndCopyFluid == NonPVTFluidImportOptions.UseExisting)
                        {
                            copiedFluid = currentAssociatedFluids.First(x => x.Name == associatedFluid.Name);
                        }
                        else if (!alreadyExistsFluidWithSameName || canRenameAndCopyFluid != NonPVTFluidImportOptions.DontImport)
                        {
                            // Status.Any() supplies the status object on which
                            // CloneCompositionalFluid signals its errors and warnings.
                            copiedFluid = CloneCompositionalFluid(importedAssociatedFluid, currentModel, canRenameAndCopyFluid, currentAssociatedFluids.ToList(), Status.Any());
                        }
                    }

                    break;
                case FluidMode.fluidPVT:

                    // PVT: a target with any active fluid has all of them deleted and replaced by
                    // the copy unless the option is DontImport, in which case nothing is imported;
                    // an empty target simply receives the copy.
                    if (currentAssociatedFluids != null && currentAssociatedFluids.Any())
                    {
                        var warningMessage = string.Format(Messages.ImportingFluidWillReplacePVTFluid, associatedFluid.Name);

                        // create one fluid, the previous fluid will be deleted and the new one will be created
                        if (canReplacePVTFluid != PVTFluidImportOptions.DontImport)
                        {
                            // A fresh GetActiveFluids call supplies the fluids to delete, and
                            // deletion comes before the copy is created so the copy is not among
                            // them.
                            TransactionHelper.DeleteAll(currentModel.GetActiveFluids());
                            ContextCoreLogger.Warn(warningMessage, "Standard Domain", LogCategories.User);
                            copiedFluid = CreateCopiedFluid(associatedFluid, currentModel);
                        }
                    }
                    else
                    {
                        copiedFluid = CreateCopiedFluid(associatedFluid, currentModel);
                    }

                    break;
                default:
                    break;
            }

            // Also runs for null results, which makes refusals stick for the rest of this
            // instance's life.
            this.imporedFluidsMap[associatedFluid] = copiedFluid;
            return copiedFluid;
        }


        /// <summary>
        /// Copies the associated fluids by wellhead
        /// </summary>
        /// <param name="importingModel">The importing model.</param>
        /// <param name="importingWellhead">The importing wellhead.</param>
        /// <param name="canRenameAndCopyFluid">Indication if other similar fluids should be renamed and replaced (this option is apply to Blackoil/MFL)</param>
        /// <param name="canReplacePVTFluid">Indication if old fluid should be replaced (this option is apply to PVT)</param>
        public void CopyFluids(
            Model importingModel,
            WellHead importingWellhead,
            NonPVTFluidImportOptions canRenameAndCopyFluid,
            PVTFluidImportOptions canReplacePVTFluid)
        {
            // The target is the first Model in the workspace default source; if there is none,
            // every fluid resolves to null and nothing is recorded.
            Model exportingModel = FacadeAccessor.GetAll<Model>(ProductionWorkspace.CurrentWorkspace.DefaultSource).FirstOrDefault();
            // All copies for the wellhead share this transaction and are committed together once
            // every pass has run.
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                this.CopyFluids(
                    importingModel,
                    importingWellhead,
                    exportingModel,
                    canRenameAndCopyFluid,
                    canReplacePVTFluid);
                trans.Commit();
            }
        }

        /// <summary>
        /// Copies the associated fluids by injector
        /// </summary>
        /// <param name="importingModel">The importing model.</param>
        /// <param name="injector">The injector.</param>
        /// <param name="canRenameAndCopyFluid">Indication if other similar fluids should be renamed and replaced (this option is apply to Blackoil/MFL)</param>
        /// <param name="canReplacePVTFluid">Indication if old fluid should be replaced (this option is apply to PVT)</param>
        public void CopyInjectorFluid(
            Model importingModel,
            Injector injector,
            NonPVTFluidImportOptions canRenameAndCopyFluid,
            PVTFluidImportOptions canReplacePVTFluid)
        {
            // Only the injector's own fluid is read; if it is missing or has no DataSource no
            // transaction is opened.
            Fluid importedAssociatedFluid = injector.GetAssociatedFluid(importingModel);
            if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
            {
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    // The target model is fetched the same way as in the wellhead path.
                    var currentModel = FacadeAccessor.GetAll<Model>(ProductionWorkspace.CurrentWorkspace.DefaultSource).FirstOrDefault();

                    Fluid associatedFluid = CopyAssociatedFluids(importedAssociatedFluid, currentModel, canRenameAndCopyFluid, canReplacePVTFluid);

                    if (associatedFluid != null)
                    {
                        // Add throws ArgumentException when this injector name was recorded
                        // before, so each standalone injector name can be copied once per
                        // instance.
                        this.fluidsByStandaloneInjectorName.Add(injector.Name, associatedFluid);
                    }

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Copies the associated fluids by junction
        /// </summary>
        /// <param name="importingModel">The importing model.</param>
        /// <param name="junction">The junction.</param>
        /// <param name="canRenameAndCopyFluid">Indication if other similar fluids should be renamed and replaced (this option is apply to Blackoil/MFL)</param>
        /// <param name="canReplacePVTFluid">Indication if old fluid should be replaced (this option is apply to PVT)</param>
        public void CopyJunctionFluid(
            Model importingModel,
            Junction junction,
            NonPVTFluidImportOptions canRenameAndCopyFluid,
            PVTFluidImportOptions canReplacePVTFluid)
        {
            // The junction's fluid is taken from its SimpleSource, and LinkJunctionFluid writes
            // the copy back to the copied junction's SimpleSource.
            Fluid importedAssociatedFluid = junction.SimpleSource.GetAssociatedFluid(importingModel);
            if (importedAssociatedFluid != null && importedAssociatedFluid.DataSource != null)
            {
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    var currentModel = FacadeAccessor.GetAll<Model>(ProductionWorkspace.CurrentWorkspace.DefaultSource).FirstOrDefault();

                    Fluid associatedFluid = CopyAssociatedFluids(importedAssociatedFluid, currentModel, canRenameAndCopyFluid, canReplacePVTFluid);

                    if (associatedFluid != null)
                    {
                        // As with injectors, Add throws on a repeated junction name.
                        this.fluidsByJunctionName.Add(junction.Name, associatedFluid);
                    }

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Links the copied fluids to the copied wellhead
        /// </summary>
        /// <param name="copiedWellhead">The copied wellhead.</param>
        /// <param name="currentModel">The current model.</param>
        public void LinkFluid(WellHead copiedWellhead, Model currentModel)
        {
            // link the perforations fluids
            if (this.fluidsByPerfName.Any())
            {
                // Copied perforations are matched to recorded fluids by name; perforations with no
                // entry are left untouched.
                foreach (var copiedBorehole in copiedWellhead.Boreholes)
                {
                    IEnumerable<Perforation> perforations = copiedWellhead.GetPerforations(copiedBorehole);

                    foreach (Perforation copiedPerforation in perforations)
                    {
                        Fluid perforationFluid;
                        if (this.fluidsByPerfName.TryGetValue(copiedPerforation.Name, out perforationFluid))
                        {
                            copiedPerforation.SetAssociatedFluid(currentModel, perforationFluid);
                        }
                    }
                }
            }

            // link the wellstream outlet fluid
            Fluid outletFluid;
            // The lookup uses the copied wellhead's name because the copy pass stored the outlet
            // fluid under the importing wellhead's name.
            if (copiedWellhead.WellStreamOutlet != null && this.fluidsByOutletName.TryGetValue(copiedWellhead.Name, out outletFluid))
            {
                copiedWellhead.WellStreamOutlet.SetAssociatedFluid(currentModel, outletFluid);
            }

            // Rebuilt the same way as in the copy pass so each stream outlet finds its fluid by
            // its own name.
            var sources = copiedWellhead.Boreholes.SelectMany(b => b.WellStrings.Select(w => w.StreamOutlet)).Where(s => s != null);
            foreach (var copiedSource in sources)
            {
                Fluid sourceFluid;
                if (this.fluidsBySourceName.TryGetValue(copiedSource.Name, out sourceFluid))
                {
                    copiedSource.SetAssociatedFluid(currentModel, sourceFluid);
                }
            }

            // Perforation, outlet and source links are done before this point, so returning early
            // only skips the equipment, injector and gas lift passes, which would have nothing to
            // apply.
            if (!this.fluidsByEquipmentName.Any() && !this.fluidsByGasLiftName.Any() && !this.fluidsByInjectorName.Any())
            {
                return;
            }

            // link the wellstring outlet (user perforation) fluid
            foreach (var copiedBorehole in copiedWellhead.Boreholes)
            {
                foreach (var copiedWellString in copiedBorehole.WellStrings)
                {
                    foreach (var copiedEquipment in copiedWellString.DownholeEquipment)
                    {
                        var copiedUsrperf = copiedEquipment as UserEquipment;
                        Fluid equipmentFluid;
                        // Mirrors the copy pass: only UserEquipment with a recorded name is
                        // linked.
                        if (copiedUsrperf != null && this.fluidsByEquipmentName.TryGetValue(copiedUsrperf.Name, out equipmentFluid))
                        {
                            copiedUsrperf.SetAssociatedFluid(currentModel, equipmentFluid);
                        }
                    }
                }
            }

            // link the injector fluid
            foreach (var copiedBorehole in copiedWellhead.Boreholes)
            {
                foreach (var copiedWellString in copiedBorehole.WellStrings)
                {
                    foreach (var copiedEquipment in copiedWellString.DownholeEquipment)
                    {
                        var copiedInjector = copiedEquipment as Injector;
                        Fluid injectorFluid;
                        if (copiedInjector != null && this.fluidsByInjectorName.TryGetValue(copiedInjector.Name, out injectorFluid))
                        {
                            copiedInjector.SetAssociatedFluid(currentModel, injectorFluid);
                        }
                    }
                }
            }

            // link the gas lift fluids
            Fluid gasLiftFluid;
            // The gas lift fluid is set on the wellhead itself, and only when the copied wellhead
            // has a gas lift injection.
            if (copiedWellhead.AllGasliftInjections.Any() && this.fluidsByGasLiftName.TryGetValue(copiedWellhead.Name, out gasLiftFluid))
            {
                copiedWellhead.SetAssociatedFluid(currentModel, gasLiftFluid);
            }
        }

        /// <summary>
        /// Links the copied fluids to the copied injectors
        /// </summary>
        /// <param name="copiedInjectors">The copied injectors.</param>
        /// <param name="currentModel">The current model.</param>
        public void LinkInjectorFluid(IEnumerable<IDomainObject> copiedInjectors, Model currentModel)
        {
            // Only Injector objects in the sequence are linked; other domain objects and
            // unrecorded names are skipped, and the sequence is not enumerated when nothing was
            // recorded.
            if (this.fluidsByStandaloneInjectorName.Any())
            {
                foreach (IDomainObject copiedObject in copiedInjectors)
                {
                    var copiedInjector = copiedObject as Injector;
                    Fluid injectorFluid;
                    if (copiedInjector != null && this.fluidsByStandaloneInjectorName.TryGetValue(copiedInjector.Name, out injectorFluid))
                    {
                        copiedInjector.SetAssociatedFluid(currentModel, injectorFluid);
                    }
                }
            }
        }

        /// <summary>
        /// Links the copied fluids to the copied junctions
        /// </summary>
        /// <param name="copiedJunctions">The copied junctions.</param>
        /// <param name="currentModel">The current model.</param>
        public void LinkJunctionFluid(IEnumerable<IDomainObject> copiedJunctions, Model currentModel)
        {
            if (this.fluidsByJunctionName.Any())
            {
                foreach (IDomainObject copiedObject in copiedJunctions)
                {
                    // Non-junction objects are ignored; a match sets the fluid on the junction's
                    // SimpleSource, the same object the copy pass read it from.
                    var copiedJunction = copiedObject as Junction;
                    Fluid junctionFluid;
                    if (copiedJunction != null && this.fluidsByJunctionName.TryGetValue(copiedJunction.Name, out junctionFluid))
                    {
                        copiedJunction.SimpleSource.SetAssociatedFluid(currentModel, junctionFluid);
                    }
                }
            }
        }


        /// <summary>
        /// Gets the associated fluid.
        /// </summary>
        /// <param name="importedAssociatedFluid">The associated fluid on the importing model.</param>
        /// <param name="currentModel">The current model.</param>
        /// <param name="canRenameAndCopyFluid">Indication if other similar fluids should be renamed and replaced</param>
        /// <returns>Returns the newly created Fluid if the fluid passed was created, otherwise null.</returns>
        [CanBeNull]

        public static Fluid CloneCompositionalFluid(Fluid importedAssociatedFluid, Model currentModel, NonPVTFluidImportOptions canRenameAndCopyFluid, List<Fluid> currentAssociatedFluids, IStatus status)
        {
            // Decides whether an importing compositional fluid fits the target model and, if so,
            // resolves it through the three-argument CreateCopiedFluid. Hard stops (toolbox setup
            // failure, different fluid package) signal an error and return null; model-level
            // differences are signalled as warnings and, together with toolbox comparison
            // warnings, block the copy only when the two toolbox fluids are not equivalent.
            // currentAssociatedFluids must not be null, since FirstOrDefault is called on it.
            Fluid copiedFluid = null;

            // test fluid creation
            if (currentModel != null)
            {
                // The PVT toolbox is activated for the target's fluid package before any toolbox
                // fluid is built below.
                if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(currentModel.FluidPackage))
                {
                    status.SignalError(Messages.BoundsFileNotLoaded);
                    ContextCoreLogger.Warn(Messages.BoundsFileNotLoaded, "Standard Domain", LogCategories.User);
                    return null;
                }

                // A different fluid package stops the clone outright, unlike the salinity and BIC
                // differences checked next.
                if (importedAssociatedFluid.Model.FluidPackage != currentModel.FluidPackage)
                {
                    status.SignalError(Messages.NotPossibleToImportFluidBecauseFluidPackageAreDifferents);
                    ContextCoreLogger.Warn(Messages.NotPossibleToImportFluidBecauseFluidPackageAreDifferents, "Standard Domain", LogCategories.User);
                    return null;
                }
            }

            var signalledErrorsDuringCompositionalFluidComparison = new List<string>();
            // Each mismatch records the compared property's name; nameof gives only the last
            // identifier, for example SalinityModelType, and these names later appear in the
            // joined failure message.
            if (currentModel != null && importedAssociatedFluid.Model.SalinityModelType != currentModel.SalinityModelType)
            {
                signalledErrorsDuringCompositionalFluidComparison.Add(nameof(importedAssociatedFluid.Model.SalinityModelType));
                status.SignalWarning(Messages.NotPossibleToImportFluidBecauseSalinityModelTypeAreDifferents);
            }
            if (currentModel != null && importedAssociatedFluid.Model.BICsCorrelation != currentModel.BICsCorrelation)
            {
                signalledErrorsDuringCompositionalFluidComparison.Add(nameof(importedAssociatedFluid.Model.BICsCorrelation));
                status.SignalWarning(Messages.NotPossibleToImportFluidBecauseBICsCorrelationAreDifferents);
            }
            if (currentModel != null && importedAssociatedFluid.Model.UserDefinedBICs != currentModel.UserDefinedBICs)
            {
                signalledErrorsDuringCompositionalFluidComparison.Add(nameof(importedAssociatedFluid.Model.UserDefinedBICs));
                status.SignalWarning(Messages.NotPossibleToImportFluidBecauseBICTablesAreDifferents);
            }


            var importedCompositionalFluid = importedAssociatedFluid as CompositionalFluid;
            // Starts as an empty-named toolbox fluid, which stays in place when the source is not
            // compositional.
            var importedPVTToolboxFluid = new PVTToolboxWrapper.CompositionalFluid("");
            if (importedCompositionalFluid != null)
            {
                var fluidDescription = new CompositionalFluidDescription(importedCompositionalFluid.Model);
                importedPVTToolboxFluid = FluidModelExtensions.GetPVTToolboxCompositionalFluid(fluidDescription, importedCompositionalFluid, false);
            }

            // The first active target fluid serves as the reference for comparison; when it is
            // missing or not compositional a temporary fluid is built instead, provided there is a
            // model.
            var currentcompositionalFluid = currentAssociatedFluids.FirstOrDefault() as CompositionalFluid;
            var cachedComponentFractions = new List<double>();


            var currentPVTToolboxFluid = new PVTToolboxWrapper.CompositionalFluid("");
            if (currentcompositionalFluid != null)
            {
                // normalize fractions to 1 for cloned fluid evaluation
                var fractionsCount = currentcompositionalFluid.ComponentFractions.Count;
                // Every fraction is cached and set to 1/n, so four components become 0.25 each and
                // sum to 1; the reference is thus converted at an equal-share composition rather
                // than at the user's fractions.
                foreach (var fractionComponent in currentcompositionalFluid.ComponentFractions)
                {
                    cachedComponentFractions.Add(fractionComponent.SpecifiedFraction);
                    var fraction = 1.0 / fractionsCount;
                    TransactionHelper.InsideTransaction(fractionComponent, tn => { fractionComponent.SpecifiedFraction = fraction; });
                }

                var fluidDescription = new CompositionalFluidDescription(currentcompositionalFluid.Model);
                currentPVTToolboxFluid = FluidModelExtensions.GetPVTToolboxCompositionalFluid(fluidDescription, currentcompositionalFluid, false);

                // restore original fractions
                int count = 0;
                // Restoration is by position, relying on ComponentFractions enumerating in the
                // same order as when the values were cached.
                foreach (var fractionComponent in currentcompositionalFluid.ComponentFractions)
                {
                    // A per-iteration copy of the index is captured, because count keeps changing
                    // after the lambda is created.
                    int copiedCount = count;
                    TransactionHelper.InsideTransaction(fractionComponent, tn => { fractionComponent.SpecifiedFraction = cachedComponentFractions[copiedCount]; });
                    count++;
                }
            }
            else if (currentModel != null)
            {
                // With no reference fluid, a temporary fluid named by
                // Messages.TemporaryFluidForImportEvaluation supplies the target model's default
                // component set, is equalized the same way, converted, and then deleted.
                currentcompositionalFluid = currentModel.CreateCompositionalFluid(Messages.TemporaryFluidForImportEvaluation);
                var fractionsCount = currentcompositionalFluid.ComponentFractions.Count;

                foreach (var fractionComponent in currentcompositionalFluid.ComponentFractions)
                {
                    cachedComponentFractions.Add(fractionComponent.SpecifiedFraction);
                    var fraction = 1.0 / fractionsCount;
                    Action<INuTransaction> action = delegate (INuTransaction tn) { fractionComponent.SpecifiedFraction = fraction; };
                    TransactionHelper.InsideTransaction(fractionComponent, action);
                }

                var fluidDescription = new CompositionalFluidDescription(currentcompositionalFluid.Model);
                currentPVTToolboxFluid = FluidModelExtensions.GetPVTToolboxCompositionalFluid(fluidDescription, currentcompositionalFluid, false);

                // dont necessary restore fractions since fluid will be delete in next block
                TransactionHelper.InsideTransaction(currentcompositionalFluid, tn => { FacadeAccessor.Delete(currentcompositionalFluid); });
            }

            // Copying goes ahead directly when the toolbox fluids are equivalent and share the
            // viscosity correlation; in that path the model-level warnings gathered above do not
            // block it.
            if (!importedPVTToolboxFluid.IsEquivalentTo(currentPVTToolboxFluid) || currentPVTToolboxFluid.ViscosityCorrelation != importedPVTToolboxFluid.ViscosityCorrelation)
            {
                // The service wrapper is built from the reference toolbox fluid and lists the
                // differences between the two definitions as warning strings.
                var pvtServiceFluid = new PVTServicesWrapper.CompositionalFluid(currentPVTToolboxFluid);

                List<string> errorsWhenEvaluatingCompositionalFluidComparison = new List<string>();
                try
                {
                    // Any of the four caught toolbox exceptions is logged and signalled as an
                    // error and leaves the list empty, so the outcome then rests on the
                    // model-level mismatches alone.
                    errorsWhenEvaluatingCompositionalFluidComparison = pvtServiceFluid.GetWarningsWhenComparingFluids(importedPVTToolboxFluid, currentPVTToolboxFluid);
                }
                catch (PVTToolboxWrapper.PropertyUndefinedException ex)
                {
                    NuLogger.Error(Messages.EvaluatingFluidPropertyUndefinedException+ex.Message, LogCategories.User, ex);
                    status.SignalError(Messages.EvaluatingFluidPropertyUndefinedException + ex.Message);
                }
                catch (PVTToolboxWrapper.FluidComponentNotFoundException ex)
                {
                    NuLogger.Error(Messages.EvaluatingFluidPropertyUndefinedException + ex.Message, LogCategories.User, ex);
                    status.SignalError(Messages.EvaluatingFluidPropertyUndefinedException + ex.Message);
                }
                catch (PVTToolboxWrapper.OptionUnavailableException ex)
                {
                    NuLogger.Error(Messages.EvaluatingFluidPropertyUndefinedException + ex.Message, LogCategories.User, ex);
                    status.SignalError(Messages.EvaluatingFluidPropertyUndefinedException + ex.Message);
                }
                catch (PVTToolboxWrapper.EmptyComponentNameException ex)
                {
                    NuLogger.Error(Messages.EvaluatingFluidPropertyUndefinedException + ex.Message, LogCategories.User, ex);
                    status.SignalError(Messages.EvaluatingFluidPropertyUndefinedException + ex.Message);
                }

                // Model-level mismatch names are appended, so even with no service warnings the
                // copy is refused if salinity or BIC settings differ. Example: with only
                // BICsCorrelation differing, the list holds BICsCorrelation and the copy is
                // refused.
                errorsWhenEvaluatingCompositionalFluidComparison.AddRange(signalledErrorsDuringCompositionalFluidComparison);
                if (!errorsWhenEvaluatingCompositionalFluidComparison.Any())
                {
                    // The three-argument CreateCopiedFluid applies the naming options and returns
                    // null for non-compositional input.
                    copiedFluid = CreateCopiedFluid(importedAssociatedFluid, currentModel, canRenameAndCopyFluid);
                }
                else
                {
                    // Entries are joined with a comma and a space, so two entries A and B become
                    // "A, B"; the result goes into both the user warning and the status error.
                    var errors = string.Join(", ", errorsWhenEvaluatingCompositionalFluidComparison);
                    var msg = string.Format(Messages.NotPossibleToImportFluidBecauseFluidDefinitionsAreDifferents, importedAssociatedFluid.Name, errors);
                    ContextCoreLogger.Warn(msg, "Standard Domain", LogCategories.User);
                    status.SignalError(Messages.CompositionalFluidImportFailure + msg);
                }
            }
            else
            {
                copiedFluid = CreateCopiedFluid(importedAssociatedFluid, currentModel, canRenameAndCopyFluid);
            }

            return copiedFluid;
        }
    }
}
