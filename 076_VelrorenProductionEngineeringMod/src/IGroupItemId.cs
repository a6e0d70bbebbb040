/*
 * Holds one string value belonging to a GroupEntity, with an id and audit fields.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGroupItemId
	{
		GroupEntity GroupEntity { get; set; }

		int Id { get; set; }

		DateTime InsertDate { get; set; }

		string InsertUser { get; set; }

		DateTime UpdateDate { get; set; }

		string UpdateUser { get; set; }

		string Value { get; set; }
	}
}
