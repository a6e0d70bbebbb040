/*
 * Models a calibration run on one well branch: it keeps its own flow correlation copy, a lazily
 * built parameter provider, a set of dated test data records and a results provider fetched from
 * the simulation task. The expected order is AssignContext, which points Context, Producer and
 * BranchTerminator at a wellhead, followed by InitializeOnceContextIsSet, which copies the
 * wellhead's active correlation, builds the provider and makes sure at least one test record
 * exists. Branch-end logic picks either the terminator or a valid outlet equipment. All
 * keyword-writer overrides forward to a provider chosen per call from CurrentKeywordWriterTest, so
 * that property must be set before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class WellCalibrationOperation : SingleBranchOperation, IWellCalibrationOperation
    {

        /// <summary>
        /// Raised by Refresh only after the parameter provider has refreshed without throwing.
        /// </summary>
        public event EventHandler<EventArgs> OperationRefreshed;

        /// <summary>
        /// Built on demand by GetOrCreateWellCalibrationParameterProvider; setting it to null makes
        /// the next call build and refresh a new provider.
        /// </summary>
        public WellCalibrationParameterProvider WellCalibrationParameterProvider { get; set; }

        /// <summary>
        /// Read by _MakeKeywordProvider on every keyword-writer call; a null value makes those
        /// calls throw.
        /// </summary>
        public ICalibrationTestDataKeywordWriter CurrentKeywordWriterTest { get; set; }

        /// <summary>
        /// Used with the invariant culture, so the day, abbreviated month and two-digit year do not
        /// depend on the user's locale.
        /// </summary>
        public const string TestNameFormat = "ddMMMyy";

        /// <summary>
        /// Returns a new array on each access, so callers cannot change a shared list.
        /// </summary>
        public static IEnumerable<string> MeasuredTemperaturePropertyKeys =>
            new[]
            {
                StringGeneralProperties.BottomHoleTemp, 
                StringGeneralProperties.BottomTemperature,
                StringGeneralProperties.WhTemperature,
                StringGeneralProperties.SeparatorPressure
            };

        /// <summary>
        /// Caches the provider and fetches it again only when the cache is null or disposed. The
        /// value is the Tag of the simulation task's execution, so it is null when no such task
        /// exists or its Tag is another type; a null result is not cached, and the next read tries
        /// again.
        /// </summary>
        internal IWellCalibrationNormalizedResultsProvider ResultsProvider
        {
            get
            {
                if (_resultManager == null || _resultManager.IsDisposed)
                {
                    TaskExecution taskExec = TaskExecution.GetTaskExecutionFromOperation(this, TaskNameStrings.SimulationTask);
                    _resultManager = taskExec?.Tag as IWellCalibrationNormalizedResultsProvider;    
                }

                return _resultManager;
            }
        }

        /// <summary>
        /// Also written by SetResultsManager and cleared by ResetResultsManager.
        /// </summary>
        IWellCalibrationNormalizedResultsProvider _resultManager;

        public WellCalibrationKeyCounter CurrentOptKeyMap { get; set; }

        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // Only a fresh creation gets a new FlowCorrelation version, cloned from the model
            // default under a new GUID; a clone keeps the correlation it was copied with.
            if (isCreate && !isClone)
            {
                FlowCorrelation = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<FlowCorrelation>(WorkspaceDataRoot.Current.Model.DefaultFlowCorrelation, Guid.NewGuid().ToString());
            }

            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();

            // The handler is attached each time Initialize runs, and nothing in this class
            // detaches it.
            WellCalibrationParameterFactorAccessor.GetFacadeAccessor(host).Deleted += OnParameterFactorDeleted;
        }

        public override Equipment GetBranchEnd()
        {
            // An inactive terminator is cleared here as a side effect, so later reads of
            // BranchTerminator see null.
            if (this.BranchTerminator != null && this.BranchTerminator.IsGood && !this.BranchTerminator.IsActive)
            {
                this.BranchTerminator = null;
            }

            // With no usable terminator, the end falls back to the wellhead's valid outlet
            // equipment.
            if (this.BranchTerminator == null || !this.BranchTerminator.IsGood)
            {
                return this.GetValidOutletEquipment(this.WellHead);
            }

            // Uses the first network; the terminator is returned only if it is among the active
            // equipment between the wellhead and itself.
            var namedItems = Sensitivity.DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(Model.Networks.First(), this.WellHead, this.BranchTerminator);
            return namedItems.Contains(BranchTerminator) ? BranchTerminator : this.GetValidOutletEquipment(this.WellHead);
        }

        /// <summary>
        /// The WsoType returned by IsOutletEquipmentValid decides the case: Null gives the well
        /// itself, Ok gives its outlet equipment, and the two cases below search the network path.
        /// </summary>
        public override Equipment GetValidOutletEquipment(WellHead well)
        {
            var type = this.IsOutletEquipmentValid(well);

            switch (type)
            {
                case WsoType.Null:
                    return well;
                case WsoType.Inactive:
                    var nodes = well.Network.FindPathsConnectingNodes(well, well.WellOutletEquipment, true).OfType<Equipment>().ToList();
                    // Keeps the outlet equipment even though it is inactive, so its position can
                    // be found among the active nodes.
                    var wsoNodes = nodes.Where(i => i == well.WellOutletEquipment || i.IsActive).ToList();
                    var index = wsoNodes.IndexOf(well.WellOutletEquipment);
                    // An index of -1 (not on the path) or 0 (first node) leaves no neighbour to
                    // step to, so the well is returned.
                    if (index <= 0)
                    {
                        return well;
                    }

                    // Steps one active node past the inactive outlet, in flow direction. For the
                    // list [well, A, outlet, B] with the outlet at index 2, a producer returns A
                    // and an injector returns B. If the outlet were last, an injector would get
                    // the wellhead.
                    return this.WellHead.IsInjection ? ((index + 1 >= wsoNodes.Count) ? this.WellHead : wsoNodes[index + 1]) : wsoNodes[index - 1];

                case WsoType.OutsideBranch:
                    // Follows the paths from the well with no target and returns the last
                    // equipment reached, or the well when the path is empty.
                    IEnumerable<Equipment> nodesBetween = well.Network.FindPathsConnectingNodes(well, null, false).OfType<Equipment>();
                    return nodesBetween.Any() ? nodesBetween.Last() : well;
                case WsoType.Ok:
                    return well.WellOutletEquipment;
                default:
                    // Thrown only for a WsoType value not handled above.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void InitializeOnceContextIsSet()
        {
            // Each object is locked before it is written, and everything commits together. This
            // needs WellHead to be non-null, meaning Context must already be a wellhead.
            using (INuTransaction tran = NuDataManager.NewTransaction())
            {
                FlowCorrelation flowCorrelation = WellHead.ActiveCorrelation;
                tran.Lock(FlowCorrelation);
                FlowCorrelation.SwapAngle = flowCorrelation.SwapAngle;
                tran.Lock(FlowCorrelation.VerticalFlowCorrelation);
                FlowCorrelation.VerticalFlowCorrelation.Correlation = flowCorrelation.VerticalFlowCorrelation.Correlation;
                FlowCorrelation.VerticalFlowCorrelation.CorrelationSource = flowCorrelation.VerticalFlowCorrelation.CorrelationSource;
                tran.Lock(FlowCorrelation.HorizontalFlowCorrelation);
                FlowCorrelation.HorizontalFlowCorrelation.Correlation = flowCorrelation.HorizontalFlowCorrelation.Correlation;
                FlowCorrelation.HorizontalFlowCorrelation.CorrelationSource = flowCorrelation.HorizontalFlowCorrelation.CorrelationSource;
                tran.Commit();
            }
            
            // Creates and refreshes the provider before test data is made, because CreateTestData
            // lists its parameters.
            WellCalibrationParameterProvider = GetOrCreateWellCalibrationParameterProvider();
            
            //Check if there are any existing test data.
            if (TestData.Any())
            {
                // Existing records are kept as they are; a new record is added only when there are
                // none.
                return;
            }
            //If not, initialize one test result.
            CreateTestData();
        }

        /// <summary>
        /// Only the first branch found is used. The first list is filtered to wellheads and
        /// flowlines and reversed for injectors; the second keeps all nodes in path order. With no
        /// branch, both lists hold just the wellhead.
        /// </summary>
        public (List<NamedItem>, List<NamedItem>) GetSupportedBranchEquipments()
        {
            List<Branch> branches = this.Model.DefaultNetwork.FindAllPathsConnectingNodes(this.WellHead, this.BranchTerminator).ToList();
            if (!branches.Any())
            {
                return (new List<NamedItem> {this.WellHead}, new List<NamedItem> {this.WellHead});
            }

            List<NamedItem> branchEquipments = branches[0].Nodes.OfType<NamedItem>().ToList();
            List<NamedItem> equipments = branchEquipments.ToList();
            if (this.WellHead.IsInjection)
            {
                equipments.Reverse();
            }
            RemoveUnsupportedType(equipments);

            return (equipments, branchEquipments);
        }

        /// <summary>
        /// Modifies the given collection, removing elements of unsupported types.
        /// </summary>
        /// <param name="items">The collection to modify.</param>
        private static void RemoveUnsupportedType(List<NamedItem> items)
        {
            // The check uses exact runtime types, so subclasses of WellHead or Flowline are
            // removed as well.
            Type[] acceptableTypes = { typeof(WellHead), typeof(Flowline) };
            // Matches are collected into a separate list first, so the loop never changes the list
            // it is enumerating.
            List<NamedItem> unsupportedTypes = items.Where(e => !acceptableTypes.Contains(e.GetType())).ToList();
            foreach (NamedItem namedItem in unsupportedTypes)
            {
                items.Remove(namedItem);
            }
        }

        public IEnumerable<NamedItem> GetWellsAndFlowLinesTilBranchTerminator()
        {
            // Unlike GetSupportedBranchEquipments, the path is never reversed for injectors.
            List<NamedItem> list = this.Model.DefaultNetwork.FindPathsConnectingNodes(this.WellHead, BranchTerminator, false).ToList();
            RemoveUnsupportedType(list);
            return list;
        }

        public void Refresh()
        {
            try
            {
                // A provider built here is refreshed once on creation and again on the next line.
                WellCalibrationParameterProvider = GetOrCreateWellCalibrationParameterProvider();
                WellCalibrationParameterProvider.RefreshParameters();
                OperationRefreshed?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Rethrows after logging, so OperationRefreshed is not raised when the refresh
                // fails.
                throw;
            }
        }

        public void ResetResultsManager()
        {
            _resultManager = null;
        }

        [UsedByWebApi]
        public void SetResultsManager(IWellCalibrationNormalizedResultsProvider resultsManager)
        {
            _resultManager = resultsManager;
        }

        /// <summary>
        /// Newest first, and a new list is built on each access.
        /// </summary>
        public IReadOnlyList<WellCalibrationTestData> SortedTestData => TestData.OrderByDescending(t => t.Date).ToList();

        public Dictionary<WellCalibrationTestData, string> GenerateUniqueNames()
        {
            var names = new Dictionary<WellCalibrationTestData, string>();
            // Maps each calendar day (time ignored) that has more than one test to a counter
            // starting at 0; days with one test stay out of the map.
            var dateToNumberMap = SortedTestData.Select(x => x.Date)
                .GroupBy(d => d.Date)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToDictionary(g => g, g => 0);
            // Goes through the tests newest first, so with two tests on one day the later one is
            // named "name(1)" and the earlier "name(2)", while a test alone on its day keeps the
            // plain name.
            foreach (var test in SortedTestData)
            {
                var test_date = test.Date.Date;
                var name = test_date.ToString(TestNameFormat, CultureInfo.InvariantCulture);
                names[test] = (name != null) ? name : "";
                if (dateToNumberMap.ContainsKey(test_date))
                {
                    dateToNumberMap[test_date] += 1;
                    names[test] = $"{name}({dateToNumberMap[test_date]})";
                }
            }
            return names;
        }

        /// <summary>
        /// Sole place the provider is built; each parameter query below goes through it, so no
        /// query runs against a missing provider.
        /// </summary>
        private WellCalibrationParameterProvider GetOrCreateWellCalibrationParameterProvider()
        {
            if (WellCalibrationParameterProvider == null)
            {
                WellCalibrationParameterProvider = new WellCalibrationParameterProvider(this);
                WellCalibrationParameterProvider.RefreshParameters(); 
            }

            return WellCalibrationParameterProvider;
        }

        /// <summary>
        /// False right after AssignContext, which sets the terminator to the wellhead itself.
        /// </summary>
        public bool IsBranchStartOrEndDifferentFromWellHead => BranchTerminator != null && !(BranchTerminator is WellHead);

        public Choke ClosestChokeToWellHead()
        {
            // Returns the first choke in active branch order on the first network, or null if
            // there is none.
            var namedItems = Sensitivity.DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(Model.Networks.First(), this.WellHead, BranchTerminator);
            return namedItems.OfType<Choke>().FirstOrDefault();
        }

        /// <summary>
        /// This and the lookups below forward to the provider, which is built on first use.
        /// </summary>
        public IEnumerable<WellCalibrationParameterProperty> AllTestParameters()
        {
            return GetOrCreateWellCalibrationParameterProvider().AllTestParameters();
        }

        public IEnumerable<WellCalibrationParameterProperty> ApplicableTestParameters()
        {
            return GetOrCreateWellCalibrationParameterProvider().ApplicableTestParameters();
        }
        public WellCalibrationParameterProperty GetTestParameterProperty(WellCalibrationScalarItem scalarItem)
        {
            return GetOrCreateWellCalibrationParameterProvider().GetTestParameterPropertyFromKey(scalarItem.ParameterKey);
        }

        public ValidationRule GetValidationRuleForTestParameter(WellCalibrationScalarItem scalarItem)
        {
            return GetOrCreateWellCalibrationParameterProvider().GetTestParameterValidationRule(scalarItem);
        }

        public IEnumerable<WellCalibrationParameterProperty> AllCalibrationParameters()
        {
            return GetOrCreateWellCalibrationParameterProvider().AllCalibrationParameters();
        }

        public IEnumerable<WellCalibrationParameterProperty> ApplicableCalibrationParameters()
        {
            return GetOrCreateWellCalibrationParameterProvider().ApplicableCalibrationParameters();
        }

        public WellCalibrationParameterProperty GetCalibrationParameterProperty(WellCalibrationParameterFactor parameterFactor)
        {
            return GetOrCreateWellCalibrationParameterProvider().GetCalibrationParameterPropertyFromKey(parameterFactor.ParameterKey);
        }

        public ValidationRule GetValidationRuleForCalibrationParameter(WellCalibrationParameterFactor parameterFactor)
        {
            return GetOrCreateWellCalibrationParameterProvider().GetCalibrationParameterValidationRule(parameterFactor);
        }

        public WellCalibrationParameter GetWellCalibrationParameter(WellCalibrationParameterFactor parameterFactor)
        {
            return GetOrCreateWellCalibrationParameterProvider().GetCalibrationParameterFromKey(parameterFactor.ParameterKey);
        }

        public WellCalibrationParameter CreateCalibrationParameter(string parameterKey)
        {
            WellCalibrationParameter result;
            using (INuTransaction tran = NuDataManager.NewTransaction())
            {
                // Created in this operation's data source and linked back to it inside one
                // transaction, so a failure before Commit leaves no half-set parameter.
                result = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<WellCalibrationParameter>(DataSource);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(result);
                tran.Lock(result);
                result.ParameterKey = parameterKey;

                // Only keys in the default set below start with Calibrate true; any other key
                // starts false.
                result.Calibrate = _enabledByDefaultCalibrationParameters.Contains(parameterKey);
                result.WellCalibrationOperation = this;
                tran.Commit();
            }

            return result;
        }

        /// <summary>
        /// Parameter keys whose calibration is switched on when CreateCalibrationParameter creates
        /// them.
        /// </summary>
        private readonly IEnumerable<string> _enabledByDefaultCalibrationParameters = new List<string> { StringGeneralProperties.SeparatorPressure, StringGeneralProperties.TopNodeTemperature, StringGeneralProperties.InflowPi, StringGeneralProperties.VerticalLiftPi };

        public bool FluidTypeIsOil => this.FluidType == CalibrationFluidType.Oil;

        public bool AssignContext(WellHead wellHead)
        {
            // An invalid wellhead is rejected before any state changes.
            if (!IsValidContextForBranchOperations(wellHead)) return false;

            using (INuTransaction tran = NuDataManager.NewTransaction())
            {
                tran.Lock(this);
                // Context, Producer and BranchTerminator all point at the same wellhead, which
                // gives a branch of one node until the terminator is changed.
                Context = wellHead;
                Producer = wellHead;
                BranchTerminator = wellHead;
                tran.Commit();
            }
            // Called after the commit; it opens its own transaction and relies on Context being a
            // wellhead.
            InitializeOnceContextIsSet();
            return true;
        }

        /// <summary>
        /// Null whenever Context is not a wellhead.
        /// </summary>
        public WellHead WellHead => Context as WellHead;

        public WellCalibrationTestData CreateTestData()
        {
            using (INuTransaction nuTran = NuDataManager.NewTransaction())
            {
                WellCalibrationTestData testData = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<WellCalibrationTestData>(DataSource);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(testData);
                nuTran.Lock(testData);
                testData.WellCalibrationOperation = this;
                // Stamped with the local current time; GenerateUniqueNames later names the record
                // from its date part.
                testData.Date = DateTime.Now;
                testData.IsActive = true;
                // Uses every test and calibration parameter, not only the applicable ones, so each
                // key gets an item whatever the current settings.
                foreach (var wellCalibrationParameterProperty in AllTestParameters())
                {
                    testData.CreateNewScalarItem(wellCalibrationParameterProperty.ParameterKey);
                }
                foreach (var wellCalibrationParameterProperty in AllCalibrationParameters())
                {
                    testData.CreateNewParameterFactor(wellCalibrationParameterProperty.ParameterKey);
                }
                nuTran.Commit();
                // Returning inside the using block still runs Commit first, and the transaction is
                // disposed on exit.
                return testData;
            }
        }

        internal override string GetValidationPath()
        {
            // A blank name falls back to the generic validation label.
            if (!String.IsNullOrWhiteSpace(this.Name))
            {
                return this.Name;
            }
            return CoreResourceStrings.Validation_DataMatchingOperation;
        }

        public override void ModifyFlowLineNodesForTemperatureAndPressure(Flowline flowLine, List<string> nodes)
        {
            // Acts only when the branch ends at this flowline and that end is not a wellhead.
            if (!IsBranchStartOrEndDifferentFromWellHead || !flowLine.Equals(BranchTerminator)) return;
            // The text is added to the first node for injectors and to the last node for
            // producers.
            var index = (this.WellHead.IsInjection) ? 0 : nodes.Count - 1;
            var nodeText = GetNodePressureAndTemperatureForKeywordWriter(this.WellHead.WellheadDepth, true);
            // Empty node text leaves the list unchanged.
            if (string.IsNullOrEmpty(nodeText)) return;
            nodes[index] = nodes[index] + SimulationStringResource.TwoSpace + nodeText;
        }

        private WellCalibrationKeywordProvider _MakeKeywordProvider()
        {
            // A new provider is built on every call, chosen by whether the current test is
            // normalized.
            if (!CurrentKeywordWriterTest.IsNormalizedTest) return new WellCalibrationKeywordProvider(this);
            return new WellCalibrationNormalizedKeywordProvider(this);
        }

        /// <summary>
        /// Each keyword-writer override below forwards to a provider built for that one call, so it
        /// uses whatever CurrentKeywordWriterTest holds at that moment.
        /// </summary>
        public override IEnumerable<double> GetExtraNodeDepthsForKeywordWriter()
        {
            return _MakeKeywordProvider().GetExtraNodeDepthsForKeywordWriter();
        }

        public override string GetNodePressureAndTemperatureForKeywordWriter(double md, bool isInletOutletEquipment)
        {
            return _MakeKeywordProvider().GetNodePressureAndTemperatureForKeywordWriter(md, isInletOutletEquipment);
        }

        public override string InletLine(NamedItem deepestCompletion)
        {
            return _MakeKeywordProvider().InletLine(deepestCompletion);
        }

        public override string GetPwStaticLine(NamedItem completion)
        {
            return _MakeKeywordProvider().GetPwStaticLine(completion);
        }

        public override string GetTemperatureLine(NamedItem completion)
        {
            return _MakeKeywordProvider().GetTemperatureLine(completion);
        }

        public override string GetCompletionModelKeywordText(NamedItem completion, string subCode)
        {
            return _MakeKeywordProvider().GetCompletionModelKeywordText(completion, subCode);
        }

        public override string GetEspKeywordText(IImplESPDescription espDescription, string subCode)
        {
            return _MakeKeywordProvider().GetEspKeywordText(espDescription, subCode);
        }

        public override string GetPcpKeywordText(PCP pcp, string subCode)
        {
            return _MakeKeywordProvider().GetPcpKeywordText(pcp, subCode);
        }

        public override string GetGLPortKeywordText(GasLiftInjection gasLiftInjection, string subCode)
        {
            return _MakeKeywordProvider().GetGLPortKeywordText(gasLiftInjection, subCode);
        }

        public override string GetKeywordText(NamedItem namedItem, string subCode)
        {
            return _MakeKeywordProvider().GetKeywordText(namedItem, subCode);
        }

        public override string GetGLInjectionValveSystemKeywordText(WellHead well, string subCode)
        {
            return _MakeKeywordProvider().GetGLInjectionValveSystemKeywordText(well, subCode);
        }

        public override string GetFluidOverrideLine(IFluidSource fluidSource)
        {
            return _MakeKeywordProvider().GetFluidOverrideLine(fluidSource);
        }

        private void OnParameterFactorDeleted(object sender, DomainObjectEventGroup e)
        {
            // Objects in the event group that are not parameter factors are skipped; each factor's
            // OnDeleted is called.
            foreach (DomainObjectEventArgs eventArgs in e.OfType<DomainObjectEventArgs>())
            {
                WellCalibrationParameterFactor wellCalibrationParameterFactor = eventArgs.AffectedObject as WellCalibrationParameterFactor;
                wellCalibrationParameterFactor?.OnDeleted();
            }
        }
    }
}
