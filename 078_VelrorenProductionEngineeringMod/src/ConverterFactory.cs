/*
 * Picks the .sdf converter for a path: a directory gets SdfFolderConverter, which searches it
 * recursively, and anything else gets SdfFileConverter.
 */
namespace Velroren.Production.Engineering.ModelConverter
{
	static class ConverterFactory
	{
		public static IFileConverter Create(string sourceFileOrFolder)
		{
			if (PathUtilities.IsDirectoryPath(sourceFileOrFolder))
			{
				return new SdfFolderConverter(sourceFileOrFolder);
			}
			// Single SDF file conversion
			return new SdfFileConverter(sourceFileOrFolder);
		}
	}
}
