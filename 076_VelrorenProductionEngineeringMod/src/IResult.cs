/*
 * Describes one stored result: identity and audit fields, a StartTime-to-EndTime span, content
 * type, involved entities, data items, and a read-only bulk data stream.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IResult
	{
        System.IO.Stream BulkData { get; }
		
		string Comments { get; set;}

		string ContentType { get; set; }
		
		string Description { get; set;}

        System.DateTime EndTime { get; set; }
	
		/// <summary>
		/// Indicates whether this result has a spot report or not, lazy loaded on request.
		/// </summary>
		bool HasSpotReport { get; set; } 

		int Id { get; set;}
		
		System.DateTime InsertDate { get; set;}
		
		string InsertUser { get; set;}

		IDomainObjectCollection<InvolvedEntity> InvolvedEntities { get; }
	
		string Name { get; set;}

		IDomainObjectCollection<DataItem> ResultItems { get; }
		
		string ResultType { get; set;}
	
		System.DateTime StartTime { get; set; }

		/// <summary>
		/// Back-reference to the owning task execution; ITaskExecution exposes the matching Results
		/// collection from the other side.
		/// </summary>
		TaskExecution TaskExecution { get; set; }

		System.DateTime UpdateDate { get; set;}
		
		string UpdateUser { get; set;}
	}
}
