/*
 * Sends dashboard data to a cloud database service through MessageService. Each request is an
 * MsMessage holding a Request name and a ShareId, with any payload serialized as JSON in Values.
 * UploadCompletionsToCloud collects the distinct variables named by series on the widgets' Y axes
 * and uploads their definitions. It then uploads each completion entity and, once the cloud
 * answers with an Id, the time series of every collected variable for that completion. Series
 * values come from AnalysisDataCache and are paired into date/value points. One shared instance is
 * created lazily on the first access to Instance.
 */
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public class CloudService
    {
        /// <summary>
        /// Service name passed to SendMessageToCloud by every request this class sends.
        /// </summary>
        public const string DatabaseService = "DatabaseService";
        public const string SaveDashboard = "SaveDashboard";
        private string Bearer;

        /// <summary>
        /// Lazy&lt;T&gt; built from a factory alone uses thread-safe creation, so concurrent first
        /// reads of Instance still share one CloudService.
        /// </summary>
        private static readonly Lazy<CloudService> Lazy = new Lazy<CloudService>(() => new CloudService());
        public static CloudService Instance
        {
            get { return Lazy.Value; }
        }

        /// <summary>
        /// Reads the facade from OfmServices on every access rather than caching it, so each call
        /// sees whatever facade is current.
        /// </summary>
        private static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        public void ShareAnalysis(MultiViewPortControl mvp, string analysisName, string analysisId)
        {
        }

        /// <summary>
        /// Reads a public property by name through reflection; a null source, or a name that
        /// matches no public property, gives null instead of throwing.
        /// </summary>
        public static object GetPropertyValue(object source, string propName)
        {
            if (source == null)
            {
                return null;
            }
            if (source.GetType().GetProperty(propName) == null)
            {
                return null;
            }
            return source.GetType().GetProperty(propName).GetValue(source, null);
        }

        /// <summary>
        /// The variable list is gathered once and passed to both steps, so the definitions are sent
        /// first and the same list then drives the per-completion data uploads.
        /// </summary>
        private void UploadCompletionsToCloud(string shareId, DashBoardModel dashboard)
        {
            List<Variable> variables = GetVariablesInDashboard(dashboard);
            UploadVariables(shareId, variables);
            UploadEntities(shareId, variables);
        }

        /// <summary>
        /// Walks every series on every Y axis of every widget and adds one lookup for each distinct
        /// X or Y variable name; blank names are skipped, and each new name is checked against the
        /// Names already in the list.
        /// </summary>
        private static List<Variable> GetVariablesInDashboard(DashBoardModel dashboard)
        {
            List<Variable> variables = new List<Variable>();
            foreach (var widgetModel in dashboard.Widgets)
            {
                foreach (var axisModel in widgetModel.YAxes)
                {
                    foreach (var series in axisModel.Series)
                    {
                        if (!string.IsNullOrWhiteSpace(series.XVariable))
                        {
                            // For example, two series that both plot Oil against Date add Date and
                            // Oil once each, giving a list of two.
                            if (variables.All(x => x.Name != series.XVariable))
                            {
                                variables.Add(WorkspaceService.GetVariableFromName(series.XVariable));
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(series.YVariable))
                        {
                            if (variables.All(x => x.Name != series.YVariable))
                            {
                                variables.Add(WorkspaceService.GetVariableFromName(series.YVariable));
                            }
                        }
                    }
                }
            }
            return variables;
        }

        private void UploadEntities(string shareId, List<Variable> variables)
        {
      IUiDriver uiDriver = OfmServices.PluginManagerFacade.UiDriver();
            // Every completion-category entity is fetched, not only those shown on the dashboard;
            // if there are none, the method returns before touching the status bar.
            var completions = OfmServices.WorkspaceFacade.GetEntitiesForCategory(CategoryType.Completion, "None", false).ToList();
            int count = completions.Count;
            if (count == 0)
            {
                return;
            }
            int i = 0;
            foreach (var entity in completions)
            {
                // The counter starts at 0 and only advances after a completion gets an Id back, so
                // the first message reads "0 of count" and skipped entities leave the number
                // unchanged.
                uiDriver.SetStatusBarMessage("Uploading completion " + Math.Min(i, count) + " of " + count);
                // Only the first completion of each entity is uploaded; an entity with no
                // completions is skipped.
                Completion completion = entity.Completions.FirstOrDefault();

                if (completion != null)
                {
                    var m = UploadCompletion(shareId, completion);
                    // Quote and backslash characters are stripped from the reply's Id, so a value
                    // returned as "42" in quotes becomes 42 before it is reused as the completion
                    // key.
                    var completionId = m.Read("Id").Replace("\"", "").Replace("\\", "");
                    // When the cloud returns no Id, no variable data is sent for that completion.
                    if (!string.IsNullOrEmpty(completionId))
                    {
                        foreach (Variable variable in variables)
                        {
                            UploadOneVariableData(shareId, completion, variable, completionId);
                        }
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty MsMessage for a null completion or variable, a variable named None, a
        /// blank completion id, a cache exception, missing results or zero points; otherwise it
        /// sends the series and returns the cloud's reply.
        /// </summary>
        private MsMessage UploadOneVariableData(string shareId, Completion entity, Variable variable, string completionId)
        {
            List<DateValue> list = new List<DateValue>();
            if (entity == null)
            {
                return new MsMessage();
            }
            if (variable == null)
            {
                return new MsMessage();
            }
            if (variable.Name == "None")
            {
                return new MsMessage();
            }
            if (string.IsNullOrWhiteSpace(completionId))
            {
                return new MsMessage();
            }
            AnalysisResult seriesResults;
            try
            {
                ContainerVariableViewModel element = variable.ToContainerVariableViewModel();
                // Asks the analysis cache for this one entity and one variable and takes the Value
                // of the first result; any exception here is traced and turns into an empty
                // message.
                seriesResults = AnalysisDataCache.Instance.GetAndMergeResultsFor(new List<EntityPair>
                {
                    new EntityPair(entity.GetEntity(), null)
                }, new List<ContainerVariableViewModel>
                {
                    element
                }, new AnalysisDataOptions()).Results().FirstOrDefault().Value;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception in UploadOneVariableData " + ex.Message);
                return new MsMessage();
            }
            if (seriesResults == null)
            {
                return new MsMessage();
            }
            DateTime[] sampleTimes = seriesResults.SampleTimes.ToArray();
            object[] varies = seriesResults.ValuesAsObjects.ToArray();
            // Times and values are paired by position up to the shorter array, so 10 times and 8
            // values give 8 points.
            int min = Math.Min(sampleTimes.Length, varies.Length);
            if (min == 0)
            {
                return new MsMessage();
            }
            for (int i = 0; i < min; i++)
            {
                // The cast unboxes each value as a double, so the values must be boxed doubles for
                // this loop to finish.
                list.Add(new DateValue
                {
                    Date = sampleTimes[i],
                    Value = (double)varies[i]
                });
            }
            OfmEntityData entityData = new OfmEntityData
            {
                Data = list,
                Name = variable.Name
            };
            return UploadOneVariable(shareId, entityData, completionId);
        }

        /// <summary>
        /// Sends one variable's series for one completion as UploadEntityData, keyed by the share
        /// and completion id, with the points and variable name serialized as JSON.
        /// </summary>
        private MsMessage UploadOneVariable(string shareId, OfmEntityData entityData, string completionId)
        {
            MsMessage m = new MsMessage();
            m.Write("Request", "UploadEntityData");
            m.Write("ShareId", shareId);
            m.Write("Id", completionId);
            m.Write("Values", JsonConvert.SerializeObject(entityData));
            return MessageService.Instance.SendMessageToCloud(DatabaseService, m);
        }

        /// <summary>
        /// Copies the descriptive and location fields into an OfmCompletion, taking the original
        /// X/Y coordinates rather than any converted ones, and then sends it.
        /// </summary>
        private MsMessage UploadCompletion(string shareId, Completion completion)
        {
            OfmCompletion completionToUpload = new OfmCompletion
            {
                Alias = completion.Alias,
                Name = completion.Name,
                MapLabel = completion.MapLabel,
                BottomDepth = completion.BottomDepth,
                CompletionDepth = completion.CompletionDepth,
                Latitude = completion.Latitude,
                Longitude = completion.Longitude,
                XCoordinate = completion.XCoordinateOriginal,
                YCoordinate = completion.YCoordinateOriginal
            };
            // Only category names are recorded, each with an empty value; the ContainsKey check
            // keeps a repeated name to a single entry.
            foreach (var item in completion.CategoryValues)
            {
                if (!completionToUpload.Categories.ContainsKey(item.Name))
                {
                    completionToUpload.Categories.Add(item.Name, string.Empty);
                }
            }
            return UploadOneCompletion(shareId, completionToUpload);
        }

        public MsMessage UploadOneCompletion(string shareId, OfmCompletion completion)
        {
            MsMessage m = new MsMessage();
            m.Write("Request", "UploadCompletion");
            m.Write("ShareId", shareId);
            m.Write("Values", JsonConvert.SerializeObject(completion));
            return MessageService.Instance.SendMessageToCloud(DatabaseService, m);
        }

        /// <summary>
        /// Uploads each variable definition and skips those whose VariableType is 0; the status
        /// counter advances only for uploaded variables, so it can fall behind the loop position.
        /// </summary>
        private void UploadVariables(string shareId, List<Variable> variables)
        {
      IUiDriver uiDriver = OfmServices.PluginManagerFacade.UiDriver();
            int i = 0;
            int count = variables.Count;
            foreach (Variable variable in variables)
            {
                uiDriver.SetStatusBarMessage(string.Format("Uploading variable " + Math.Min(i, count) + " of " + count));
                if (variable.VariableType != 0)
                {
                    UploadOneVariable(shareId, variable);
                    i++;
                }
            }
        }

        private MsMessage UploadOneVariable(string shareId, Variable variable)
        {
            MsMessage m = new MsMessage();
            m.Write("Request", "UploadVariable");
            m.Write("ShareId", shareId);
            m.Write("Values", JsonConvert.SerializeObject(variable));
            return MessageService.Instance.SendMessageToCloud(DatabaseService, m);
        }

        /// <summary>
        /// Asks the cloud to clear completion data for the share and traces the four deletion
        /// counts from its reply.
        /// </summary>
        private void ClearExistingCloudData(string shareId)
        {
            MsMessage m = new MsMessage();
            m.Write("Request", "ClearCompletionData");
            m.Write("ShareId", shareId);
            m = MessageService.Instance.SendMessageToCloud(DatabaseService, m);
            Trace.WriteLine("CompletionsDeleted: " + m.Read("CompletionsDeleted"));
            Trace.WriteLine("EntityDataDeleted: " + m.Read("EntityDataDeleted"));
            Trace.WriteLine("CategoriesDeleted: " + m.Read("CategoriesDeleted"));
            Trace.WriteLine("VariablesDeleted: " + m.Read("VariablesDeleted"));
        }
    }
}
