/*
 * Creates a staging folder, named by a new GUID so each call gets its own, under the project
 * folder of the registered directory service.
 */
using System;
using System.IO;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
	public class Staging : IStaging
    {
		public string CreateStagingFolder()
		{
			var directoryService = ServiceDirectory.GetService<IDirectoryService>();
			// When no directory service is registered, a default one is created and registered so
			// that later callers share it.
			if (directoryService == null)
			{
				directoryService = new DirectoryService();
				ServiceDirectory.AddService(typeof(IDirectoryService), directoryService);
			}

			var path = Path.Combine(directoryService.ProjectFolder, Guid.NewGuid().ToString());
			Directory.CreateDirectory(path);

			return path;
		}
	}
}
