/*
 * Describes a named catalog with insert and update audit fields, a default version, the last
 * version as a string, and a versions collection. That collection has no setter here.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGlobalCatalog
	{
		string CatalogType { get; set; }

		CatalogVersion DefaultVersion { get; set; }

		int Id { get; set; }

		DateTime InsertDate { get; set; }

		string InsertUser { get; set; }

		string LastVersion { get; set; }

		string Name { get; set; }

		DateTime UpdateDate { get; set; }

		string UpdateUser { get; set; }

		IDomainObjectCollection<CatalogVersion> Versions { get; }
	}
}
