using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
	/// <summary>
	/// since UI does not support the asynchronous call of fetching results from PW Backend (which may return empty results if time window is not long enough),
	/// a synchronous version of <see cref="WellCalibrationResultManager"/> is implemented, which forces the manager to wait for all results to fully loaded before return.
	/// </summary>
	[UsedByWebApi]
	public class WellCalibrationResultManagerSync : WellCalibrationResultManager
	{
		 private bool _resultsFullyLoaded;

		 #region Main class definition

		 public WellCalibrationResultManagerSync(TaskExecution taskExecution) : base(taskExecution, true) { }

		 protected override void InitializeResultStream()
		 {
			  _wellCalibrationResult.GetStream(out _resultStreamDisposable);
			  _resultStreamDisposable.TestDataScalarItemsAdded += OnResultStreamTestCaseAdded;
		 }

		 #endregion

		 #region Implementation of IWellCalibrationResultManager

		 public override WellCalibrationScalarResults this[string testName]
		 {
			  get
			  {
					if (_resultsFullyLoaded == false)
						 WaitForResultsToLoad();

					return base[testName];
			  }
		 }

		 public override WellCalibrationScalarResults GetNormalizedResults(string testName)
		 {
			  if (_resultsFullyLoaded == false)
					WaitForResultsToLoad();

			  return base.GetNormalizedResults(testName);
		 }

		 public void WaitForResultsToLoad()
		 {
			  if (_wellCalibrationResult == null) return;

			  _wellCalibrationResult.WaitForInitialization();
			  System.Threading.SpinWait.SpinUntil(() => _wellCalibrationResult.IsLoading == false, System.TimeSpan.FromSeconds(1));

			  // Populate in case events have not been sent through cache
			  RefreshResults();

			  if (_results != null)
			  {
					var results = _results.ToList();

					var methodResults = results.Where(r => r.ResultType == ResultType.METHODINFO.ToString()).ToList();
					var caseNames = methodResults.Where(r => !string.IsNullOrEmpty(r.Description))
								 .Where(r => !r.Description.EndsWith("edResults") )
								 .Select(r=>
								 {
									  var description = r.Description;
									  var index = description.LastIndexOf(';'); // Remove case description, just keep the ScenarioName
									  if (index < 0) return description;
									  return description.Substring(index+1);
								 })
								 .Distinct().ToList();

					foreach (var caseName in caseNames)
					{
						 PopulateProfileResults(caseName, false);
						 PopulateProfileResults(caseName, true);
						 PopulateNewTestCaseResult(caseName, false);
						 PopulateNewTestCaseResult(caseName, true);
					}
			  }
			  
			  BroadcastCurrentLoadedCases();
			  _resultsFullyLoaded = true;
		 }
		 #endregion
	}
}
