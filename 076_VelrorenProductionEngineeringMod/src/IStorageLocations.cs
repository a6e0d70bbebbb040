using System.Collections.Generic;
using System.IO.Packaging;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IStorageLocations
	{
		/// <summary>
		/// Mapping of study ids (as keys) and names of the storage locations (as values).
		/// </summary>
		Dictionary<DurableId, string> StorageLocationNameMap { get; }

		/// <summary>
		/// Mapping of study ids (as keys) and names of the loaded storage files (as values).
		/// </summary>
		Dictionary<DurableId, string> StorageLocationFileMap { get; }

		/// <summary>
		/// The internal package for the archive files.
		/// </summary>
		Package ArchivePackage { get; }

		/// <summary>
		/// Copies a package part to a temporary file and returns the path.
		/// </summary>
		/// <param name="package"></param>
		/// <param name="partUri"></param>
		/// <returns></returns>
		string CopyPartToFile( Package package, System.Uri partUri );
	}
}
