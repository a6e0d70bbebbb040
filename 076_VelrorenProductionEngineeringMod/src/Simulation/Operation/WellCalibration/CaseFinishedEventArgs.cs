using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    /// <summary>
    /// Holds information of a calibration test for the OnCaseFinished event
    /// </summary>
    public class CaseFinishedEventArgs : EventArgs
    {
        private readonly string testName;
        private bool isNormalizedRun;

        public CaseFinishedEventArgs(string testName, bool isNormalizedRun)
        {
            this.testName = testName;
            this.IsNormalizedRun = isNormalizedRun;
        }

        /// <summary>
        /// The name of the test
        /// </summary>
        public string TestName => this.testName;

        /// <summary>
        /// If the test is normalized
        /// </summary>
        public bool IsNormalizedRun
        {
            get => this.isNormalizedRun;
            set => this.isNormalizedRun = value;
        }
    }
}
