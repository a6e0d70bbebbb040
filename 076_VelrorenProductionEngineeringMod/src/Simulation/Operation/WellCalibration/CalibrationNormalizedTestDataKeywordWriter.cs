/*
 * Presents an existing calibration test as a normalized test, so it can go wherever an
 * ICalibrationTestDataKeywordWriter or IWellCalibrationTestData is expected. It keeps its own
 * date, comments, active and intake flags and owning operation. Parameter factors, test data
 * points, the result test name and every key lookup are forwarded to the wrapped test, so both
 * objects read the same data. IsNormalizedTest reports true for every instance.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    public partial class CalibrationNormalizedTestDataKeywordWriter :
      ICalibrationTestDataKeywordWriter,
      IWellCalibrationTestData
    {
        /// <summary>
        /// The wrapped test that all data access is forwarded to; it must be non-null, because
        /// every forwarding member dereferences it.
        /// </summary>
        private readonly ICalibrationTestDataKeywordWriter originalTest;
        private DateTime date;
        private string comments;
        private WellCalibrationOperation wellCalibrationOperation;
        public bool IsNormalizedTest => true;

        public bool IsIntake
        {
            get => this.isIntake;
            set => this.isIntake = value;
        }

        /// <summary>
        /// Both flags start as true, so a new normalized test counts as an active intake test until
        /// a caller changes them.
        /// </summary>
        private bool isIntake = true;
        private bool isActive = true;

        /// <summary>
        /// Only the operation and the wrapped test are set here; Date stays at the default DateTime
        /// and Comments at null until they are assigned.
        /// </summary>
        public CalibrationNormalizedTestDataKeywordWriter(
          WellCalibrationOperation operation,
          ICalibrationTestDataKeywordWriter originalTest)
        {
            this.originalTest = originalTest;
            this.WellCalibrationOperation = operation;
        }

        public DateTime Date
        {
            get => this.date;
            set => this.date = value;
        }

        public bool IsActive
        {
            get => this.isActive;
            set => this.isActive = value;
        }

        public string Comments
        {
            get => this.comments;
            set => this.comments = value;
        }

        /// <summary>
        /// This returns the wrapped test's own collection, so factors added or removed through
        /// either object show up in both.
        /// </summary>
        public IDomainObjectCollection<WellCalibrationParameterFactor> ParameterFactors => this.originalTest.ParameterFactors;

        public IDomainObjectCollection<WellCalibrationScalarItem> TestDataPoints => this.originalTest.TestDataPoints;

        public WellCalibrationOperation WellCalibrationOperation
        {
            get => this.wellCalibrationOperation;
            set => this.wellCalibrationOperation = value;
        }

        public string GetResultTestName() => this.originalTest.GetResultTestName();

        public WellCalibrationScalarItem GetCalibrationScalarItemFromPropertyKey(
          string propertyKey)
        {
            return this.originalTest.GetCalibrationScalarItemFromPropertyKey(propertyKey);
        }

        public WellCalibrationScalarItem GetCalibrationScalarItemFromPropertyKeyAndNamedItem(
          string propertyKey,
          NamedItem namedItem)
        {
            return this.originalTest.GetCalibrationScalarItemFromPropertyKeyAndNamedItem(propertyKey, namedItem);
        }

        public WellCalibrationParameterFactor GetCalibrationParameterFromKey(string parameterKey)
        {
            return this.originalTest.GetCalibrationParameterFromKey(parameterKey);
        }

        public WellCalibrationScalarItem GetCalibrationScalarItemFromKey(string parameterKey)
        {
            return this.originalTest.GetCalibrationScalarItemFromKey(parameterKey);
        }
    }
}
