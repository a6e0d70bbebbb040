/*
 * Drives one conversion from a Pipesim workspace file to an OLGA model and writes the result out.
 * Convert clears the shared state and starts the platform services with InitializeOcean. It then
 * opens a .pips file through OpenWorkspace, hands the model to Converter, and tears the services
 * down again in every case. It returns the variables that still need user values. The caller
 * passes user rows to AddData, which finds equipment by tag and sets variables through the
 * reflective SetVariable, and then calls Write. OlgaModel is the state these calls share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// Converts Pipesim models to OLGA models
    /// </summary>
    public class Pipesim2Olga
    {
        /// <summary>
        /// Set by Convert and read by AddData and Write. Convert resets it to null first, so it
        /// stays null if the conversion throws.
        /// </summary>
        public OlgaModel OlgaModel { get; private set; }

        /// <summary>
        /// Gets the module names.
        /// </summary>
        /// <returns>Module names.</returns>
        private static IEnumerable<string> GetModuleNames()
        {
            yield return "Velroren.Production.Engineering.Shell.ShellModule, Velroren.Production.Engineering.Shell";
            yield return "Velroren.Production.Engineering.Simulation.SimulationModule, Velroren.Production.Engineering.Simulation";
        }

        /// <summary>
        /// Gets the delayed module names.
        /// </summary>
        /// <returns>Module names.</returns>
        private static IEnumerable<string> GetDelayedModuleNames()
        {
            // Yields an empty sequence, so no modules are named for delayed loading.
            yield break;
        }

        /// <summary>
        /// Opens the ocean.
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        public static void InitializeOcean()
        {
            //
            // Mock objects used to avoid incompatibilities
            //
            UiModuleInitializer.NoEsriNeeded = true;
            UiModuleInitializer.GetModuleNamesFunc = GetModuleNames;
            UiModuleInitializer.GetDelayedModuleNamesFunc = GetDelayedModuleNames;

            //
            // Initialize services
            //
            Exception exception;

            // SetupBase returns its errors rather than throwing them, and only the first is
            // rethrown. The workspace manager it hands back is stored next, where OpenWorkspace
            // and TeardownOcean reach it through ProductionWorkspace.
            var result = NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out var workspaceManager);
            if ((exception = result.FirstOrDefault()) != null)
            {
                throw exception;
            }

            ProductionWorkspace.NuWorkspaceManager = workspaceManager;

            // I don't know why the database service is not started automatically. In our gui it is loaded automatically.
            DatabaseSelector.StartDatabaseService();

            UiModuleInitializer.Instance.Startup(false);

            //
            // Setup the presentation layer
            //
            if ((exception = NuSystem.SetupPresentation().FirstOrDefault()) != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Opens the pipesim workspace. ocean need to be opened before this method is called
        /// </summary>
        /// <param name="file">The name of the file</param>
        /// <returns></returns>
        public static Model.StandardDomain.Model OpenWorkspace(string file)
        {
            // Works on a temporary copy, so the database conversion and upgrade below write to the
            // copy and not to the input file. A compressed input is unpacked into the copy, and
            // any other input is copied over it.
            var convertedFile = new FileInfo(Path.GetTempFileName());
            if (FileCompressor.IsCompressed(file))
            {
                FileCompressor.DecompressTo(file, convertedFile.FullName, "Model");
            }
            else
            {
                File.Copy(file, convertedFile.FullName, true);
            }

            if (File.Exists(convertedFile.FullName))
            {
                // File.Copy carries over the read-only attribute, which is cleared before the copy
                // is written to.
                convertedFile.IsReadOnly = false;
                // Convert database if needed 
                var databaseFormatConverter = ServiceDirectory.GetService<IDatabaseConverter>();
                databaseFormatConverter.ConvertDatabaseIfNeeded(convertedFile.FullName, "", true);

                // If version is not good, upgrade
                var databaseService = ServiceDirectory.GetService<IDatabaseService>();
                var builder = databaseService.NewConnectionString(null);
                // The connection string points at the temporary copy.
                builder["Data Source"] = convertedFile.FullName;

                var s = new ProductionWorkspace(builder.ConnectionString, $"");
                var service = ServiceDirectory.GetService<IWorkspaceUpgradeService>();
                if (service != null && service.GetUpgradeStatus(s.DefaultSource, out _) == UpgradeStatus.UpgradeNeeded)
                {
                    // The upgrade runs only when the service exists and reports UpgradeNeeded.
                    service.Upgrade(s.DefaultSource, new List<Action>(), null);
                }

                ProductionWorkspace.ReplacePreviousWorkspace(s);

                // Only the first workspace root is opened. If there is none, the method falls
                // through and returns null.
                var root = FacadeAccessor.GetAll<WorkspaceDataRoot>(s.DefaultSource).FirstOrDefault();
                if (root != null)
                {
                    s.OpenWorkspaceRoot(root, null);
                    return root.Model;
                }
            }
            return null;
        }

        /// <summary>
        /// Teardowns the ocean.
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        public static void TeardownOcean()
        {
            // Does nothing when the system was never set up.
            if (NuSystem.State != NuSystemState.None)
            {
                Exception exception;
                ServiceDirectory.GetService<IResultService>()?.Stop();
                var ws = ProductionWorkspace.CurrentWorkspace;
                if (ws != null)
                {
                    // Each step throws its first error, and throwing skips the remaining teardown
                    // steps.
                    ProductionWorkspace.NuWorkspaceManager.CanCloseWorkspace(ws, out var exceptions);
                    if ((exception = exceptions.FirstOrDefault()) != null)
                    {
                        throw exception;
                    }

                    exceptions = ProductionWorkspace.UnloadPreviousWorkspace();
                    if ((exception = exceptions.FirstOrDefault()) != null)
                    {
                        throw exception;
                    }
                }
                UiModuleInitializer.Instance.ShutDown();

                var result = NuSystem.Teardown();
                if ((exception = result.FirstOrDefault()) != null)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Sets the variable.
        /// </summary>
        /// <param name="equip">The equipment.</param>
        /// <param name="itemVariable">The item variable.</param>
        /// <param name="itemValue">The item value.</param>
        private static void SetVariable(object equip, string itemVariable, string itemValue)
        {
            // Walks the public properties of equip by reflection. When equip is an OlgaVariable,
            // its Values list is replaced. Otherwise the method recurses into a property of type
            // OlgaVariable whose upper-cased name equals itemVariable, or into a keyword-based
            // parameter block that has such a property. Only property names are upper-cased, so
            // itemVariable must already be upper case.
            var type = equip.GetType();
            var obj = System.Convert.ChangeType(equip, type);
            foreach (var propInfo in type.GetProperties())
            {
                if (propInfo.PropertyType.Name == "List`1")
                {
                    if ("Values" == propInfo.Name)
                    {
                        // This break leaves the loop, so the remaining properties are never
                        // checked. The same applies when the value fails to parse, and in that
                        // case the old values are kept.
                        if (!(obj is OlgaVariable variable)) break;
                        if (!decimal.TryParse(itemValue, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal val)) break;
                        variable.Values.Clear();
                        // The text is normalised through decimal; for example, "1,250.50" becomes
                        // "1250.50", because decimal keeps the trailing zero.
                        variable.Values.Add(val.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        return;
                    }
                }

                else
                {
                    var propertyType = propInfo.PropertyType;
                    if (propertyType.Name == "OlgaVariable" && propInfo.Name.ToUpper() == itemVariable)
                    {
                        SetVariable((OlgaVariable)propInfo.GetValue(equip, null), itemVariable, itemValue);
                        return;
                    }
                    else if (propertyType.BaseType != null && propertyType.BaseType.Name == "OlgaNodeParameters" && !propertyType.Name.Contains("TrendData"))
                    {
                        var baseType = propertyType.BaseType.BaseType;
                        if (baseType == null) continue;
                        if (baseType.BaseType == null || baseType.BaseType.Name != "OlgaKeyword") continue;
                        // Unlike the branch above, this recursion does not return, so later
                        // properties are still checked.
                        if (propInfo.PropertyType.GetProperties().Any(subPropInfo => subPropInfo.Name.ToUpper() == itemVariable))
                        {
                            SetVariable((OlgaKeyword)propInfo.GetValue(equip, null), itemVariable, itemValue);
                        }
                    }

                }


            }
            return;
        }

        public Dictionary<OlgaKeyword, OlgaVariable[]> Convert(object sender, string inFileName)
        {
            Logger.UseLogger = true;
            Logger.Write("Conversion Started", MessageType.mtInfo);
            Logger.Write("Clearing previous results", MessageType.mtInfo);

            // Results from a previous run are cleared from the static stores so they do not mix
            // with this one.
            OlgaModel = null;
            OlgaData.ExtraData.Clear();
            OlgaLibrary.FlowpathLibrary.Items.Clear();

            Logger.Write("Initializing Pipesim libraries", MessageType.mtInfo);
            InitializeOcean();

            try
            {
                // Only .pips files, in any letter case, are accepted. Anything else throws inside
                // the try, so it is logged and TeardownOcean still runs.
                if (string.Compare(Path.GetExtension(inFileName), ".pips", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    Logger.Write("Importing Pipesim Model", MessageType.mtInfo);
                    var model = OpenWorkspace(inFileName);
                    Logger.Write("Pipesim Model Successfully Imported", MessageType.mtInfo);
                    Logger.Write("Converting From Pipesim To Olga Started", MessageType.mtInfo);
                    var converter = new Converter();
                    OlgaModel = converter.Convert(model);
                    Logger.Write("Conversion From Pipesim To Olga Completed", MessageType.mtInfo);
                }
                else
                {
                    throw new InvalidOperationException("Unknown or unsupported extension");
                }
            }
            catch (Exception Ex)
            {
                Logger.Write("-------------------------------------", MessageType.mtInfo);
                Logger.Write("ERROR occurred, conversion stopped!!!", MessageType.mtInfo);
                Logger.Write(Ex.Message, MessageType.mtInfo);
                // Rethrows with the original stack trace, and the finally block tears the services
                // down before the caller sees the exception.
                throw;
            }
            finally
            {
                TeardownOcean();
            }
            // Returns the shared dictionary itself, as filled by the GenerateFrom calls during
            // conversion.
            return OlgaData.ExtraData;
        }
        /// <summary>
        /// Adds the data.
        /// </summary>
        /// <param name="extraData">The extra data.</param>
        public void AddData(System.Collections.ObjectModel.ObservableCollection<OLGAKeyItems> extraData)
        {
            // OlgaModel must have been set by a successful Convert before this runs.
            if (extraData != null && extraData.Count > 0)
            {
                foreach (var data in extraData)
                {
                    if (data.Equipment.Equals("Specify PVT File"))
                    {
                        var variable = new OlgaVariable("PVTFILE");
                        variable.Values.Add(data.Value);
                        OlgaModel.Case.CaseDefinition.Files.FileList.Add(variable);
                        // Only the first PVT row is used.
                        break;
                    }
                }

                foreach (var equip in OlgaModel.Case.FlowComponent.NetworkCollection.NetworkEquipment)
                {
                    if (equip != null)
                    {
                        if (equip.Type == "FLOWPATH")
                        {
                            if (equip is OlgaFlowpath flowPath)
                                foreach (ProcessEquipment processEquip in flowPath.Equipment)
                                {
                                    // Drops everything up to the first '_'; for example,
                                    // "LEAK_W1_GL1" becomes "W1_GL1", the well_name form the label
                                    // has. A tag without '_' is compared whole, because IndexOf
                                    // returns -1.
                                    var tag = processEquip.Tag.Substring(processEquip.Tag.IndexOf('_') + 1);
                                    foreach (var data in extraData)
                                        if (tag == data.Equipment && data.Value != null)
                                        {
                                            // Every row that matches the tag is applied, so
                                            // several variables of one equipment can be set. Rows
                                            // with a null Value are skipped.
                                            SetVariable(processEquip, data.Variable, data.Value);
                                        }
                                }
                        }
                        else
                        {
                            // Equipment outside flowpaths is matched directly by the same tag
                            // rule.
                            foreach (var data in extraData)
                            {
                                if (equip.Tag.Substring(equip.Tag.IndexOf('_') + 1) == data.Equipment && data.Value != null)
                                {
                                    SetVariable(equip, data.Variable, data.Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Write(string outFileName)
        {
            OlgaWriter writer = new OlgaWriter();
            // Any existing output is removed first, so without a model the method leaves no file
            // at all.
            if (File.Exists(outFileName))
            {
                File.Delete(outFileName);
            }
            if (OlgaModel != null)
            {
                writer.Write(OlgaModel, outFileName);
            }
        }


    }
}
