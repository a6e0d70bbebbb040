/*
 * Describes a study by its identity, name, description and audit fields, and the WorkspaceDataRoot
 * it sits in. It also holds a get-only collection of its task executions, and each
 * ITaskExecution.Study points back to it.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IStudy
	{
		string Description { get; set; }

		int Id { get; set; }

		DateTime InsertDate { get; set; }

		string InsertUser { get; set; }

		string Name { get; set; }

		IDomainObjectCollection<TaskExecution> TaskExecutions { get; }
		
		DateTime UpdateDate { get; set; }

		string UpdateUser { get; set; }

		WorkspaceDataRoot Workspace { get; set; }
	}
}
