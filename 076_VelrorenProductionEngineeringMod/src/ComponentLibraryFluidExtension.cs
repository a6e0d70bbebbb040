/*
 * Builds per-package compositional library fluids from GFA text stored as assembly resources and
 * caches them, and turns a GFA string into per-phase component values after a pressure–temperature
 * flash. GetLibraryFluid activates the flash package, picks a resource name and cache field for
 * the package, reads the text through LoadEmbeddedText and keeps the imported fluid in one of four
 * static fields shared by all callers. GetComponentsFromGfa imports, characterises and flashes a
 * fluid, reads five composition lists into dictionaries keyed by component name, and yields one
 * GfaComponent per matching component, choosing fields by which phases PhaseAvailability marks
 * present. Error reports from the wrapper calls are handed to LogErrorReport rather than checked
 * here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.PVTToolboxWrapper;

    /// <summary>
    /// Contains method for pvt_light fluid.
    /// </summary>
    public static class ComponentLibraryFluidExtension
    {
        // per-package cached library fluids
        private static Velroren.Production.PVTToolboxWrapper.CompositionalFluid multiFlashLibraryFluid;
        /// <summary>
        /// Each field is filled only by GetLibraryFluid after a non-blank resource load, then
        /// returned on every later call for that package; nothing here clears them.
        /// </summary>
        private static Velroren.Production.PVTToolboxWrapper.CompositionalFluid e300LibraryFluid;
        private static Velroren.Production.PVTToolboxWrapper.CompositionalFluid gergLibraryFluid;
        private static Velroren.Production.PVTToolboxWrapper.CompositionalFluid symmetryLibraryFluid;

        // Lightweight embedded-resource loader for GFA text content.
        private static string LoadEmbeddedText(string resourceName)
        {
            // Any exception from the lookup or read is caught so that a failure looks the same as
            // a missing resource: the caller gets an empty string and falls back.
            try
            {
                // Resources are looked up in the assembly that defines IImplFluid, so the name
                // must be the full manifest resource name within that assembly.
                var assembly = typeof(IImplFluid).Assembly;
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    // GetManifestResourceStream returns null for an unknown name; that case falls
                    // through to the empty-string return.
                    if (stream != null)
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // swallow and return empty to allow caller to fallback
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the package's library fluid, loading it on the first successful call and caching
        /// it afterwards. An unhandled package type, a missing resource or blank text gives a new
        /// empty fluid that is not cached, so the next call tries the load again.
        /// </summary>
        internal static Velroren.Production.PVTToolboxWrapper.CompositionalFluid GetLibraryFluid(FluidPackageType packageType)
        {
            // Runs on every call, before the cache check, so the toolbox is activated even when a
            // cached fluid is returned; its result only matters for a fresh import, where it
            // decides whether library components are activated.
            var flashSet = PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(packageType, null);

            string embeddedResourceName = string.Empty;
            Velroren.Production.PVTToolboxWrapper.CompositionalFluid cached = null;
            // The setter writes back to the matching static field; for a package type with no case
            // it stays null and the resource name stays empty.
            Action<Velroren.Production.PVTToolboxWrapper.CompositionalFluid> setter = null;

            switch (packageType)
            {
                case FluidPackageType.MULTIFLASH:
                    embeddedResourceName = PVToolboxSettings.mf5ztghr.E300Flash;
                    cached = multiFlashLibraryFluid;
                    setter = x => multiFlashLibraryFluid = x;
                    break;
                case FluidPackageType.E300:
                    embeddedResourceName = PVToolboxSettings.mf5ztghr.IsolatedE300;
                    cached = e300LibraryFluid;
                    setter = x => e300LibraryFluid = x;
                    break;
                case FluidPackageType.GERG:
                    embeddedResourceName = PVToolboxSettings.mf5ztghr.EmpiricalFluid;
                    cached = gergLibraryFluid;
                    setter = x => gergLibraryFluid = x;
                    break;
                case FluidPackageType.SYMMETRY:
                    embeddedResourceName = PVToolboxSettings.mf5ztghr.SymmetryLibraryFluid;
                    cached = symmetryLibraryFluid;
                    setter = x => symmetryLibraryFluid = x;
                    break;
            }

            // A cached fluid is the same shared instance every time, so changes one caller makes
            // to it are seen by all later callers.
            if (cached != null)
            {
                return cached;
            }

            // An empty name skips the lookup entirely, and null or whitespace-only text both count
            // as a failed load that leads to the uncached empty fluid below.
            var gfaContent = string.IsNullOrEmpty(embeddedResourceName) ? null : LoadEmbeddedText(embeddedResourceName);
            if (!string.IsNullOrWhiteSpace(gfaContent))
            {
                cached = new Velroren.Production.PVTToolboxWrapper.CompositionalFluid(string.Empty);
                // Import problems are only logged; the fluid is kept and cached even when the
                // report lists errors.
                var importErrorReport = cached.ImportFromGFA(gfaContent);
                importErrorReport.LogErrorReport();
                // Library components are activated only when the flash package setup returned
                // true; otherwise the fluid is cached as imported.
                if (flashSet)
                {
                    var characterisation = new Velroren.Production.PVTToolboxWrapper.Characterisation();
                    // Passed by ref, so what gets cached is whatever instance
                    // ActivateLibraryComponents leaves in cached.
                    importErrorReport = characterisation.ActivateLibraryComponents(ref cached);
                    importErrorReport.LogErrorReport();
                }

                if (setter != null)
                {
                    setter(cached);
                }

                return cached;
            }

            // An empty fluid indicates the resource could not be loaded.
            return new Velroren.Production.PVTToolboxWrapper.CompositionalFluid(string.Empty);
        }

        /// <summary>
        /// Phase availability for the components from GFA keep only actual phases not sums.
        /// </summary>
        public class PhaseAvailability
        {
            /// <summary>
            /// Gets or sets a value indicating whether super-critical phase is available.
            /// </summary>
            public bool SuperCriticalPhase { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether aqueous phase is available.
            /// </summary>
            public bool AqueousPhase { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether liquid phase is available.
            /// </summary>
            public bool LiquidPhase { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether vapour phase is available.
            /// </summary>
            public bool VapourPhase { get; set; }
        }

        /// <summary>
        /// GFA Component.
        /// </summary>
        public class GfaComponent
        {
            /// <summary>
            /// Gets or sets the parameters holding the value of the gfa.
            /// </summary>
            public string Parameter { get; set; }

            /// <summary>
            /// Gets or sets the total value.
            /// </summary>
            public double Total { get; set; }

            /// <summary>
            /// Gets or sets the liquid phase value.
            /// </summary>
            public double LiquidPhase { get; set; }

            /// <summary>
            /// Gets or sets the vapour phase value.
            /// </summary>
            public double VapourPhase { get; set; }

            /// <summary>
            /// Gets or sets the aqueous phase value.
            /// </summary>
            public double AqueousPhase { get; set; }

            /// <summary>
            /// Gets or sets the supercritical phase value.
            /// </summary>
            public double SuperCriticalPhase { get; set; }

            /// <summary>
            /// Gets the gfa result string.
            /// </summary>
            /// <returns>Return the gfa result string.</returns>
            public string ToResultString()
            {
                // Fills the CEOLn06 format string with label and value pairs for the component,
                // mixture total, oil, gas and water; SuperCriticalPhase is not among the
                // arguments, so it never appears in the text.
                return string.Format(
                    PVToolboxSettings.mf5ztghr.CEOLn06,
                    Properties.CoreStrings.Component,
                    Parameter,
                    Properties.CoreStrings.Mixture,
                    Total,
                    Properties.CoreStrings.Oil,
                    LiquidPhase,
                    Properties.CoreStrings.Gas,
                    VapourPhase,
                    Properties.CoreStrings.Water,
                    AqueousPhase);
            }
        }

        /// <summary>
        /// Get the component list for the gfa at a given phase.
        /// </summary>
        /// <param name="gfaString">The GFA string.</param>
        /// <param name="pressure">The pressure.</param>
        /// <param name="temperature">The temperature.</param>
        /// <param name="phaseAvailability">The phase availability.</param>
        /// <returns>Return the list of channel pair parameters.</returns>
        public static IEnumerable<GfaComponent> GetComponentsFromGfa(
            string gfaString,
            double pressure,
            double temperature,
            PhaseAvailability phaseAvailability)
        {
            // This is an iterator: none of the import or flash work runs until the caller starts
            // enumerating, and each new enumeration repeats all of it on a new fluid.
            var importFluid = new Velroren.Production.PVTServicesWrapper.CompositionalFluid();
            var tempDir = importFluid.ImportFromGFA(gfaString);
            tempDir.LogErrorReport();
            // The order matters: normalise and sort, characterise with 0.9, switch to the
            // Wi0t11catio_us unit and mole percent, flash at the given pressure and temperature,
            // and only then run DeleteInBrackets, so the lists read below reflect the flashed
            // state.
            importFluid.NormaliseAndSort();
            Velroren.Production.PVTServicesWrapper.Characterisation.Characterise_PVT_Light(ref importFluid, 0.9);
            tempDir = importFluid.SetUnit(PVToolboxSettings.mf5ztghr.Wi0t11catio_us);
            tempDir.LogErrorReport();
            tempDir = importFluid.SetMolPercent();
            tempDir.LogErrorReport();
            tempDir = importFluid.FlashPT(pressure, temperature);
            tempDir.LogErrorReport();
            tempDir = importFluid.DeleteInBrackets();
            tempDir.LogErrorReport();

            // Maps each composition list key to a component-name-to-value dictionary; by how the
            // values are used below, A1111oqm feeds Total, M7479hjn_nuw8 LiquidPhase,
            // Teresart17096 VapourPhase, Rssatg73937 AqueousPhase and Ascfaxb8325
            // SuperCriticalPhase.
            Dictionary<string, Dictionary<string, double>> gfaPropertyToPhaseComponentList =
            new Dictionary<string, Dictionary<string, double>>
                {
                    { PVToolboxSettings.mf5ztghr.A1111oqm, new Dictionary<string, double>() },
                    { PVToolboxSettings.mf5ztghr.M7479hjn_nuw8, new Dictionary<string, double>() },
                    { PVToolboxSettings.mf5ztghr.Teresart17096, new Dictionary<string, double>() },
                    { PVToolboxSettings.mf5ztghr.Ascfaxb8325, new Dictionary<string, double>() },
                    { PVToolboxSettings.mf5ztghr.Rssatg73937, new Dictionary<string, double>() }
                };

            foreach (string gfaProperty in gfaPropertyToPhaseComponentList.Keys)
            {
                // The list for a key is read after LookForComponentProperties has run for that
                // key; the sub-fluid name passed to the read is the key's text up to its first
                // space.
                importFluid.LookForComponentProperties(gfaProperty, null, false);
                var resultString = importFluid.WI_MF_SubFluid_GetCompositionStreamString(
                    gfaProperty.Split(' ')[0],
                    true,
                    false,
                    0,
                    ' ',
                    Velroren.Production.PVTServicesWrapper.CompositionalFluid.E_SubFluidComponentListVariable.e_MoleMass);

                // The result is cut into entries on ULnTj3JY_YwH15; each entry is then split on
                // Fubzri14 and U5bq8f4b57n7o31ry7p with empty pieces dropped, so its first token
                // is taken as the name and its last token as the value.
                var strings = resultString.Split(new[] { PVToolboxSettings.mf5ztghr.ULnTj3JY_YwH15 }, StringSplitOptions.None);

                foreach (string string1 in strings)
                {
                    var stringArray = string1.Split(
                        new[] { PVToolboxSettings.mf5ztghr.Fubzri14, PVToolboxSettings.mf5ztghr.U5bq8f4b57n7o31ry7p },
                        StringSplitOptions.RemoveEmptyEntries);
                    // Entries whose name contains UH8G_t0hfae9zu6up0, ignoring case, are skipped,
                    // and gsrB is removed from every name that is kept.
                    if (stringArray[0].IndexOf(PVToolboxSettings.mf5ztghr.UH8G_t0hfae9zu6up0, StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        // Dictionary.Add throws if the same cleaned name occurs twice in one list,
                        // and double.Parse uses the current culture and throws on a token that is
                        // not a number.
                        gfaPropertyToPhaseComponentList[gfaProperty].Add(
                            stringArray[0].Replace(PVToolboxSettings.mf5ztghr.gsrB, string.Empty),
                            double.Parse(stringArray[stringArray.Length - 1]));
                    }
                }
            }

            // The lists a component must appear in depend on the available phases; a component in
            // the total list but in only some of the required phase lists matches neither query of
            // its branch and is not yielded at all.
            if (phaseAvailability.AqueousPhase)
            {
                if (phaseAvailability.SuperCriticalPhase)
                {
                    // Components with no liquid, vapour or aqueous entry are yielded with only
                    // Total and the supercritical value; that lookup throws KeyNotFoundException
                    // if the component is also missing from the Ascfaxb8325 list.
                    var blankComponents = from blankComponent in gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm].Keys.Distinct()
                                          where
                                              !(gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8].Keys.Contains(blankComponent)
                                                || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096].Keys.Contains(blankComponent)
                                                || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Rssatg73937].Keys.Contains(blankComponent))
                                          select blankComponent;
                    foreach (var component in blankComponents)
                    {
                        yield return new GfaComponent
                                         {
                                             Parameter = component,
                                             Total = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm][component],
                                             LiquidPhase = 0,
                                             VapourPhase = 0,
                                             AqueousPhase = 0,
                                             SuperCriticalPhase = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325][component]
                                         };
                    }
                }
                else
                {
                    // Without a supercritical phase, a component absent from all four phase lists
                    // is yielded with only its Total and every phase set to 0.
                    var blankComponents = from blankComponent in gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm].Keys.Distinct()
                                          where
                                              !(gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8].Keys.Contains(blankComponent)
                                                || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096].Keys.Contains(blankComponent)
                                                || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325].Keys.Contains(blankComponent)
                                                || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Rssatg73937].Keys.Contains(blankComponent))
                                          select blankComponent;
                    foreach (var component in blankComponents)
                    {
                        yield return new GfaComponent
                                         {
                                             Parameter = component,
                                             Total = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm][component],
                                             LiquidPhase = 0,
                                             VapourPhase = 0,
                                             AqueousPhase = 0,
                                             SuperCriticalPhase = 0,
                                         };
                    }
                }

                // Components present in the aqueous, liquid and vapour lists, and in the
                // supercritical list when that phase is available, get each phase value; these
                // come after the blank components in the output.
                foreach (string component in from component in gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm].Keys
                                             where gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Rssatg73937].Keys.Contains(component) && gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8].Keys.Contains(component)
                                                                                                                                                          && gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096].Keys.Contains(component)
                                             && (!phaseAvailability.SuperCriticalPhase || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325].Keys.Contains(component))
                                             select component)
                {
                    yield return new GfaComponent
                    {
                        Parameter = component,
                        Total = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm][component],
                        LiquidPhase = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8][component],
                        VapourPhase = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096][component],
                        AqueousPhase = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Rssatg73937][component],
                        SuperCriticalPhase =
                            phaseAvailability.SuperCriticalPhase
                                ? gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325][component]
                                : 0
                    };
                }
            }
            else
            {
                // Without an aqueous phase the aqueous list is never consulted, and every
                // component from this branch has AqueousPhase 0.
                if (phaseAvailability.SuperCriticalPhase)
                {
                    // Same rule as the aqueous case, but only the liquid and vapour lists decide
                    // whether a component is blank before its supercritical value is read.
                    var blankComponents = from blankComponent in gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm].Keys.Distinct()
                                          where
                                              !(gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8].Keys.Contains(blankComponent) || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096].Keys.Contains(blankComponent))
                                          select blankComponent;
                    foreach (var component in blankComponents)
                    {
                        yield return new GfaComponent
                        {
                            Parameter = component,
                            Total = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm][component],
                            LiquidPhase = 0,
                            VapourPhase = 0,
                            AqueousPhase = 0,
                            SuperCriticalPhase = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325][component]
                        };
                    }
                }
                else
                {
                    // For example, with total {A: 5, B: 3}, liquid {A: 2} and vapour {A: 3}, B is
                    // yielded here as Total 3 with all phases 0, and A is then yielded by the
                    // query below as Total 5, liquid 2, vapour 3.
                    var blankComponents = from blankComponent in gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm].Keys
                                          where
                                              !(gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8].Keys.Contains(blankComponent) || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096].Keys.Contains(blankComponent)
                                                || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325].Keys.Contains(blankComponent))
                                          select blankComponent;
                    foreach (var component in blankComponents)
                    {
                        yield return new GfaComponent
                                         {
                                             Parameter = component,
                                             Total = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm][component],
                                             LiquidPhase = 0,
                                             VapourPhase = 0,
                                             AqueousPhase = 0,
                                             SuperCriticalPhase = 0
                                         };
                    }
                }

                // The supercritical list is required only when that phase is available; otherwise
                // a component in both the liquid and vapour lists qualifies and its
                // SuperCriticalPhase is 0.
                foreach (string component in from component in gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm].Keys
                                             where gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8].Keys.Contains(component) && gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096].Keys.Contains(component)
                                                     && (!phaseAvailability.SuperCriticalPhase || gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325].Keys.Contains(component))
                                             select component)
                {
                    yield return new GfaComponent
                    {
                        Parameter = component,
                        Total = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.A1111oqm][component],
                        LiquidPhase = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.M7479hjn_nuw8][component],
                        VapourPhase = gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Teresart17096][component],
                        AqueousPhase = 0,
                        SuperCriticalPhase =
                            phaseAvailability.SuperCriticalPhase
                                ? gfaPropertyToPhaseComponentList[PVToolboxSettings.mf5ztghr.Ascfaxb8325][component]
                                : 0
                    };
                }
            }

            // Switches the fluid to the Yoy121bm3_ unit and mole percent; because this follows the
            // last yield, it runs only if the caller enumerates to the end and is skipped when
            // enumeration stops early.
            tempDir = importFluid.SetUnit(PVToolboxSettings.mf5ztghr.Yoy121bm3_);
            tempDir.LogErrorReport();
            tempDir = importFluid.SetMolPercent();
            tempDir.LogErrorReport();
        }
    }
}
