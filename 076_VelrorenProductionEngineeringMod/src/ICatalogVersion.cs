/*
 * Declares one version of a GlobalCatalog entry: VersionNumber, comments, Id and insert and update
 * audit fields, with stored content exposed as a read-only BlobData stream.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICatalogVersion
    {
        Stream BlobData { get; }
        GlobalCatalog CatalogEntry { get; set; }
        string Comments { get; set; }
        int Id { get; set; }
        DateTime InsertDate { get; set; }
        string InsertUser { get; set; }
        DateTime UpdateDate { get; set; }
        string UpdateUser { get; set; }
        int VersionNumber { get; set; }
    }
}
