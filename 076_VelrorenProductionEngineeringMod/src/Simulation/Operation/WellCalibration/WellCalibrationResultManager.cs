/*
 * Gathers well calibration results for one task into per-test maps of scalar and profile results,
 * and raises events as test cases finish. If the task is still running and loading is not forced,
 * it subscribes to the operation's progress and finish events and fills the maps as each test case
 * completes. Otherwise it loads the stored result and listens to its stream for added cases,
 * filling the maps on the dispatcher. Both paths reread the whole result list from the result
 * service. Each case's average confidence is turned into a weight, and the weighted optimized
 * parameter values are written back into every weighted case.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
	/// <summary>
	/// Basic result manager
	/// </summary>
	public class WellCalibrationResultManager : IWellCalibrationResultManager, IWellCalibrationNormalizedResultsProvider, IDisposable
	{
		 /// <summary>
		 /// Resolved lazily through the ResultService property, so it is looked up only when
		 /// results are first reread.
		 /// </summary>
		 private IResultService _resultService;
		 /// <summary>
		 /// Latest snapshot taken by RefreshResults; it stays null until the first refresh.
		 /// </summary>
		 protected IEnumerable<Result> _results;

		 private readonly object _fileLock = new object();
		 /// <summary>
		 /// Keyed by test name; these keys are what TestNames returns. The first populated run
		 /// creates an entry and later normalized runs update it.
		 /// </summary>
		 protected readonly ConcurrentDictionary<string, WellCalibrationScalarResults> _testScalarResultsMap = new ConcurrentDictionary<string, WellCalibrationScalarResults>();
		 private readonly ConcurrentDictionary<string, WellCalibrationProfileResults> _testProfileResultsMap = new ConcurrentDictionary<string, WellCalibrationProfileResults>();
		 private readonly ISubscription _operationProgressSubscription;

		 private readonly ISubscription _operationFinishedSubscription;

		 /// <summary>
		 /// Average confidence per test, used as that test's error in the weighting.
		 /// </summary>
		 private readonly ConcurrentDictionary<string, double> _preNormalizedErrorMap = new ConcurrentDictionary<string, double>();
		 /// <summary>
		 /// Each test's share of the summed error. The shares of all tests add up to one.
		 /// </summary>
		 private readonly ConcurrentDictionary<string, double> _normalizedConfidenceFactorMap = new ConcurrentDictionary<string, double>();

		 #region Dispose

		 protected WellCalibrationResultStream _resultStreamDisposable;
		 protected readonly WellCalibrationResult _wellCalibrationResult;
		 /// <summary>
		 /// Set only on the loaded-results path. PopulateNewTestCaseResult raises RunFinished only
		 /// while this is true.
		 /// </summary>
		 private bool _processLoadedResults;

		 #endregion

		 private IResultService ResultService
		 {
			  get { return _resultService ?? (_resultService = ServiceDirectory.GetService<IResultService>()); }
		 }

		 #region Main class definition

		 public WellCalibrationResultManager(TaskExecution taskExecution) : this(taskExecution, false) { }

		 public WellCalibrationResultManager(TaskExecution taskExecution, bool forceLoadResults)
		 {
			  // With a null task the manager has no TaskExecution, no subscriptions and no stream.
			  if (taskExecution == null) return;

			  TaskExecution = taskExecution;
			  TaskExecution.Tag = this; // The result manager is appended as the tag of TaskExecution

			  // The running status is detected by comparing its string form.
			  bool isSimulationRunning = TaskExecution.Status == ResultStatus.statusRunning.ToString();
			  if (isSimulationRunning && forceLoadResults == false)
			  {
					IOperationService operationService = ServiceDirectory.GetService(typeof(WellCalibrationOperation), typeof(IOperationService)) as IOperationService;
					// The operation service keeps no past events to replay (the first form asked for
					// cached events): the subscriptions take the events from now on.
					_operationProgressSubscription = new OperationProgressSubscription(operationService, OnOperationProgress);
					_operationFinishedSubscription = new OperationFinishedSubscription(operationService, OnOperationFinished);
			  }
			  else
			  {
					// Results that are already stored, or whose loading is forced, are read from
					// the result object's stream instead of from live operation events.
					_processLoadedResults = true;
					_wellCalibrationResult = new WellCalibrationResult(taskExecution, ServiceDirectory.GetService<IResultService>(), ServiceDirectory.GetService<IOutputVariableCatalogService>(),
						 1);

					InitializeResultStream();
			  }
		 }

		 /// <summary>
		 /// The object returned by GetStream is disposed as soon as the handler is attached. The
		 /// stream itself stays in _resultStreamDisposable and is disposed in Dispose.
		 /// WellCalibrationResultManagerSync overrides this without the using block.
		 /// </summary>
		 protected virtual void InitializeResultStream()
		 {
			  using (_wellCalibrationResult.GetStream(out _resultStreamDisposable))
			  {
					_resultStreamDisposable.TestDataScalarItemsAdded += OnResultStreamTestCaseAdded;
			  }
		 }

		 protected void OnResultStreamTestCaseAdded(object sender, CasesAddedEventArgs e)
		 {
			  // A case's Tag serves as its test name.
			  List<string> newTestNames = e.Cases.Select(c => c.Tag).ToList();
			  // Except is lazy, so it is evaluated inside the dispatched callback against the
			  // map's keys at that moment. It also drops duplicate names.
			  var notProcessedCases = newTestNames.Except(_testScalarResultsMap.Keys);

			  var invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>();
			  // Without the invoke service, these cases are not processed.
			  if (invokeMethodService == null) return;

			  invokeMethodService.BeginInvoke(
					()=>
					{
						// Wait for completion of loading the results
						var timeout = DateTime.Now + TimeSpan.FromSeconds(5);
						// Waits at most five seconds for loading to finish, then carries on with
						// whatever has loaded.
						while (_wellCalibrationResult.IsLoading && DateTime.Now < timeout)
						{
							System.Threading.Thread.SpinWait(50);
						}
            
						// For each case, both profile runs are filled before the scalars. Only the
						// non-normalized scalar run is filled here.
						foreach (var caseName in notProcessedCases)
						{
							PopulateProfileResults(caseName, false);
							PopulateProfileResults(caseName, true);
							PopulateNewTestCaseResult(caseName, false);
						}
					},
	            	PipesimDispatcherPriority.Normal
            	);
		 }

		 private void OnOperationProgress(object sender, Engineering.Model.StandardDomain.OperationProgressEventArgs e)
		 {
			  // Events from other tasks are ignored.
			  if (TaskExecution != e.CumulativeResult) return;

			  // Only events that mark a finished test case fill results.
			  if (e is WellCalibrationOperationProgressEventArgs eProgress && eProgress.TestCaseFinished)
			  {
					IsRunning = true;

					PopulateProfileResults(eProgress.TestName, eProgress.IsNormalizedRun);
					PopulateNewTestCaseResult(eProgress.TestName, eProgress.IsNormalizedRun);
			  }
		 }
		 
		 private void OnOperationFinished(object sender, Engineering.Model.StandardDomain.OperationStatusEventArgs e)
		 {
			  // Only the finish of this manager's own task clears IsRunning and raises
			  // RunFinished.
			  if (TaskExecution != e.Status.Result) return;
			  IsRunning = false;
			  RunFinished?.Invoke(this, EventArgs.Empty);
		 }

		 protected void PopulateNewTestCaseResult(string testName, bool isNormalizedRun)
		 {
			  _testScalarResultsMap.TryGetValue(testName, out var existingCaseResult);
			  // A repeated non-normalized run for a known case is ignored. Normalized runs always
			  // go on to update the case.
			  if (existingCaseResult != null && isNormalizedRun == false) return;

			  RefreshResults();
			  // The first scalar of any result whose name ends in "edResults" carries the expected
			  // case count, which is checked at the end of this method.
			  var normalizedCaseNotification = _results.Where(r => r.Name.EndsWith("edResults")).SelectMany(r => r.ResultItems.OfType<ScalarDataItem>()).FirstOrDefault();
			  var scalarsResult = _results.Where(r => r.Description.EndsWith(testName))
					.SelectMany(r => r.ResultItems.OfType<ScalarDataItem>())
					.ToList();
			  // If no results match yet, nothing is stored and no event is raised.
			  if (scalarsResult.Any() == false) return;

			  if (existingCaseResult == null)
			  {
					// The first run found for a case stores all its scalars, whether or not it is
					// a normalized run.
					existingCaseResult = new WellCalibrationScalarResults(scalarsResult, testName);
					_testScalarResultsMap[testName] = existingCaseResult;
			  }
			  else
			  {
					var expectedTypes = new[]
					{
						 WellCalibrationResultConstants.Normalized, WellCalibrationResultConstants.NormalizedDiff
					};
					// Later runs contribute only Normalized and NormalizedDiff items to the
					// existing case.
					var results = scalarsResult.Where(s => expectedTypes.Contains(s.ItemType)).ToList();

					var scalarItemResults = results.Select(i => new WellCalibrationScalarItemResult(i));
					existingCaseResult.UpdateNormalizedValues(scalarItemResults);
			  }

			  // A NaN average leaves the weights unchanged.
			  double averageError = existingCaseResult.GetScalarValue("Average_Confidence");

			  if (DataHelper.IsNotNaN(averageError))
			  {
					_preNormalizedErrorMap[testName] = averageError;
					UpdateConfidenceFactors();
			  }

			  CaseFinished?.Invoke(this, new CaseFinishedEventArgs(testName, isNormalizedRun));

			  if (normalizedCaseNotification == null) return;

			  var normalizedCaseCount = normalizedCaseNotification.IntegerValue;
			  // For example, a count of 3 raises RunFinished once three cases are in the map, but
			  // only on the loaded-results path.
			  if (_testScalarResultsMap.Count == normalizedCaseCount && _processLoadedResults)
			  {
					RunFinished?.Invoke(this, EventArgs.Empty);
			  }
		 }

		 protected void PopulateProfileResults(string testName, bool isNormalizedRun)
		 {
			  _testProfileResultsMap.TryGetValue(testName, out var existingCaseResult);
			  // Uses the same guard as the scalar path: a known case is revisited only for
			  // normalized runs.
			  if (existingCaseResult != null && isNormalizedRun == false) return;

			  RefreshResults();

			  if (_results == null) return;

			  // Profile tables are matched by an exact comparison of the result's Comments with
			  // the test name.
			  var testResults = _results.Where(r => r.ResultType == ResultType.WELLCAL.ToString() && r.Comments.Equals(testName));
			  var profiledResults = testResults.SelectMany(r=>r.ResultItems.OfType<TabularDataItem>())
					.ToList();

			  if (profiledResults.Any() == false) return;

			  if (existingCaseResult == null)
					_testProfileResultsMap[testName] = new WellCalibrationProfileResults(profiledResults.Where(t=>t.Name.Equals(WellCalibrationResultConstants.NormalizedDiff) == false));
			  else
			  {
					var normalizedData = profiledResults.Where(t=>t.Name.Equals(WellCalibrationResultConstants.NormalizedDiff)).ToList();
					if (normalizedData.Any())
						 existingCaseResult.AddNormalizedRunItems(normalizedData);
			  }
		 }

		 protected void RefreshResults()
		 {
			  // The lock serializes the reads from the result service and the replacement of the
			  // shared snapshot.
			  lock (_fileLock)
			  {
					_results = ResultService.GetResults(TaskExecution);
			  }
		 }

		 #endregion

		 #region Implementation of IWellCalibrationResultManager

		 /// <summary>
		 /// Turns errors into weights, forms a weighted sum of each parameter's optimized value,
		 /// and writes the sums into every weighted case as Normalized items.
		 /// </summary>
		 private void UpdateConfidenceFactors()
		 {
			  var totalError = _preNormalizedErrorMap.Values.Sum();
			  // A total of zero would divide by zero, so the weights stay as they were.
			  if (DataHelper.AlmostEqual(totalError, 0)) return;

			  foreach (var testName in _preNormalizedErrorMap)
			  {
					// For example, errors 2 and 6 give a total of 8 and weights of 0.25 and 0.75.
					_normalizedConfidenceFactorMap[testName.Key] = testName.Value / totalError;
			  }

			  // The parameter list comes from the first converged test. ConvergedTestNames rereads
			  // the results to find it.
			  string sampleCaseName = ConvergedTestNames().FirstOrDefault();
			  if (sampleCaseName == null || _testScalarResultsMap.TryGetValue(sampleCaseName, out var sampleCaseResult) == false) return;

			  var parameterNames = sampleCaseResult.GetAvailableParameterKeys().ToList();
			  var confidenceItemKey = WellCalibrationResultConstants.Normalized;
			  var optimizedValues = new Dictionary<string, double>();
			  var keyMap = new Dictionary<string, string>();

			  foreach (var testNameAndNormalizedFactor in _normalizedConfidenceFactorMap)
			  {
					var currentTestResult = _testScalarResultsMap[testNameAndNormalizedFactor.Key];
					foreach (var parameter in parameterNames)
					{
						 if(optimizedValues.TryGetValue(parameter, out var currentValue) == false)
							 optimizedValues[parameter] = 0;

						 var confidenceResult = currentTestResult[parameter, WellCalibrationResultConstants.Optimized];

						 if (confidenceResult != null && DataHelper.IsNotNaN(confidenceResult.DoubleValue))
						 {
							  // For example, optimized values 10 and 20 with weights 0.25 and 0.75
							  // add up to 2.5 + 15 = 17.5.
							  optimizedValues[parameter] += confidenceResult.DoubleValue * testNameAndNormalizedFactor.Value;
							  // The dictionary key recorded is the one from the last case that
							  // contributed.
							  keyMap[parameter] = confidenceResult.DictionaryKey;
						 }
					}
			  }

			  var confidenceItems = new List<WellCalibrationScalarItemResult>();
			  // The outer loop repeats the same items for each weighted case, so the list holds
			  // each parameter once per case.
			  foreach (var existingConfidence in _normalizedConfidenceFactorMap)
			  {
					foreach (var parameter in parameterNames)
					{
						 string tag = WellCalibrationResultConstants.AutoSetSourceVariablesTag;
						 WellCalibrationScalarItemResult item = new WellCalibrationScalarItemResult(parameter, confidenceItemKey, tag, optimizedValues[parameter], keyMap[parameter]);
						 confidenceItems.Add(item);
					}
			  }
			  
			  foreach (var existingConfidence in _normalizedConfidenceFactorMap)
			  {
					// A weighted test with no scalar entry gets one built from the confidence
					// items.
					if (_testScalarResultsMap.TryGetValue(existingConfidence.Key, out var currentResult) == false)
					{
						 currentResult = new WellCalibrationScalarResults(confidenceItems, existingConfidence.Key);
						 _testScalarResultsMap.TryAdd(existingConfidence.Key, currentResult);
					}

					currentResult.UpdateNormalizedValues(confidenceItems);
			  }

			  NormalizedFactorUpdated?.Invoke(this, EventArgs.Empty);
		 }

		 public event EventHandler<CaseFinishedEventArgs> CaseFinished;

		 public event EventHandler<EventArgs> NormalizedFactorUpdated;

		 public event EventHandler<EventArgs> RunFinished;

		 public bool IsRunning { get; private set; }
		 public TaskExecution TaskExecution { get;  }

		 /// <summary>
		 /// Returns null for an unknown test name. The same holds for the other getters below.
		 /// </summary>
		 public virtual WellCalibrationScalarResults this[string testName] { 
			  get
			  {
					_testScalarResultsMap.TryGetValue(testName, out var result);
					return result;
			  }
		 }

		 public WellCalibrationProfileResults GetProfileResults(string testName)
		 {
			  _testProfileResultsMap.TryGetValue(testName, out var result);
			  return result;
		 }

		 public virtual WellCalibrationScalarResults GetNormalizedResults(string testName)
		 {
			  _testScalarResultsMap.TryGetValue(testName, out var result);
			  return result;
		 }

		 public bool HasNormalizedProfileResults(string testName)
		 {
			  var profileResults = GetProfileResults(testName);
			  return profileResults != null && profileResults.HasNormalizedResults;
		 }

		 public IEnumerable<string> UnConvergedTestNames()
		 {
			  RefreshResults();

			  // Each "Unconverged Cases" scalar names one test through its string value.
			  var unConvergedScalarNotification = _results.SelectMany(r => r.ResultItems.OfType<ScalarDataItem>()).Where(r => r.Name.Equals("Unconverged Cases")).ToList();

			  return unConvergedScalarNotification.Select(item => item.StringValue);
		 }

		 public IEnumerable<string> ConvergedTestNames()
		 {
			  var unConverged = UnConvergedTestNames();
			  // Every converged name is taken from the scalar map, so tests that have not been
			  // loaded are never listed.
			  return TestNames.Where(t => unConverged.Contains(t) == false);
		 }

		 public double GetNormalizedFactor(string testName)
		 {
			  _normalizedConfidenceFactorMap.TryGetValue(testName, out var value);
			  return value;
		 }

		 public IEnumerable<string> TestNames => _testScalarResultsMap.Keys;

		 public void BroadcastCurrentLoadedCases()
		 {
			  // Each loaded test raises two CaseFinished events, first for the non-normalized run
			  // and then for the normalized one.
			  lock (_testScalarResultsMap)
			  {
					foreach (var testName in _testScalarResultsMap.Keys)
					{
						 CaseFinished?.Invoke(this, new CaseFinishedEventArgs(testName, false));
						 CaseFinished?.Invoke(this, new CaseFinishedEventArgs(testName, true));
					}
			  }
		 }

		 public bool IsDisposed { get; private set; }

		 public void Dispose()
		 {
			  // Releases the subscriptions, the result and the stream. The result maps keep their
			  // contents.
			  _operationProgressSubscription?.Dispose();
			  _operationFinishedSubscription?.Dispose();
			  _wellCalibrationResult?.Dispose();
			  _resultStreamDisposable?.Dispose();

			  IsRunning = false;
			  IsDisposed = true;
		 }

		 #endregion
	}
}
