/*
 * Builds and maintains the auxiliary result charts for a results tab: one chart view model for
 * each valid pairing of a selected result profile with a selected report object. Report objects
 * are discovered as result nodes arrive, by resolving each node's equipment and routing it to a
 * per-type handler that adds booster or pump-curve entries. Plot files raised by the operation
 * stream are parsed and cached under a key carrying an Id taken from the file description, and
 * each chart is given the cached parser matching its profile and report object. Changes to either
 * selection add or remove chart view models in MyCollection, and the layout properties derived
 * from its count are then re-raised for the view.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class AuxiliaryResultsViewModel : ProfileResultsViewModel
    {
        #region Constructors

        /// <summary>
        /// Convenience constructor that takes the unit settings from the service directory and
        /// passes everything on to the full constructor.
        /// </summary>
        public AuxiliaryResultsViewModel(
            TaskExecution task,
            IProfileResultSource resultSource,
            IFileResultSource fileSource,
            string taskName,
            ProfileTypes profileType)
            : this(task,
                  resultSource,
                  fileSource,
                  taskName,
                  profileType,
                  ServiceDirectory.GetService<IUnitServiceSettings>()) { }

        /// <summary>
        /// Set by the spot-report population callback, so the single-branch spot reports are only
        /// looked up until one has been produced.
        /// </summary>
        private bool _spotReportsPopulated;
        /// <summary>
        /// Backing list of every report object the user can choose from; it is a thread-safe
        /// collection tied to the current dispatcher.
        /// </summary>
        private readonly ObservableCollection<IAuxiliaryReportObject> reportObjects = new ThreadSafeCollection<IAuxiliaryReportObject>(ViewModel.CurrentDispatcher);
        /// <summary>
        /// Spot report objects produced by the single-branch population step are appended here as
        /// well as being offered in ReportObjects.
        /// </summary>
        protected readonly List<IAuxiliaryReportObject> MyReportObjects = new List<IAuxiliaryReportObject>();
        /// <summary>
        /// Handlers keyed by exact runtime type; the lookup uses GetType(), so an equipment
        /// subclass is not routed to its base type's handler.
        /// </summary>
        private Dictionary<Type, Action<Equipment, ResultNode>> _addEquipmentReportObjectMap = new Dictionary<Type, Action<Equipment, ResultNode>>();
        /// <summary>
        /// Result nodes already processed; OnNodesUpdated checks this list so each node is turned
        /// into report objects only once.
        /// </summary>
        protected readonly List<ResultNode> resultNodes = new List<ResultNode>();
        /// <summary>
        /// Parsed plot files keyed by description, name, result type and Id; a later file with an
        /// equal key replaces the earlier parser.
        /// </summary>
        private readonly ConcurrentDictionary<PlotParserKey, PlotParser> plotParsers = new ConcurrentDictionary<PlotParserKey, PlotParser>();
        /// <summary>
        /// Passed to the single-branch spot report population step, which receives it by reference
        /// and may fill it.
        /// </summary>
        protected Dictionary<string, Dictionary<string, string>> branchSpotGfas = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Registers the equipment handlers before any nodes can arrive, subscribes to selection
        /// changes of report objects, and hooks the operation stream so plot files are cached as
        /// they are added.
        /// </summary>
        public AuxiliaryResultsViewModel(
            TaskExecution task,
            IProfileResultSource resultSource,
            IFileResultSource fileSource,
            string taskName,
            ProfileTypes profileType,
            IUnitServiceSettings unitServiceSettings)
            : base(task, resultSource, taskName, CoreStrings.Header_AuxiliaryResultsTab, profileType)
        {
            _addEquipmentReportObjectMap[typeof(MultiphaseBooster)] = AddMultiPhaseBoosterReportObject;
            _addEquipmentReportObjectMap[typeof(ESP)] = AddEspReportObject;
            this.unitServiceSettings = unitServiceSettings;

            MyCollection = new ObservableCollection<AuxilaryViewModel>();
            SelectedReportObjects = new ObservableCollection<IAuxiliaryReportObject>();
            // Every add or remove in SelectedReportObjects is routed to
            // SelectedReportObjectsChanged.
            RegisterSubscription(new CollectionChangedSubscription(SelectedReportObjects, SelectedReportObjectsChanged));
            using (fileSource.GetStream(out OperationResultStream operationStream))
            {
                RegisterContent(operationStream);
                operationStream.PlotFilesAdded += this.ResultStream_PlotFilesAdded;
            }
        }

        #endregion Constructors

        #region Public Properties

        public ObservableCollection<IAuxiliaryReportObject> SelectedReportObjects { get; set; }

        public ObservableCollection<AuxilaryViewModel> MyCollection { get; set; }

        /// <summary>
        /// Rows for a two-column grid: counts 0 to 2 give 1; otherwise half the count rounded up,
        /// so 4 gives 2 and 5 gives 2 + 1 = 3.
        /// </summary>
        public int NumRows
        {
            get
            {
                var count = MyCollection.Count;

                if (count <= 2)
                {
                    return 1; //1 row of 2 elements at most
                }

                var odd_flag = MyCollection.Count % 2 == 0 ? 0 : 1;
                var rows = (MyCollection.Count / 2) + odd_flag;
                return rows; //add an extra row if we have odd number of elements, otherwise the last row would be uneven
            }
        }

        /// <summary>
        /// Chosen by count and the Tiles flag: under 2 charts is "Single"; with Tiles on, 2 charts
        /// is "TwoTiles" and 3 or more is "Tiles"; with Tiles off, 2 or more is "Scroll".
        /// </summary>
        public string PresentationMode
        {
            get
            {
                if (MyCollection.Count < 2)
                {
                    return "Single";
                }

                if (Tiles)
                {
                    if (MyCollection.Count >= 3)
                    {
                        return "Tiles";
                    }
                    else
                    {
                        return "TwoTiles";
                    }
                }

                return "Scroll";
            }
        }

        public int NumColumns
        {
            get
            {
                if(MyCollection.Count <= 1)
                {
                    //even for 0 profiles we have 1 col - otherwise we get a crash
                    return 1;
                }

                return 2;
            }
        }

        /// <summary>
        /// Simply the first chart in MyCollection, whatever report object it was built for, or null
        /// when the collection is empty.
        /// </summary>
        public AuxilaryViewModel MultiphaseBoosterReportViewModel => MyCollection.FirstOrDefault();

        public ObservableCollection<IAuxiliaryReportObject> ReportObjects => reportObjects;

        private bool tiles = false;
        private readonly IUnitServiceSettings unitServiceSettings;

        /// <summary>
        /// The setter also raises PresentationMode because that value depends on this flag.
        /// </summary>
        public bool Tiles
        {
            get { return tiles; }
            set
            {
                tiles = value;
                OnPropertyChanged(() => Tiles);
                OnPropertyChanged(() => PresentationMode);
            }
        }

        public bool MultipleResults => MyCollection.Count > 1;

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Hook for derived classes, called at the start of OnSelectedProfilesChanged before any
        /// charts are added or removed.
        /// </summary>
        protected virtual void OnSelectedProfilesChanging()
        {

        }

        /// <summary>
        /// Sets the loading flag at once, then starts a task that posts the real work back to the
        /// dispatcher at ApplicationIdle priority, so charts are rebuilt on the UI thread once
        /// pending UI work is done.
        /// </summary>
        private void SelectedReportObjectsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IsLoadingCharts = true;

            RegisterTask(Task.Factory.StartNew(() =>
            {
                this.BeginInvoke(() => SelectedReportObjectsChangedInternal(e), DispatcherPriority.ApplicationIdle);
            }));
        }

        private void SelectedReportObjectsChangedInternal(NotifyCollectionChangedEventArgs e)
        {
            // The token is given one action that sets the loading flag and wait cursor and one
            // that clears them, bracketing the whole rebuild.
            using (new DisposableToken(() =>
               {
                   IsLoadingCharts = true;
                   Utilities.SetCursor(true);
               },
            () =>
            {
                IsLoadingCharts = false;
                Utilities.SetCursor(false);
            }))
            {
                //Add or remove report objects from the view
                if (e.NewItems != null && e.NewItems.Count > 0)
                {
                    // Each newly selected report object is paired with every selected profile; a
                    // chart is made only when the object accepts that profile's result node and
                    // plot parser, either of which may be null.
                    foreach (var newReportObject in e.NewItems.OfType<IAuxiliaryReportObject>())
                    {
                        //for each selected profile
                        foreach (var selectedProfile in SelectedProfiles)
                        {
                            var resultNode = GetResultNode(selectedProfile, newReportObject);
                            var plotStream = GetPlotStream(selectedProfile, newReportObject);
                            if (newReportObject.IsValidForProfile(selectedProfile, resultNode, plotStream))
                            {
                                var viewModel = AuxiliaryViewModelFactory.CreateInstance(unitServiceSettings, selectedProfile, resultNode, plotStream, DataSource, newReportObject);

                                MyCollection.Add(RegisterContent(viewModel));
                            }
                        }
                    }
                }

                //Update report objects on the view
                if (e.OldItems != null && e.OldItems.Count > 0)
                {
                    // Matching charts are gathered first and removed afterwards, since removing
                    // inside the Where query would change MyCollection while it is being
                    // enumerated.
                    List<AuxilaryViewModel> toKill = new List<AuxilaryViewModel>();

                    foreach (var removedReportObject in e.OldItems.OfType<IAuxiliaryReportObject>())
                    {
                        var auxilary = removedReportObject;
                        toKill.AddRange(MyCollection.Where(t => t.HasAuxilaryObject(auxilary)));
                    }

                    foreach (var toDisplay in toKill)
                    {
                        MyCollection.Remove(toDisplay);
                    }
                }

                // Counts changed, so the derived layout properties must be re-raised for the view.
                UpdateUI();
            }
        }

        /// <summary>
        /// Raises change notifications for the collection and every property computed from its
        /// count.
        /// </summary>
        private void UpdateUI()
        {
            OnPropertyChanged(() => this.MyCollection);
            OnPropertyChanged(() => NumColumns);
            OnPropertyChanged(() => NumRows);
            OnPropertyChanged(() => PresentationMode);
            OnPropertyChanged(() => this.MultiphaseBoosterReportViewModel);
            //this property is used for whether the "single result" message is displayed or not
            OnPropertyChanged(() => MultipleResults);
        }

        private bool isLoadingCharts = false;

        public bool IsLoadingCharts
        {
            get
            {
                return isLoadingCharts;
            }

            set
            {
                isLoadingCharts = value;
                OnPropertyChanged(() => IsLoadingCharts);
            }
        }

        /// <summary>
        /// Mirror of the report object handling, driven by profile selection: new profiles are
        /// paired with every selected report object, removed profiles drop all their charts.
        /// </summary>
        protected override void OnSelectedProfilesChanged(NotifyCollectionChangedEventArgs e)
        {
            IsLoadingCharts = true;
            OnSelectedProfilesChanging();

            if (IsSingleBranch() && !this._spotReportsPopulated)
            {
                // The callback records each spot report object, posts it to ReportObjects on the
                // dispatcher at idle priority, and marks spot reports as populated.
                PopulateSingleBranchSpotReport.AddSpotReportObjects(DataSource, profileCollection, MyReportObjects, branchSpotGfas, _spotReportsPopulated, reportObject =>
                {
                    MyReportObjects.Add(reportObject);
                    this.BeginInvoke(() => AddReportObject(reportObject), DispatcherPriority.ApplicationIdle);
                    _spotReportsPopulated = true;
                });
            }

            // The only action given to the token clears the loading flag that was set at the top
            // of this method.
            using (new DisposableToken(() =>
            {
                IsLoadingCharts = false;
            }))
            {
                //Add or remove report objects from the view
                if (e.NewItems != null && e.NewItems.Count > 0)
                {
                    foreach (var profile in e.NewItems.OfType<ResultProfile>())
                    {
                        foreach (var reportObject in SelectedReportObjects)
                        {
                            var resultNode = GetResultNode(profile, reportObject);
                            var plotstream = GetPlotStream(profile, reportObject);

                            if (reportObject.IsValidForProfile(profile, resultNode, plotstream))
                            {
                                // Blocks until the profile's data has loaded, so the chart view
                                // model is built from complete results.
                                profile.WaitUntilLoaded();

                                var viewModel = AuxiliaryViewModelFactory.CreateInstance(unitServiceSettings, 
                                                                                        profile, 
                                                                                        resultNode, 
                                                                                        plotstream, 
                                                                                        DataSource, 
                                                                                        reportObject);

                                MyCollection.Add(RegisterContent(viewModel));
                            }
                        }
                    }
                }

                //Update report objects on the view
                if (e.OldItems != null && e.OldItems.Count > 0)
                {
                    // As with report objects, charts are collected before removal; here each
                    // removed chart is also unregistered from content.
                    List<AuxilaryViewModel> toKill = new List<AuxilaryViewModel>();

                    foreach (var profile in e.OldItems.OfType<ResultProfile>())
                    {
                        var profilestuff = profile;
                        toKill.AddRange(MyCollection.Where(t => t.HasResultProfile(profilestuff)));
                    }

                    foreach (var toDisplay in toKill)
                    {
                        MyCollection.Remove(toDisplay);
                        UnregisterContent(toDisplay);
                    }
                }

                UpdateUI();
            }
        }

        /// <summary>
        /// Materialises the nodes once so the base class and the loop enumerate the same set, then
        /// processes only nodes not seen before.
        /// </summary>
        protected override void OnNodesUpdated(IEnumerable<ResultNode> nodes)
        {
            ResultNode[] matchingNodes = nodes as ResultNode[] ?? nodes.ToArray();
            base.OnNodesUpdated(matchingNodes);

            foreach (var resultNode in matchingNodes.Where(resultNode => !resultNodes.Contains(resultNode)))
            {
                resultNodes.Add(resultNode);
                ProcessNewResultNode(resultNode);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Uses the part of the profile key before the first ';', normalised, and matches it
        /// against each node's ProfileKey together with the report object's Key; for "A;B" only "A"
        /// is normalised and compared.
        /// </summary>
        private ResultNode GetResultNode(ResultProfile profile, IAuxiliaryReportObject resultObject)
        {
            var profileKeys = profile.Key.Split(';');
            string profileKey = ResultProfile.NormalizeProfileName(profileKeys[0]);
            return resultNodes.FirstOrDefault(x => x.ProfileKey.Equals(profileKey) && x.NodeKey.Equals(resultObject.Key));
        }

        /// <summary>
        /// Single entry point for new nodes, letting derived classes extend handling through
        /// AddAuxiliaryReportObject.
        /// </summary>
        protected void ProcessNewResultNode(ResultNode resultNode)
        {
            AddAuxiliaryReportObject(resultNode);
        }

        /// <summary>
        /// Implement in the derived class to specify what type of network the view model will display results for.
        /// </summary>
        /// <returns>true if the view model displays the results of a single sub-network, false if it displays the results of multiple subnetwork</returns>
        protected virtual bool IsSingleBranch()
        {
            return true;
        }

        /// <summary>
        /// Adds the report object to the report objects if it is not already present.
        /// </summary>
        /// <param name="auxilaryObject">The auxilary object.</param>
        protected void AddReportObject(IAuxiliaryReportObject auxilaryObject)
        {
            if (!ReportObjects.Contains(auxilaryObject))
            {
                ReportObjects.Add(auxilaryObject);
            }
        }

        /// <summary>
        /// Finds the cached plot parser for a profile and report object, or null when none matches.
        /// </summary>
        protected PlotParser GetPlotStream(ResultProfile profile, IAuxiliaryReportObject resultObject)
        {
            Model.StandardDomain.SpotReport spotReport = resultObject.Equipment as Model.StandardDomain.SpotReport;
            SpotReportObject specificIAoSpotReport = resultObject as SpotReportObject;
            // Single-branch spot reports cannot be matched by name, so parsers are first narrowed
            // to those whose key Id equals the profile Id, and the first non-null one the report
            // object accepts is returned.
            if (spotReport != null && specificIAoSpotReport != null && specificIAoSpotReport.IsSingleBranch)
            {
                // for single branch, the name of the profile does not match the name of the description,
                // e.g. Branch_2 == SpotReport_NPE_Gfa_Branch_1

                var fromProfile = plotParsers.Where(x => x.Key.Id == profile.Id);
                foreach (var entry in fromProfile.Where(k => k.Value != null))
                {
                    if (resultObject.IsValidForPlotFile(entry.Key, profile, IsSingleBranch()))
                    {
                        return entry.Value;
                    }
                }

                return null;
            }


            // When no key matches, FirstOrDefault yields a default pair whose Value is null, which
            // falls through to the failure message.
            PlotParser stream = plotParsers.FirstOrDefault(x => MatchesDescription(x.Key, profile, resultObject)).Value;
            if (stream != null)
            {
                return stream;
            }

            // An error is logged only when the report object supplies a non-empty message; null is
            // returned either way.
            string failureMessage = resultObject.GetPlotFileLoadFailureMessage(profile.Name);
            if(!string.IsNullOrEmpty(failureMessage))
            {
                ContextCoreLogger.Error(failureMessage, CoreResourceStrings.AuxilaryResults, LogCategories.None);
            }
            return null;
        }

        /// <summary>
        /// Default matching delegates to the report object; derived classes can override how a plot
        /// key is tied to a profile.
        /// </summary>
        protected virtual bool MatchesDescription(PlotParserKey description,
                                                ResultProfile profile,
                                                IAuxiliaryReportObject resultObject)
        {
            return resultObject.IsValidForPlotFile(description, profile, IsSingleBranch());
        }

        /// <summary>
        /// Resolves the node's equipment by the data source Id and node key; unresolved nodes and
        /// types without a handler are ignored.
        /// </summary>
        protected virtual void AddAuxiliaryReportObject(ResultNode resultNode)
        {
            Equipment equipment = FacadeAccessor.Resolve<Equipment>(new DurableId(DataSource.DataSource.Id, resultNode.NodeKey));

            if (equipment is null)
            {
                return;
            }

            //if we have a handler for the specific eq type, route the call to it
            if (_addEquipmentReportObjectMap.ContainsKey(equipment.GetType()))
            {
                _addEquipmentReportObjectMap[equipment.GetType()].Invoke(equipment, resultNode);
            }
        }

        /// <summary>
        /// Adds a booster report only when the model's booster type and the result's equipment type
        /// both say MultiphasePumpUp or MultiphaseBoosterUp; a mismatch on either side adds
        /// nothing.
        /// </summary>
        private void AddMultiPhaseBoosterReportObject(Equipment equipment, ResultNode resultNode)
        {
            MultiphaseBooster mpb = equipment as MultiphaseBooster;

            if(mpb is null || (mpb.BoosterType != BoosterType.MultiphasePumpUp && mpb.BoosterType != BoosterType.MultiphaseBoosterUp))
            {
                return;
            }

            //get the equipment type from the results
            EquipmentDataType equipmentDataType = (EquipmentDataType)resultNode.GetResultItemOrDefault<double>("BranchEquipmentTypes");
            if (equipmentDataType != EquipmentDataType.MultiphaseBoosterUp && equipmentDataType != EquipmentDataType.MultiphasePumpUp)
            {
                return;
            }

            // The duplicate check depends on how the report object defines equality, since a new
            // instance is built each time.
            var utility = new MultiphaseBoosterReportObject(mpb, resultNode.NodeKey);
            if (ReportObjects.Contains(utility))
            {
                return;
            }

            ReportObjects.Add(utility);
        }

        /// <summary>
        /// For single-speed ESP results in a data source that has an ESP, adds two pump curve
        /// reports, a performance curve and a variable speed curve, each skipped if an equal one is
        /// already present.
        /// </summary>
        private void AddEspReportObject(Equipment equipment, ResultNode resultNode)
        {
            if(!MapDisplayContext.HasEsp(this.DataSource))
            {
                return;
            }

            var esp = equipment as ESP;
            
            if( esp is null)
            {
                return;
            }

            //get the equipment type from the results
            EquipmentDataType equipmentDataType = (EquipmentDataType)resultNode.GetResultItemOrDefault<double>("BranchEquipmentTypes");
            if (equipmentDataType != EquipmentDataType.EspSingleSpeed)
            {
                return;
            }


            //add pump curve
            string reportName = $"{esp.Name} - Performance curve";
            PumpCurvesReportObject espReportObject = new PumpCurvesReportObject(esp, resultNode.NodeKey, reportName, PumpCurvesType.PumpCurve);
            if (!ReportObjects.Contains(espReportObject))
                ReportObjects.Add(espReportObject);

            //add per-element curve
            string reportName2 = $"{esp.Name} - Variable speed curve";
            espReportObject = new PumpCurvesReportObject(esp, resultNode.NodeKey, reportName2, PumpCurvesType.PerElementCurve);
            if (!ReportObjects.Contains(espReportObject))
                ReportObjects.Add(espReportObject);
        }

        /// <summary>
        /// Parses each added plot file and caches it under a key built from the file's metadata.
        /// </summary>
        private void ResultStream_PlotFilesAdded(object sender, FilesAddedEventArgs e)
        {
            foreach (var file in e.Files)
            {
                Stream stream = file.Data;

                PlotParser plotStream = new PlotParser();
                plotStream.Parse(stream);

                // Pipesim 9.0.2 does not have unique description lines for each sub network's results file anymore.
                // Extract plot key from description of result file instead.
                // Results alias is not considered here, because the result nodes are determined at a later point by looking for plot stream.
                int lastUnderscoreIdx = file.Description.LastIndexOf("_", StringComparison.CurrentCultureIgnoreCase);
                int id = -1;
                if (lastUnderscoreIdx > 0)
                {
                    string idStr = file.Description.Substring(lastUnderscoreIdx + 1);
                    if (!int.TryParse(idStr, out id))
                    {
                        id = -1;
                    }
                }

                PlotParserKey plotKey = new PlotParserKey { Description = file.Description, Name = file.Name, ResultType = file.ItemType, Id = id };

                plotParsers[plotKey] = plotStream;
            }
        }
        #endregion
    }
}
