/*
 * Gives typed access to one trajectory measurement of a well. Six getters each fetch one keyed
 * property from WebApiType on every call, and the constructor only forwards its arguments.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;
	using global::System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

	/// <summary>
	/// Public implementation of "TrajectoryMeasurement" type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiTrajectoryMeasurement : WebApiType, IWebApiTrajectoryMeasurement
	{
		public const string ClassName = "metadata#TrajectoryMeasurement_2017.1";

		public IWebApiProperty WellTrajectory
		{
			get { return GetProperty("WellTrajectory"); }
		}

		public IWebApiProperty Azimuth
		{
			get { return GetProperty("Azimuth"); }
		}

		public IWebApiProperty Inclination
		{
			get { return GetProperty("Inclination"); }
		}

		/// <summary>
		/// MeasuredDepth and TrueVerticalDepth are separate keys. Neither is computed here from the
		/// other or from Azimuth and Inclination.
		/// </summary>
		public IWebApiProperty MeasuredDepth
		{
			get { return GetProperty("MeasuredDepth"); }
		}

		public IWebApiProperty TrueVerticalDepth
		{
			get { return GetProperty("TrueVerticalDepth"); }
		}

		public IWebApiProperty MaxDogLegSeverity
		{
			get { return GetProperty("MaxDogLegSeverity"); }
		}

		/// <summary>
		/// Adds no state; WebApiType receives all five arguments unchanged.
		/// </summary>
		public WebApiTrajectoryMeasurement(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
