using System.Collections.Generic;
using System.IO.Packaging;

using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Manages result storage files per study. Several studies can share one storage location, so
	/// copy and cleanup take the full map of study ids to location names.
	/// </summary>
	public interface IResultStorageService
	{
		/// <summary>
		/// Copies the storage files from one storage location to another.
		/// </summary>
		/// <param name="updatedStorageLocationNames">
		/// A dictionary of updated storage location names.
		/// </param>
		/// <param name="resultFileFolder">
		/// The result file folder for the current study.
		/// </param>
		void CopyStorageFiles( IDictionary<DurableId, string> updatedStorageLocationNames, string resultFileFolder );

		/// <summary>
		/// Cleans up files that aren't used anymore in the current storage locations.
		/// </summary>
		/// <param name="updatedStorageLocationNames">
		/// A dictionary of updated storage location names.
		/// </param>
		/// <param name="resultFileFolder">
		/// The result file folder for the current study.
		/// </param>
		void CleanupStorageFiles(IDictionary<DurableId, string> updatedStorageLocationNames, string resultFileFolder );

		/// <summary>
		/// Copies files to the new storage locations if the model path changes.
		/// </summary>
		/// <param name="updatedStorageLocationNames">
		/// A dictionary of updated storage location names.
		/// </param>
		/// <param name="originalModelPath">
		/// The original model path.
		/// </param>
		/// <param name="resultFileFolder">
		/// The result file folder for the current study.
		/// </param>
		void CopyFilesIfModelPathChanged( IDictionary<DurableId, string> updatedStorageLocationNames, string originalModelPath, string resultFileFolder );

		/// <summary>
		/// Copies all changed files from archived study.
		/// </summary>
		/// <param name="updatedStorageLocationNames">
		/// The updated storage location names.
		/// </param>
		/// <param name="resultFileFolder">
		/// The result file folder for the current study.
		/// </param>
		void CopyChangedFiles( IDictionary<DurableId, string> updatedStorageLocationNames, string resultFileFolder );

		/// <summary>
		/// Gets the hash map of storage location for each study.  Storage locations can be shared by
		/// multiple studies when "blueprints" have been loaded several times creating a new study for
		/// each instance and all these new studies will share the result files from the blueprint study.
		/// 
		/// When the model path has/hasn't changed together with the tasks being
		/// (re)run we need to prepare for which study is using what result files as the blueprint instances
		/// might differ in model and the blueprint file depending on if they have and have not been run yet.
		/// </summary>
		/// <returns>
		/// A dictionary with the study id as the key and the name of the storage location as the value. If a
		/// copy of a blue print instances is made the new instance references shares the result files with the blue
		/// print instance. So for every study you can share one storage location with several studies.
		/// </returns>
		IDictionary<DurableId, string> GetStorageLocations();

		/// <summary>
		/// Looks for existing old style result storage hdf5 file with no catalog folder references,
		/// and reports to user if any of them found.
		/// </summary>
		void CheckForOldHdfResultFiles();

		/// <summary>
		/// Returns the storage location name for the study.
		/// </summary>
		string PrepareStorageLocation( DurableId studyDroid );
	}
}
