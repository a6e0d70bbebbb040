/*
 * Wraps file-system checks used to find, measure and remove model files and staging folders.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
	public class FileUtil : IFileUtil
	{
		public bool FileExists(string file) => File.Exists(file);

		public float GetFileSizeInMB(string file)
		{
			var length = new FileInfo(file).Length;
			// Bytes are divided by 1024 twice, so 3,145,728 bytes gives 3.0.
			return length/1024f/1024f;
		}

		public bool IsModelFile(string file)
		{
			file = file.ToLower();
			return file.EndsWith(FileTransferService.PipesimCaseExtension);
		}

		public string FindModelFile(string folder)
		{
			return FindModelFile(Directory.GetFiles(folder));
		}

		public string FindModelFile(IEnumerable<string> files)
		{
			// Returns the first model file in enumeration order, or null when none matches; a
			// folder is searched only at its top level.
			return files.FirstOrDefault(IsModelFile);
		}

		public void DeleteFile(string file) => File.Delete(file);
		public void DeleteFolder(string stagingFolder) => Directory.Delete(stagingFolder, true);
	}
}
