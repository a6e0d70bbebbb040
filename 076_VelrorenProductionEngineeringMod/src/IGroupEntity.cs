/*
 * Describes a named group with a constraint type, a WellOptimizerOperation, audit fields, and a
 * collection of member item ids. The collection cannot be replaced through this interface.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGroupEntity
	{
		OptimizerConstraintTypes ConstraintType { get; set; }

		IDomainObjectCollection<GroupItemId> GroupItemIds { get; }

		int Id { get; set; }

		DateTime InsertDate { get; set; }

		string InsertUser { get; set; }

		string Name { get; set; }

		WellOptimizerOperation Operation { get; set; }

		DateTime UpdateDate { get; set; }

		string UpdateUser { get; set; }
	}
}
