/*
 * Contract for the well calibration workflow on an operation. It covers reading test parameters
 * and test data, creating test data, publishing a calibration or resetting boundary conditions for
 * a named test, listing terminators, and reading calibration results. Each method returns a
 * fallible option and reports problems through the status object.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Controllers.Interfaces;
    using Metadata.Resources.WellCalibration;
    using Model.StandardDomain;

    public interface IWellCalibrationResponse
    {
        IFallibleOption<WellCalibrationParametersResource> GetTestParameters(WellCalibrationOperation operation, IDomainObjectMetadataProvider provider, IStatus status);

        IFallibleOption<IEnumerable<WellCalibrationTestDataWrapperResource>> GetTestData(WellCalibrationOperation operation, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status);

        IFallibleOption<WellCalibrationTestData> CreateTestData(WellCalibrationOperation operation, IStatus status);

        /// <summary>
        /// The test is chosen by name, and isNormalized is passed with it; the bool result is
        /// wrapped in the fallible option.
        /// </summary>
        IFallibleOption<bool> PublishCalibration(WellCalibrationOperation operation, string testName, bool isNormalized, IStatus status);

        /// <summary>
        /// Targets the named test, like PublishCalibration.
        /// </summary>
        IFallibleOption<bool> ResetBoundaryConditions(WellCalibrationOperation operation, string testName, IStatus status);

        IFallibleOption<IEnumerable<TerminatorInfo>> GetTerminators(WellCalibrationOperation operation, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IStatus status);

        /// <summary>
        /// The only member that also takes unit measurements.
        /// </summary>
        IFallibleOption<WellCalibrationResultsResource> GetCalibrationResults(WellCalibrationOperation operation, IUrlHelper urlHelper, IDomainObjectMetadataProvider provider, IUnitsMeasurements unitsMeasurements, IStatus status);
    }
}
