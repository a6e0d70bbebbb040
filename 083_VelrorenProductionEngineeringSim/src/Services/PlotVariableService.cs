/*
 * Loads plot output-variable templates and variable lists from two places. System templates and
 * the per-type variable lists come from XML files in the folder set through CatalogLocation.
 * Custom templates come from one catalog record in the current workspace data source.
 * GetOutputVariables combines them: it resolves a template by name, matches the template's
 * variables against the available variables of one type, and adds required variables marked
 * read-only. SaveCustomTemplates replaces the custom catalog record. Every getter re-reads its
 * source on each call, so no results are cached between calls.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Velroren.Production.Engineering.Simulation.Services
{
    public class PlotVariableService : IPlotVariableService
    {
        /// <summary>
        /// This name and type pair identifies the workspace catalog record for custom templates,
        /// and both the custom read and the save query by the same pair.
        /// </summary>
        private const string CustomPlotVariablesCatalogName = "CustomPlotVariables";
        private const string CustomPlotVarTemplatesCatalogType = "PlotVariableSettings";
        /// <summary>
        /// Template that GetOutputVariables falls back to when the requested name matches no system
        /// or custom template.
        /// </summary>
        private const string StandardPlotVarTemplateName = "Well Performance";

        /// <summary>
        /// It is implemented explicitly, so it is reachable only through an IPlotVariableService
        /// reference. While it is null or whitespace, the file-based getters return empty lists.
        /// </summary>
        string IPlotVariableService.CatalogLocation
        {
            get { return _catalogLocation; }
            set { _catalogLocation = value; }
        }

        private string _catalogLocation;

        /// <summary>
        /// Deserializes OutputVariableTemplates.xml from the catalog folder. Opening the file
        /// happens outside the try block, so an I/O error while opening propagates, while a
        /// deserialization error is logged and yields an empty list.
        /// </summary>
        public List<OutputVariableTemplate> GetAllSystemOutputVariableTemplates()
        {
            if (string.IsNullOrWhiteSpace(_catalogLocation))
            {
                return new List<OutputVariableTemplate>();
            }

            string systemPlotVarTemplatePath =
                Path.Combine(this._catalogLocation, "OutputVariableTemplates.xml");

            List<OutputVariableTemplate> outputVariableTemplate = new List<OutputVariableTemplate>();
            // A missing file is treated as having no system templates, not as an error.
            if (!string.IsNullOrWhiteSpace(systemPlotVarTemplatePath) &&
                !File.Exists(systemPlotVarTemplatePath))
            {
                return outputVariableTemplate;
            }

            // FileShare.Read lets other readers open the same file while this stream is open.
            using (Stream stream = new FileStream(systemPlotVarTemplatePath, FileMode.Open,
                FileAccess.Read, FileShare.Read))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<OutputVariableTemplate>));
                {
                    try
                    {
                        object catalog = xs.Deserialize(stream);
                        // A null result falls through to the empty list, so callers never receive
                        // null from this method.
                        if (catalog != null)
                        {
                            return (List<OutputVariableTemplate>)catalog;
                        }
                    }
                    catch (Exception e)
                    {
                        NuLogger.Error("Error at GetSystemOutputVariableTemplates(), Exception message: ", e);
                    }
                }
            }

            return outputVariableTemplate;
        }

        /// <summary>
        /// Finds the first catalog matching the custom name and type, then takes its first version
        /// and deserializes that version's blob. It returns an empty list when there is no current
        /// workspace, no catalog, no version, or the XML cannot be read.
        /// </summary>
        public List<OutputVariableTemplate> GetAllCustomOutputVariableTemplates()
        {
            List<OutputVariableTemplate> outputVariableTemplates = new List<OutputVariableTemplate>();

            if (WorkspaceDataRoot.Current == null) { return outputVariableTemplates; }

            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();

            GlobalCatalogAccessor.QueryCriteria queryCriteria = new GlobalCatalogAccessor.QueryCriteria();

            queryCriteria.Name = CustomPlotVariablesCatalogName;
            queryCriteria.CatalogType = CustomPlotVarTemplatesCatalogType;

            ICollection<GlobalCatalog> cats = GlobalCatalogAccessor.GetFacadeAccessor(host).
                                                                    Query(WorkspaceDataRoot.Current.DataSource,
                                                                          queryCriteria);

            if (cats != null && cats.Count > 0)
            {
                CatalogVersionAccessor.QueryCriteria subQueryCriteria = new CatalogVersionAccessor.QueryCriteria();

                subQueryCriteria.CatalogEntry = cats.FirstOrDefault();

                var catVersions = CatalogVersionAccessor.GetFacadeAccessor(host).Query(WorkspaceDataRoot.Current.DataSource, subQueryCriteria);

                if (catVersions != null)
                {
                    var catVersion = catVersions.FirstOrDefault();
                    if (catVersion != null)
                    {
                        // The version is locked inside a transaction before its BlobData stream is
                        // read.
                        using (var transc = NuDataManager.NewTransaction())
                        {
                            transc.Lock(catVersion);

                            using (var strems = new MemoryStream())
                            {
                                // CopyStream rewinds both streams and leaves the memory stream at
                                // position 0, which the deserializer needs in order to read from
                                // the start.
                                CopyStream(catVersion.BlobData, strems);

                                XmlSerializer xs = new XmlSerializer(typeof(List<OutputVariableTemplate>));
                                {
                                    try
                                    {
                                        object catalog = xs.Deserialize(strems);
                                        if (catalog != null)
                                        {
                                            // Returning here leaves the transaction's using block
                                            // without reaching Commit. Commit runs only when
                                            // deserialization throws or yields null.
                                            return (List<OutputVariableTemplate>)catalog;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        NuLogger.Error("Error at GetCustomOutputVariableTemplates(), Exception message: ", e);
                                    }
                                }
                            }

                            transc.Commit();
                        }
                    }
                }
            }

            return outputVariableTemplates;
        }

        /// <summary>
        /// Picks the XML file by variable type. For any other enum value the file name stays empty,
        /// so Path.Combine yields the folder itself, and File.Exists returns false for a directory.
        /// An empty list results. Unlike the template readers, opening the file is inside the try
        /// block, so open errors are also logged.
        /// </summary>
        public List<OutputVariable> GetAllOutputVariables(OutputVariableType variableType)
        {
            List<OutputVariable> outputVariables = new List<OutputVariable>();
            if (string.IsNullOrWhiteSpace(_catalogLocation)) { return outputVariables; }

            try
            {
                string fileName = string.Empty;
                if (variableType == OutputVariableType.Profile)
                {
                    fileName = "OutputProfileVariables.xml";
                }
                else if (variableType == OutputVariableType.System)
                {
                    fileName = "OutputSystemVariables.xml";
                }
                else if (variableType == OutputVariableType.Equipment)
                {
                    fileName = "EquipmentVariables.xml";
                }

                string systemPlotVarTemplatePath =
                Path.Combine(this._catalogLocation, fileName);

                if (!File.Exists(systemPlotVarTemplatePath))
                {
                    return outputVariables;
                }

                using (Stream stream = new FileStream(systemPlotVarTemplatePath, FileMode.Open,
                    FileAccess.Read, FileShare.Read))
                {

                    XmlSerializer xs = new XmlSerializer(typeof(List<OutputVariable>));
                    object catalog = xs.Deserialize(stream);

                    if (catalog != null)
                    {
                        return (List<OutputVariable>)catalog;
                    }
                }
            }
            catch (Exception e)
            {
                NuLogger.Error("Error at GetOutputVariables(), Exception message: ", e);
            }

            return outputVariables;
        }

        /// <summary>
        /// Note: This method return the template including latest generated catalog updates
        /// </summary>
        public OutputVariableTemplate GetVariableTemplate(string templateName)
        {
            List<OutputVariableTemplate> systemVarTemplates = GetAllSystemOutputVariableTemplates();

            OutputVariableTemplate outputVariableTemplate = systemVarTemplates.FirstOrDefault(
                x => string.Compare(x.Name, templateName, StringComparison.InvariantCultureIgnoreCase) == 0);

            if (outputVariableTemplate == null)
            {
                List<OutputVariableTemplate> customVarTemplates = GetAllCustomOutputVariableTemplates();

                outputVariableTemplate = customVarTemplates.FirstOrDefault(
                    x => string.Compare(x.Name, templateName, StringComparison.InvariantCultureIgnoreCase) == 0);
            }

            return outputVariableTemplate;
        }

        /// <summary>
        /// If neither the named template nor the standard one exists, the result is an empty list
        /// rather than null.
        /// </summary>
        public List<OutputVariable> GetOutputVariables(string templateName, OutputVariableType variableType)
        {
            //NOTE: Falling back to the Standard Template while retrieving (OG-872)
            var template = GetVariableTemplate(templateName) ?? GetVariableTemplate(StandardPlotVarTemplateName);
            List<OutputVariable> outVars;

            if (template == null)
            {
                outVars = new List<OutputVariable>();
            }
            else
            {
                List<OutputVariable> availableVars = GetAllOutputVariables(variableType);
                // The template's entries only select variables: the returned objects come from the
                // freshly loaded variable file, plus any required variables.
                List<OutputVariable> templateVars = GetFilteredTemplateVariables(availableVars, template.OutputVariables.ToList(), variableType);

                //Do not return variables whose type doesn't match the variableType
                templateVars.RemoveAll(x => x.VariableType != variableType);

                outVars = templateVars;
            }

            return outVars;
        }

        /// <summary>
        /// Deletes the first matching custom catalog, if any, and creates a new catalog with a
        /// single version numbered 1. All of this happens in one transaction, so the record is
        /// replaced rather than versioned.
        /// </summary>
        public void SaveCustomTemplates(List<OutputVariableTemplate> customTemplates)
        {
            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();

            GlobalCatalogAccessor.QueryCriteria queryCriteria = new GlobalCatalogAccessor.QueryCriteria();

            queryCriteria.Name = CustomPlotVariablesCatalogName;
            queryCriteria.CatalogType = CustomPlotVarTemplatesCatalogType;

            var cats = GlobalCatalogAccessor.GetFacadeAccessor(host)
                .Query(WorkspaceDataRoot.Current.DataSource, queryCriteria);

            using (var transc = NuDataManager.NewTransaction())
            {
                if (cats != null && cats.Count > 0)
                {
                    var cat = cats.FirstOrDefault();
                    transc.Lock(cat);
                    GlobalCatalogAccessor.GetFacadeAccessor(host).Delete(cat);
                }

                GlobalCatalog globalCat = GlobalCatalogAccessor.GetFacadeAccessor(host).Create(WorkspaceDataRoot.Current.DataSource);
                transc.Lock(globalCat);

                globalCat.Name = CustomPlotVariablesCatalogName;
                globalCat.CatalogType = CustomPlotVarTemplatesCatalogType;
                CatalogVersion ccatVersion =
                    CatalogVersionAccessor.GetFacadeAccessor(host).CreateInstance(WorkspaceDataRoot.Current.DataSource);
                transc.Lock(ccatVersion);
                ccatVersion.CatalogEntry = globalCat;
                ccatVersion.VersionNumber = 1;

                // The serialized list is written straight into the new version's blob stream.
                using (Stream stream = ccatVersion.BlobData)
                {
                    stream.Seek(0, SeekOrigin.Begin);

                    XmlSerializer xs = new XmlSerializer(typeof(List<OutputVariableTemplate>));
                    xs.Serialize(stream, customTemplates);

                    stream.Flush();
                    // Truncating at the write position drops any bytes the blob held beyond the
                    // newly written XML.
                    stream.SetLength(stream.Position);
                    stream.Close();
                }

                // The blob stream is already closed by this point, so the data is written before
                // the transaction commits.
                transc.Commit();
            }
        }

        /// <summary>
        /// Both streams must support seeking. For example, a 10,000-byte source is read as 4096,
        /// then 4096, then 1808 bytes, and the next read returns 0, which ends the loop.
        /// </summary>
        private void CopyStream(Stream source, Stream destination)
        {
            source.Seek(0, SeekOrigin.Begin);
            destination.Seek(0, SeekOrigin.Begin);
            int bytesRead;
            byte[] buffer = new byte[4096];
            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, bytesRead);
            }

            //NOTE: In case the source stream is bigger than the target and we failed to be truncate
            //      we remove the unnecessary excess.
            destination.SetLength(destination.Position);
            // Rewinds the destination so the caller can read it from the start without seeking
            // itself.
            destination.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Keys the available variables by the (Name, Code) pair. Tuple equality compares the
        /// strings ordinally, so the match is case-sensitive. If several variables share a key, the
        /// first one is kept. The output follows the template's order, drops template entries with
        /// no match, and repeats a variable if the template lists it twice.
        /// </summary>
        private List<OutputVariable> GetFilteredTemplateVariables(List<OutputVariable> availableVariables,
            List<OutputVariable> templateVariables, OutputVariableType variableType)
        {
            List<OutputVariable> filteredTemplateVars = new List<OutputVariable>();

            var matchedVariablesMap = new Dictionary<Tuple<string, string>, OutputVariable>();
            foreach (var variable in availableVariables)
            {
                Tuple<string, string> key = new Tuple<string, string>(variable.Name, variable.Code);
                if (!matchedVariablesMap.ContainsKey(key))
                {
                    matchedVariablesMap.Add(new Tuple<string, string>(variable.Name, variable.Code), variable);
                }
            }

            OutputVariable matchedVariable;
            foreach (var variable in templateVariables)
            {
                if (matchedVariablesMap.TryGetValue(new Tuple<string, string>(variable.Name, variable.Code), out matchedVariable))
                {
                    filteredTemplateVars.Add(matchedVariable);
                }
            }

            // Profile requests add the default profile map. System requests add both the nodal and
            // the system-analysis maps. Equipment requests add no required variables.
            if (variableType == OutputVariableType.Profile)
            {
                AddRequiredVariables(ResultMapping.DefaultProfileVarMap, availableVariables, filteredTemplateVars);
            }
            else if (variableType == OutputVariableType.System)
            {
                AddRequiredVariables(ResultMapping.NodalAnalysisSystemVarMap, availableVariables, filteredTemplateVars);
                AddRequiredVariables(ResultMapping.SystemAnalysisSystemVarMap, availableVariables, filteredTemplateVars);
            }

            return filteredTemplateVars;
        }

        /// <summary>
        /// Looks up each map entry's EngineVarName against the available variables by name only,
        /// case-insensitively, and ignores the code. A variable already in the list, found by
        /// reference, is just marked read-only. Otherwise it is marked and appended. A variable
        /// named in both system maps is therefore added once, because the second pass finds it by
        /// reference. Marking changes the shared instance from availableVariables, which
        /// GetAllOutputVariables creates fresh on each call.
        /// </summary>
        private static void AddRequiredVariables(Dictionary<string, ResultVariableInfo> resultVarInfoMap,
            List<OutputVariable> availableVariables, List<OutputVariable> variableList)
        {
            foreach (var variable in resultVarInfoMap.Values)
            {
                var simVar = availableVariables.
                        FirstOrDefault(x => string.Compare(x.Name, variable.EngineVarName, StringComparison.InvariantCultureIgnoreCase) == 0);

                if (simVar != null)
                {
                    var existingVar = variableList.FirstOrDefault(@var => ReferenceEquals(@var, simVar));
                    if (existingVar != null)
                    {
                        existingVar.IsReadOnly = true;
                    }
                    else
                    {
                        simVar.IsReadOnly = true;
                        variableList.Add(simVar);
                    }
                }
            }
        }
    }
}
