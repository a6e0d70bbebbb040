/*
 * Picks the .pips converter for a path: a directory gets FolderModelConverter, and a file gets
 * SingleFileModelConverter writing beside the source, e.g. C:\M\x.pips to
 * C:\M\x.converted.<yyyyMMddHHmm>.pips. Null is returned only when Path.GetDirectoryName yields
 * null.
 */
using System;
using System.IO;

namespace Velroren.Production.Engineering.ModelConverter
{
	static class ModelConverterFactory
	{
		public static IFileConverter Create(string sourceFileOrFolder)
		{
			if (PathUtilities.IsDirectoryPath(sourceFileOrFolder))
			{
				return new FolderModelConverter(sourceFileOrFolder);
			}

			string folder = Path.GetDirectoryName(sourceFileOrFolder);
			if (folder != null)
			{
				string newPipsFile = Path.Combine(folder, Path.GetFileNameWithoutExtension(sourceFileOrFolder) + ".converted." + DateTime.Now.ToString("yyyyMMddHHmm") + ".pips");

				return new SingleFileModelConverter(sourceFileOrFolder, newPipsFile);
			}

			return null;
		}
	}
}
