/*
 * Network-level auxiliary results. Multiphase booster report objects are collected from result
 * nodes, and spot-report objects from the data source's results. ReportObjects shows only the
 * objects tied to the selected profiles. Profiles are not selected automatically: when a profile
 * is added, the first one in ResultProfileComparer order is selected at idle priority, then the
 * first report object. A selection change clears the visible lists, repopulates spot reports and
 * re-adds each stored object that matches a selected profile. MyReportObjects holds every
 * collected object and resultNodes every processed node. Profile keys are compared on the text
 * before the first ';', normalized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class NetworkAuxiliaryResultsViewModel : AuxiliaryResultsViewModel
    {
        private IEnumerable<Result> _spotReportResults;

        public NetworkAuxiliaryResultsViewModel(TaskExecution task, IProfileResultSource resultSource, IFileResultSource fileResultSource, string taskName, ProfileTypes profileType)
            : base(task, resultSource, fileResultSource, taskName, profileType)
        {
            // Selection is driven by SelectFirstItemForBothTables instead.
            SelectProfilesAutomatically = false;
        }

        public NetworkAuxiliaryResultsViewModel(TaskExecution task, IProfileResultSource resultSource, IFileResultSource fileResultSource, string taskName, ProfileTypes profileType, IUnitServiceSettings unitServiceSettings)
            :base (task, resultSource, fileResultSource, taskName, profileType, unitServiceSettings)
        {
            SelectProfilesAutomatically = false;
        }

        #region Overrides:AuxiliaryResultsViewModel       
        protected override void OnNodesUpdated(IEnumerable<ResultNode> nodes)
        {
            // Materialized once so the base call and the filter below do not enumerate a lazy
            // sequence twice.
            var resultNodes = nodes as ResultNode[] ?? nodes.ToArray();
            base.OnNodesUpdated(resultNodes);

            // process only newly added nodes
            foreach (var resultNode in resultNodes.Where(resultNode => !this.resultNodes.Contains(resultNode)))
            {
                // Adding known items
                this.resultNodes.Add(resultNode);
                // The node is recorded before processing, and the Where filter is evaluated per
                // item. So a node seen in an earlier update, or repeated later in the same batch,
                // is processed only once.
                ProcessNewResultNode(resultNode);
            }
        }

        protected override bool IsProfileValid(ResultProfile profile)
        {
            if (!base.IsProfileValid(profile))
                return false;

            // Profiles the base accepts are still rejected if they carry no report objects.
            return profile.HasReportObjects;
        }


        protected override bool MatchesDescription(PlotParserKey plotParserKey, ResultProfile profile, IAuxiliaryReportObject resultObject)
        {
            return resultObject.IsValidForPlotFile(plotParserKey, profile, false);
        }

        protected override void AddAuxiliaryReportObject(ResultNode resultNode)
        {
            // Ignore non-booster equipment
            var additiveEquipment = FacadeAccessor.Resolve<Equipment>(new DurableId(DataSource.DataSource.Id, resultNode.EntityId));
            // The resolved equipment must be a MultiphaseBooster whose BoosterType is
            // NetworkBooster or NetworkSeperatorBooster; anything else is ignored.
            var networkBooster = additiveEquipment as MultiphaseBooster;
            if (networkBooster == null || (networkBooster.BoosterType != BoosterType.NetworkBooster && networkBooster.BoosterType != BoosterType.NetworkSeperatorBooster))
                return;


            // The result item is stored as a double and cast through int to the enum, so 3.0
            // becomes member value 3. A missing item yields 0. The node's equipment type must also
            // be a network booster type.
            var equipmentType = (EquipmentDataType)(int)resultNode.GetResultItemOrDefault<double>("BranchEquipmentTypes");
            if (equipmentType != EquipmentDataType.NetworkBooster && equipmentType != EquipmentDataType.NetworkSeparatorBooster)
                return;

            // Ignore already added
            var reportObject = new MultiphaseBoosterReportObject(networkBooster, resultNode.NodeKey);
            // A fresh instance is built only for this check, so the result depends on how
            // MultiphaseBoosterReportObject defines equality.
            if (MyReportObjects.Contains(reportObject))
                return;

            // Adding report object
            MyReportObjects.Add(reportObject);

            // Adding report object to UI only in case when a single profile from associated with report object 
            // was selected for results. "Associated profile" means report object is only added when profile is selected
            // if report object doesn't have an association to profile, associated name will be equal to NormalizedKey  
            var selectedProfile = SelectedProfiles.FirstOrDefault(p => ResultProfile.NormalizeProfileName(p.Key.Split(';')[0]) == resultNode.ProfileKey);
            if (selectedProfile != null)
            {
                var keyParts = selectedProfile.Key.Split(';');
                var profileKey = ResultProfile.NormalizeProfileName(keyParts[0]);

                // The object becomes visible only if a processed node has both this profile key
                // and the report object's key.
                var profileMatch = this.resultNodes.FirstOrDefault(x => x.ProfileKey.Equals(profileKey) && x.NodeKey.Equals(reportObject.Key));

                if (profileMatch != null)
                {
                    // The Contains check runs now, but the add is queued at ApplicationIdle and
                    // runs on the dispatcher after higher-priority work.
                    if (!ReportObjects.Contains(reportObject))
                        BeginInvoke(() => AddReportObject(reportObject), DispatcherPriority.ApplicationIdle);
                }
            }
        }

        /// <summary>
        /// Keys each selected profile by its normalized name. The display name is used only when
        /// the profile has a related case: a key "P1;x" without a case gives name and key both
        /// NormalizeProfileName("P1"). Dictionary.Add throws if two selected profiles produce equal
        /// keys.
        /// </summary>
        private Dictionary<ResultProfileKey, ResultProfile> GetSelectedProfileKeys()
        {
            var selectedProfileKeys = new Dictionary<ResultProfileKey, ResultProfile>();
            foreach (var currProfile in SelectedProfiles)
            {
                var keyParts = currProfile.Key.Split(';');
                var profKey = ResultProfile.NormalizeProfileName(keyParts[0]);
                var name = profKey;
                if (currProfile.HasRelatedCase)
                {
                    name = currProfile.DisplayName;
                }
                selectedProfileKeys.Add(new ResultProfileKey(profKey, name), currProfile);
            }
            return selectedProfileKeys;
        }

        private IEnumerable<Result> SpotReportResults
        {
            get
            {
                if (this._spotReportResults != null)
                {
                    return this._spotReportResults;
                }
                var service = ServiceDirectory.GetService<IResultService>();
                // GetResults is called once. The stored value is the Where query, not a list, so
                // the Comments filter runs again each time the sequence is enumerated.
                this._spotReportResults = service.GetResults(this.DataSource).Where(r => r.Comments != null && r.Comments.Equals("BranchSpotReportNames"));
                return this._spotReportResults;
            }
        }

        private void PopulateSpotReportObjects()
        {
            // The two lambdas bracket the population with SetCursor(true) and SetCursor(false).
            using (new DisposableToken(() => { Utilities.SetCursor(true); }, () => Utilities.SetCursor(false), true))
            {
                // AddSpotReportObject is the callback for each spot object built from the selected
                // profile keys.
                PopulateNetworkSpotReport.AddSpotReportObjects(DataSource, GetSelectedProfileKeys(), MyReportObjects, this.branchSpotGfas, AddSpotReportObject, SpotReportResults);
            }
        }

        private void AddSpotReportObject(IAuxiliaryReportObject reportObject)
        {
            // Spot objects go into both the full and the visible lists at once.
            MyReportObjects.Add(reportObject);
            AddReportObject(reportObject);
        }

        protected override bool IsSingleBranch()
        {
            return false;
        }

        protected override ResultProfile OnProfileAdded(ResultProfile profile)
        {
            var ret = base.OnProfileAdded(profile);

            // Queued at ApplicationIdle so selection happens after the base has finished adding
            // the profile and pending UI work has run.
            BeginInvoke(() => SelectFirstItemForBothTables(false), DispatcherPriority.ApplicationIdle);

            
            return ret;
        }

        private void SelectFirstItemForBothTables(bool isForceRefresh)
        {
            if (profileCollection.Count == 0)
            {
                return;
            }
            // Sorting a copy keeps profileCollection's own order unchanged.
            var sortedProfileCollection = new List<ResultProfile>(profileCollection);
            sortedProfileCollection.Sort(new ResultProfileComparer());
            var firstProfile = sortedProfileCollection.First();
            // Without force, a selection that already contains the first profile is left alone;
            // with force it is always cleared and reset to that single profile.
            if (isForceRefresh || !SelectedProfiles.Contains(firstProfile))
            {
                SelectedProfiles.Clear();
                SelectedProfiles.Add(firstProfile);
            }

            // A second idle pass gives objects added by the selection change time to appear. The
            // first one is picked only if nothing is selected yet.
            BeginInvoke(() =>
            {
                if (!SelectedReportObjects.Any() && ReportObjects.Any())
                    SelectedReportObjects.Add(ReportObjects.First());
            }, DispatcherPriority.ApplicationIdle);
        }

        protected override void OnSelectedProfilesChanging()
        {
            // Only the visible lists are cleared; MyReportObjects keeps every collected object so
            // matching ones can be re-added below.
            ReportObjects.Clear();
            SelectedReportObjects.Clear();
            // populate spot report objects that are associated with newly selected profiles
            PopulateSpotReportObjects();

            foreach (var profile in SelectedProfiles)
            {
                var keyParts = profile.Key.Split(';');
                var profileKey = ResultProfile.NormalizeProfileName(keyParts[0]);

                foreach (var resultObject in MyReportObjects)
                {
                    // Boosters match through a processed node with this profile key and the
                    // object's key. Every other object matches when its own Key equals the
                    // normalized profile key.
                    if (resultObject is MultiphaseBoosterReportObject)
                    {
                        var profileMatch = resultNodes.FirstOrDefault(x => x.ProfileKey.Equals(profileKey) && x.NodeKey.Equals(resultObject.Key));
                        if (profileMatch != null && !ReportObjects.Contains(resultObject))
                        {
                            AddReportObject(resultObject);
                        }
                    }
                    else
                    {
                        if (profileKey.Equals(resultObject.Key))
                        {
                            if (!ReportObjects.Contains(resultObject))
                                AddReportObject(resultObject);    
                        }
                    }
                }
            }
        }

        #endregion

        public void RefreshSelectedProfiles()
        {
            // Forces the selection back to the first sorted profile even if it is already
            // selected.
            SelectFirstItemForBothTables(true);
        }
    }
}
