/*
 * Converts or tests every .pips model found in a folder or any of its subfolders, running one
 * SingleFileModelConverter per file. The file list is fixed in the constructor. In conversion
 * mode, the results go to a new sibling folder that mirrors each model's subfolder path. Test mode
 * writes nothing.
 */
using System;
using System.IO;
using System.Linq;

namespace Velroren.Production.Engineering.ModelConverter
{
	class FolderModelConverter : IFileConverter
	{
		private readonly string modelFolder;
		private readonly string[] modelFiles;

		public FolderModelConverter(string oldModelFolder)
		{
			modelFolder = oldModelFolder;

			DirectoryInfo di = new DirectoryInfo(modelFolder);
			var files = di.GetFiles("*.pips", SearchOption.AllDirectories);

			modelFiles = files.Select(x => x.FullName).ToArray();
		}

		public void Convert(bool testMode=false)
		{
			if(testMode)
			{
				foreach(var file in modelFiles)
				{
					var company = new SingleFileModelConverter(file, null);

					company.Convert(testMode);
				}

				return;
			}

			// The stamp is taken once, so all files from one run land in the same output folder;
			// e.g. C:\Models gives C:\Models.converted.<yyyyMMddHHmm>.
			string folderName = modelFolder + ".converted." + DateTime.Now.ToString("yyyyMMddHHmm");

			foreach (var file in modelFiles)
			{
				string oldPipsFile = file;

				string baseOldFolder = modelFolder.TrimEnd(Path.DirectorySeparatorChar);

				// E.g. C:\Models\A\b.pips against C:\Models\ gives A\b.pips, so the target becomes
				// <output folder>\A\b.pips.
				string childBasedOldFolder = GetRelativePath(oldPipsFile, baseOldFolder + Path.DirectorySeparatorChar);

				string newPipsFile = Path.Combine(folderName, childBasedOldFolder);
				newPipsFile = Path.ChangeExtension(newPipsFile, ".pips");

				SingleFileModelConverter converter = new SingleFileModelConverter(oldPipsFile, newPipsFile);
				converter.Convert(testMode);
			}
		}

		public bool HasFileToConverter
		{
			get
			{
				return modelFiles.Any();
			}
		}

		/// <summary>
		/// The folder argument must end in a separator: a URI base without a trailing slash treats
		/// its last segment as a file, and the relative path would then start with the folder's own
		/// name. Unescaping turns encoded characters such as %20 back into spaces.
		/// </summary>
		private static string GetRelativePath(string filePath, string folderPath)
		{
			Uri pathUri = new Uri(filePath);
			Uri folderUri = new Uri(folderPath);
			return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString()).Replace('/', Path.DirectorySeparatorChar);
		}
	}
}
