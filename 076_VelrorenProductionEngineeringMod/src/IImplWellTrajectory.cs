/*
 * Gathers the flag and enum settings that govern how a well trajectory is interpreted, each with a
 * declared default. It also exposes a read-only collection of trajectory measurements, which
 * callers fill through the collection itself.
 */
using System;
using System.Transactions;
using SimCore = Velroren.Production.Engineering.Model.StandardDomain;
using SimData = Velroren.Production.Engineering.Model.Infrastructure.Data;
using SimTC = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using SimHosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using SimBridge = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// This contract is not a named item, so equality is required only as IImplModelItem and
	/// IImplWellTrajectory.
	/// </summary>
	public interface IImplWellTrajectory : IImplModelItem, SimBridge::IDomainObjectImpl, SimData::INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplWellTrajectory>
	{
		[System.ComponentModel.DefaultValue(false)]
		bool CalculateUsingTangentialMethod
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(ReferenceDepthOption.OriginalRKB)]
		ReferenceDepthOption DeviationRelativeDepth
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool Is2D
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(DeviationSurveyType.VerticalDeviation)]
		DeviationSurveyType SurveyType
		{
			get;
			set;
		}

		/// <summary>
		/// The enum and the property share the name TrajectoryDependantParameter. The default MD is
		/// therefore written with its full namespace.
		/// </summary>
		[System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.TrajectoryDependantParameter.MD)]
		TrajectoryDependantParameter TrajectoryDependantParameter
		{
			get;
			set;
		}

		SimTC::IDomainObjectCollection<IImplTrajectoryMeasurement> Measurements
		{
			get;
		}
	}
}
