/*
 * Describes one stored result of a task execution. It carries text metadata, start and end times,
 * insert and update stamps, a raw Stream of bulk data, and two child collections for involved
 * entities and result items. Unlike the model items in this namespace it derives directly from
 * IDomainObjectImpl rather than IImplModelItem. IImplResultStore deletes, reads and writes these
 * results per task execution.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplResult : IDomainObjectImpl, INuIdentifiable, IEquatable<IImplResult>
	{
		/// <summary>
		/// Get-only, so the bulk payload is read through the returned stream and never assigned
		/// through this property.
		/// </summary>
		Stream BulkData
		{
			get;
		}

		[DefaultValue("")]
		string Comments
		{
			get;
			set;
		}

		[DefaultValue("")]
		string ContentType
		{
			get;
			set;
		}

		[DefaultValue("")]
		string Description
		{
			get;
			set;
		}

		/// <summary>
		/// The default string parses to DateTime.MinValue. StartTime, InsertDate and UpdateDate use
		/// the same default.
		/// </summary>
		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		DateTime EndTime
		{
			get;
			set;
		}

		[DefaultValue(false)]
		bool HasSpotReport
		{
			get;
			set;
		}

		/// <summary>
		/// Being an int, it uses int.MinValue as its declared default, and the No_Unit tag marks it
		/// as a bare number.
		/// </summary>
		[UnitMeasurement("No_Unit")]
		[DefaultValue(int.MinValue)]
		int Id
		{
			get;
			set;
		}

		[UnitMeasurement("NA")]
		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		DateTime InsertDate
		{
			get;
			set;
		}

		[UnitMeasurement("NA")]
		[DefaultValue("")]
		string InsertUser
		{
			get;
			set;
		}

		IDomainObjectCollection<IImplInvolvedEntity> InvolvedEntities
		{
			get;
		}

		[DefaultValue("")]
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Get-only collection of the data items in this result, such as IImplScalarDataItem
		/// values.
		/// </summary>
		IDomainObjectCollection<IImplDataItem> ResultItems
		{
			get;
		}

		[DefaultValue("")]
		string ResultType
		{
			get;
			set;
		}

		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		DateTime StartTime
		{
			get;
			set;
		}

		IImplTaskExecution TaskExecution
		{
			get;
			set;
		}

		[UnitMeasurement("NA")]
		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		DateTime UpdateDate
		{
			get;
			set;
		}

		[UnitMeasurement("NA")]
		[DefaultValue("")]
		string UpdateUser
		{
			get;
			set;
		}
	}
}
