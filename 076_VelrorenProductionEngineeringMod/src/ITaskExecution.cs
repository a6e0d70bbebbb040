using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// The definition of a Study Task. This object represents an execution instance of a study. 
	/// </summary>
	public interface ITaskExecution
	{
		/// <summary>
		/// Free-text comments on this task execution.
		/// </summary>
		string Comments { get; set; }

		string ConfigurationReference { get; set; }

		string Description { get; set; }

		int Id { get; set; }

		/// <summary>
		/// Read-only stream of the input data for this execution.
		/// </summary>
		Stream InputData { get; }

		DateTime InsertDate { get; set; }

		/// <summary>
		/// The user who inserted this entity.
		/// </summary>
		string InsertUser { get; set; }

		/// <summary>
		/// The set of entities involved in the execution of this task.
		/// </summary>
		IDomainObjectCollection<InvolvedEntity> InvolvedEntities { get; }

		/// <summary>
		/// Marks an execution that is transient.
		/// </summary>
		bool IsTransient { get; set; }

		/// <summary>
		/// Results produced by this execution.
		/// </summary>
		IDomainObjectCollection<Result> Results { get; }

		/// <summary>
		/// Execution status as text.
		/// </summary>
		string Status { get; set; }

		/// <summary>
		/// Parent study that owns this execution.
		/// </summary>
		Study Study { get; set; }

		string TaskName { get; set; }

		string Type { get; set; }

		DateTime UpdateDate { get; set; }

		/// <summary>
		/// The user who last updated this entity.
		/// </summary>
		string UpdateUser { get; set; }
	}
}
