/*
 * Copies one .sdf database to a .sqlite file with the same name beside it, then converts that copy
 * in place with DatabaseConverter. Whether the .sqlite already exists is checked once, in the
 * constructor. HasFileToConverter and Convert both use that snapshot, so an existing file is
 * reported and skipped rather than overwritten. Test mode has no effect here.
 */
using Velroren.Production.Engineering.DatabaseManager;
using System;
using System.IO;

namespace Velroren.Production.Engineering.ModelConverter
{
	class SdfFileConverter : IFileConverter
	{
		private readonly string sdfFile;
		private readonly bool sqliteExists;

		public SdfFileConverter(string sdfFile)
		{
			this.sdfFile = sdfFile;
			// E.g. C:\Db\catalog.sdf maps to C:\Db\catalog.sqlite; Convert derives the same name
			// again instead of storing it.
			string sqliteFile = Path.ChangeExtension(sdfFile, ".sqlite");
			sqliteExists = File.Exists(sqliteFile);
		}

		public bool HasFileToConverter
		{
			get
			{
				return !sqliteExists;
			}
		}

		public void Convert(bool testMode = false)
		{
			string sqliteFile = Path.ChangeExtension(sdfFile, ".sqlite");

			if (sqliteExists)
			{
				Console.WriteLine("WARNING: .sqlite already exists, skipping: " + sqliteFile);
				return;
			}

			bool copied = false;
			try
			{
				Console.WriteLine("Converting: " + sdfFile);

				// Copy .sdf to .sqlite
				File.Copy(sdfFile, sqliteFile);
				// copied is set only after File.Copy succeeds. A failed copy, such as one where a
				// .sqlite appeared after the constructor's check and File.Copy refuses to
				// overwrite it, therefore never deletes a file this run did not create.
				copied = true;

				// Convert the database in-place
				DatabaseConverter converter = new DatabaseConverter(null);
				// A failed conversion removes the partly converted .sqlite, so later runs
				// will convert it again.
				bool success = converter.ConvertToSqLite(sqliteFile, "");

				if (success)
				{
					Console.WriteLine("  SUCCESS: " + sqliteFile);
				}
				else
				{
					Console.WriteLine("  FAILED: Conversion returned false for " + sqliteFile);
					TryDelete(sqliteFile);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("  FAILED: " + sdfFile + " - " + ex.Message);
				if (copied)
				{
					TryDelete(sqliteFile);
				}
			}
		}

		/// <summary>
		/// Any deletion error becomes a warning and is swallowed, so cleanup never turns a reported
		/// failure into an exception thrown out of Convert.
		/// </summary>
		private static void TryDelete(string path)
		{
			try
			{
				File.Delete(path);
			}
			catch (Exception ex)
			{
				Console.WriteLine("  WARNING: could not remove " + path + " - " + ex.Message);
			}
		}
	}
}
