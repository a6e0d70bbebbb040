// Written for the build: the names that TrajectoryMeasurementSeabedImpl reads through its alias
// D = StandardDomain.Dictionary (the trajectory measurement's columns and its trajectory's), missing
// like the other per-file holders. Each holds its own name (the Seabed model's names are hidden). The
// class is not generic, so Dictionary<TKey, TValue> keeps its meaning.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal static class Dictionary
    {
        internal const string Azimuth = "Azimuth";
        internal const string Id = "Id";
        internal const string Inclination = "Inclination";
        internal const string MaxDogLegSeverity = "MaxDogLegSeverity";
        internal const string MeasuredDepth = "MeasuredDepth";
        internal const string ObjectStatus = "ObjectStatus";
        internal const string ObjectUID = "ObjectUID";
        internal const string ObjectUIDType = "ObjectUIDType";
        internal const string RootStorageModelType = "TrajectoryMeasurement";
        internal const string TrueVerticalDepth = "TrueVerticalDepth";
        internal const string VersionInfo = "VersionInfo";
        internal const string WellId = "WellId";
        internal const string WellTrajectoryId = "WellTrajectoryId";
        internal const string WellTrajectoryOD = "WellTrajectoryOD";
        internal const string WellboreURI = "WellboreURI";
        internal const string WorkflowMetaData = "WorkflowMetaData";

        internal static partial class WellTrajectory
        {
            internal const string EntityName = "WellTrajectory";
            internal const string Id = "Id";
            internal const string ObjectStatus = "ObjectStatus";
            internal const string TrajectoryMeasurements = "TrajectoryMeasurements";
            internal const string WellId = "WellId";
            internal const string WellboreURI = "WellboreURI";
        }
    }
}
