/*
 * Progress event arguments for well calibration that also carry a test name and two flags. The
 * constructor is private, so instances come only from the two factory methods. The setters are
 * private, so values cannot change after the factory returns.
 */
using System;

using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration
{
   public class WellCalibrationOperationProgressEventArgs : OperationProgressEventArgs
   {
      private string _testName;
      private bool _testCaseFinished;
      private bool _isNormalizedRun;

      /// <summary>
      /// A plain progress event leaves TestName null and both flags false.
      /// </summary>
      public static WellCalibrationOperationProgressEventArgs NewProgressEvent(string operationId, int numIterations, TimeSpan executionTime, string message, TaskExecution resultsSoFar)
      {
         return new WellCalibrationOperationProgressEventArgs(operationId, numIterations, executionTime, message, resultsSoFar);
      }

      public static WellCalibrationOperationProgressEventArgs NewTestCaseFinishedEvent(string testNme, string operationId, int numIterations, TimeSpan executionTime, string message, TaskExecution resultsSoFar, bool isNormalizedRun)
      {
         // The object initializer can use the private setters because it runs inside this class.
         // TestCaseFinished is always true on this path.
         return new WellCalibrationOperationProgressEventArgs(operationId, numIterations, executionTime, message, resultsSoFar) { TestName = testNme, TestCaseFinished = true, IsNormalizedRun = isNormalizedRun };
      }

      private WellCalibrationOperationProgressEventArgs(string operationId, int numIterations, TimeSpan executionTime, string message, TaskExecution resultsSoFar)
         : base(operationId, numIterations, executionTime, message, resultsSoFar)
      {
      }

      public string TestName
      {
         get { return _testName; }
         private set { _testName = value; }
      }

      public bool TestCaseFinished
      {
         get { return _testCaseFinished; }
         private set { _testCaseFinished = value; }
      }

      public bool IsNormalizedRun
      {
         get { return _isNormalizedRun; }
         private set { _isNormalizedRun = value; }
      }

   }
}
