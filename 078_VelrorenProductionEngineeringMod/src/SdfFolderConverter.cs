/*
 * Converts every .sdf file under a folder and its subfolders into a .sqlite copy beside it,
 * continues past individual failures, and prints a summary at the end. The file list is fixed in
 * the constructor, while the existence of each .sqlite is checked just before that file is
 * handled. One DatabaseConverter instance is reused for all files. Test mode has no effect here.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.DatabaseManager;
using System;
using System.IO;
using System.Linq;

namespace Velroren.Production.Engineering.ModelConverter
{
	class SdfFolderConverter : IFileConverter
	{
		private readonly string rootFolder;
		private readonly string[] sdfFiles;

		public SdfFolderConverter(string rootFolder)
		{
			this.rootFolder = rootFolder;

			// The search covers all subfolders, and each returned path is built from rootFolder,
			// which Program has already made absolute.
			sdfFiles = Directory.GetFiles(rootFolder, "*.sdf", SearchOption.AllDirectories);
		}

		public bool HasFileToConverter
		{
			get
			{
				// Only .sdf files are counted, so a folder whose .sdf files all have .sqlite
				// copies still reports work, and every file is then skipped.
				return sdfFiles.Any();
			}
		}

		public void Convert(bool testMode = false)
		{
			DatabaseConverter converter = new DatabaseConverter(null);

			int totalFiles = sdfFiles.Length;
			int convertedCount = 0;
			int skippedCount = 0;
			int failedCount = 0;

			var skippedFiles = new System.Collections.Generic.List<string>();
			var failedFiles = new System.Collections.Generic.List<string>();

			Console.WriteLine($"Found {totalFiles} .sdf files in {rootFolder}");
			Console.WriteLine(new string('-', 80));

			// Each handled file adds to exactly one count. For example, 5 files with 1 existing
			// .sqlite and 1 false result give a summary of 5 found, 3 converted, 1 skipped and 1
			// failed.
			foreach (var sdfFile in sdfFiles)
			{
				var sqliteFile = Path.ChangeExtension(sdfFile, ".sqlite");

				if (File.Exists(sqliteFile))
				{
					Console.WriteLine($"WARNING: .sqlite already exists, skipping: {sqliteFile}");
					// Skipped entries record the .sqlite path, while failed entries record the
					// .sdf path, and these are the paths the two lists at the end print.
					skippedFiles.Add(sqliteFile);
					skippedCount++;
					continue;
				}

				try
				{
					Console.WriteLine($"Converting: {sdfFile}");

					// Copy .sdf to .sqlite
					File.Copy(sdfFile, sqliteFile);

					// Convert the database in-place
					bool success = converter.ConvertToSqLite(sqliteFile, "");
					
					if (success)
					{
						Console.WriteLine($"  SUCCESS: {sqliteFile}");
						convertedCount++;
					}
					else
					{
						Console.WriteLine($"  FAILED: Conversion returned false for {sqliteFile}");
						DeletePartialFile(sqliteFile);
						failedFiles.Add(sdfFile);
						failedCount++;
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine($"  FAILED: {sdfFile} - {ex.Message}");
					// Cleanup follows both a false result and an exception, so a half-converted
					// .sqlite does not make the skip check treat the file as done on the next run.
					DeletePartialFile(sqliteFile);
					failedFiles.Add(sdfFile);
					failedCount++;
				}
			}

			Console.WriteLine(new string('-', 80));
			Console.WriteLine("CONVERSION SUMMARY");
			Console.WriteLine(new string('-', 80));
			Console.WriteLine($"Total .sdf files found: {totalFiles}");
			Console.WriteLine($"Successfully converted: {convertedCount}");
			Console.WriteLine($"Skipped (existing .sqlite): {skippedCount}");
			Console.WriteLine($"Failed: {failedCount}");

			if (skippedFiles.Count > 0)
			{
				Console.WriteLine(new string('-', 80));
				Console.WriteLine("SKIPPED FILES (existing .sqlite - please check these):");
				foreach (var skippedFile in skippedFiles)
				{
					Console.WriteLine($"  {skippedFile}");
				}
			}

			if (failedFiles.Count > 0)
			{
				Console.WriteLine(new string('-', 80));
				Console.WriteLine("FAILED FILES:");
				foreach (var failedFile in failedFiles)
				{
					Console.WriteLine($"  {failedFile}");
				}
			}
		}

		/// <summary>
		/// Only IOException and UnauthorizedAccessException are swallowed. Any other exception
		/// escapes the catch block, ends the loop and skips the summary.
		/// </summary>
		private static void DeletePartialFile(string path)
		{
			try
			{
				File.Delete(path);
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}
	}
}
