/*
 * Describes an entity taking part in a task execution or result. It has a string EntityId and
 * EntityType, an integer Id, audit columns, links to a Result and a TaskExecution, and a get-only
 * data stream.
 */
using System;
using System.IO;
using SimData = Velroren.Production.Engineering.Model.Infrastructure.Data;
using SimHosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using SimBridge = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IInvolvedEntity
	{
		System.IO.Stream EntityData
		{
			get;
		}

		/// <summary>
		/// EntityId is a string while Id is an int. They are separate properties, so assigning one
		/// leaves the other as it was.
		/// </summary>
		string EntityId
		{
			get;
			set;
		}

		string EntityType
		{
			get;
			set;
		}

		int Id
		{
			get;
			set;
		}

		System.DateTime InsertDate
		{
			get;
			set;
		}

		string InsertUser
		{
			get;
			set;
		}

		Velroren.Production.Engineering.Model.StandardDomain.Result Result
		{
			get;
			set;
		}

		Velroren.Production.Engineering.Model.StandardDomain.TaskExecution TaskExecution
		{
			get;
			set;
		}

		System.DateTime UpdateDate
		{
			get;
			set;
		}

		string UpdateUser
		{
			get;
			set;
		}
	}
}
