/*
 * Settings for a single-phase flow correlation: a Correlation name and tuning factors for the AGA
 * drag factor, the C factor, Panhandle A and B, and Weymouth efficiencies. Every factor is a
 * double with no unit category and NaN as its declared default.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplSinglePhaseFlowCorrelation : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplSinglePhaseFlowCorrelation>
	{
		[DefaultValue(double.NaN)]
		double AGADragFactor
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double CFactor
		{
			get;
			set;
		}

		/// <summary>
		/// Free-text name, empty by default, rather than an enum value.
		/// </summary>
		[DefaultValue("")]
		string Correlation
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double PanHandleAEfficiency
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double PanHandleBEfficiency
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double WeymouthEfficiency
		{
			get;
			set;
		}
	}
}
