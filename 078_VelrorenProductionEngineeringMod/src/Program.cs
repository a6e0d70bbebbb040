/*
 * Command-line entry point that runs one of three jobs: converting .pips models, checking .pips
 * models in test mode, or copying .sdf databases to .sqlite and converting the copies. Main parses
 * the arguments. The two Convert methods make the path absolute, check that it exists and that the
 * output location is writable, then obtain a converter from ModelConverterFactory or
 * ConverterFactory. Each converter runs between ModelConverterBootstrap.Startup and Shutdown, and
 * any exception is reduced to its message on the console. SimpleEnginePathProviderService resolves
 * every engine directory to the folder holding this object's assembly.
 */
using System;
using System.IO;

namespace Velroren.Production.Engineering.ModelConverter
{
	class Program
	{
		/// <summary>
		/// Accepted forms are &lt;source&gt;, -t &lt;source&gt; and -sqlce &lt;source&gt;. The
		/// -sqlce option is matched ignoring case, but -t only in lower case. A single argument
		/// other than -sqlce is taken as the source, even if it is -t.
		/// </summary>
		static void Main(string[] args)
		{
			if (args.Length < 1 || args.Length > 2)
			{
				PrintUsage();
				return;
			}

			bool sqlCeMode = args[0].Equals("-sqlce", StringComparison.OrdinalIgnoreCase);
			
			if (sqlCeMode)
			{
				// A lone -sqlce names no source, so only usage is printed.
				if (args.Length != 2)
				{
					PrintUsage();
					return;
				}
				string sdfFileOrFolder = args[1];
				ConvertSqlCe(sdfFileOrFolder);
				return;
			}

			bool testMode = false;
			string fileOrFolder = null;
			
			if (args.Length == 2)
			{
				if (args[0] == "-t")
				{
					testMode = true;
					fileOrFolder = args[1];
				}
				else
				{
					PrintUsage();
					return;
				}
			}
			else
			{
				fileOrFolder = args[0];
			}

			ConvertModels(fileOrFolder, testMode);
		}

		/// <summary>
		/// Each .sqlite is written next to its .sdf, so a single file needs its parent folder to be
		/// writable. A folder source gets no write check here, and write failures then show up per
		/// file during conversion.
		/// </summary>
		private static void ConvertSqlCe(string sourcePath)
		{
			sourcePath = TrimTrailingSeparator(sourcePath);

			if (!Path.IsPathRooted(sourcePath))
			{
				// Relative paths are resolved against the process's current directory.
				sourcePath = Path.GetFullPath(sourcePath);
			}

			if (!File.Exists(sourcePath) && !Directory.Exists(sourcePath))
			{
				Console.WriteLine("Error! Folder or file does not exist: [" + sourcePath + "].");
				return;
			}

			if (!PathUtilities.IsDirectoryPath(sourcePath) && !PathUtilities.IsDirectoryWritable(Path.GetDirectoryName(sourcePath)))
			{
				Console.WriteLine("Error! Parent folder is write protected: [" + sourcePath + "].");
				return;
			}

			IFileConverter converter = ConverterFactory.Create(sourcePath);
			if (!converter.HasFileToConverter)
			{
				Console.WriteLine("No .sdf files to convert.");
				return;
			}

			// Startup runs only once there is work, and Shutdown sits in finally so it runs even
			// when Convert throws. The exception is printed rather than rethrown, so the process
			// still ends normally.
			ModelConverterBootstrap.Startup();
			try
			{
				converter.Convert(false);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				ModelConverterBootstrap.Shutdown();
				Console.WriteLine("SqlCe converter stopped.");
			}
		}

		/// <summary>
		/// Apart from the write checks and the factory used, this follows the same steps as
		/// ConvertSqlCe, and it passes testMode on to the converter.
		/// </summary>
		private static void ConvertModels(string sourcePath, bool testMode)
		{
			// Trimming matters here because FolderModelConverter appends .converted.<stamp> to the
			// path as given. With a trailing separator, C:\Models\ would put the output inside the
			// source as C:\Models\.converted.<stamp>.
			sourcePath = TrimTrailingSeparator(sourcePath);

			if (!Path.IsPathRooted(sourcePath))
			{
				sourcePath = Path.GetFullPath(sourcePath);
			}

			if (!File.Exists(sourcePath) && !Directory.Exists(sourcePath))
			{
				Console.WriteLine("Error! Folder or file does not exist: [" + sourcePath + "].");
				return;
			}

			if (!testMode) // If not test mode, check write permission
			{
				// A file's converted copy is created beside it, so its own folder must be
				// writable. A folder's output is a new sibling folder, so the folder's parent is
				// checked instead.
				if (!PathUtilities.IsDirectoryPath(sourcePath))
				{
					if (!PathUtilities.IsDirectoryWritable(Path.GetDirectoryName(sourcePath)))
					{
						Console.WriteLine("Error! Parent folder is write protected: [" + sourcePath + "].");
						return;
					}
				}
				else
				{
					var folderInfo = new DirectoryInfo(sourcePath);
					string parentFolder = folderInfo.Parent.FullName;
					if (!PathUtilities.IsDirectoryWritable(parentFolder))
					{
						Console.WriteLine("Error! Parent Folder is write protected: [" + parentFolder + "].");
						return;
					}
				}
			}

			IFileConverter converter = ModelConverterFactory.Create(sourcePath);
			if (!converter.HasFileToConverter)
			{
				Console.WriteLine(testMode ? "No models to test." : "No models to convert.");
				return;
			}

			// Same startup and shutdown bracketing as the .sdf path; in test mode the converters
			// only open models and never save them.
			ModelConverterBootstrap.Startup();
			try
			{
				converter.Convert(testMode);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				ModelConverterBootstrap.Shutdown();
				Console.WriteLine(testMode ? "Testing stopped." : "Converter stopped.");
			}
		}

		/// <summary>
		/// Every trailing primary separator is removed, e.g. C:\Models\\ becomes C:\Models. A path
		/// ending in the alternate separator is left as it is.
		/// </summary>
		private static string TrimTrailingSeparator(string path)
		{
			return path.TrimEnd(Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Printed for every rejected argument list; Main returns right after it, so no conversion
		/// starts.
		/// </summary>
		private static void PrintUsage()
		{
			Console.WriteLine("Usage: Velroren.Production.Engineering.ModelConverter.exe [options] <source>");
			Console.WriteLine();
			Console.WriteLine("Options:");
			Console.WriteLine("  -t              Test mode: Check if model(s) are created by Pipesim 2021.1 or early version or not without converting");
			Console.WriteLine("  -sqlce          SqlCe conversion mode: Convert .sdf files to .sqlite format");
			Console.WriteLine();
			Console.WriteLine("Arguments:");
			Console.WriteLine("  <source>        Full path to an individual Pipesim model (.pips), or");
			Console.WriteLine("                  full path to a folder containing multiple Pipesim model files.");
			Console.WriteLine("                  For -sqlce mode: full path to .sdf file or folder with .sdf files.");
			Console.WriteLine();
			Console.WriteLine("Examples:");
			Console.WriteLine(@"  Velroren.Production.Engineering.ModelConverter.exe C:\Models\MyModel.pips");
			Console.WriteLine(@"  Velroren.Production.Engineering.ModelConverter.exe C:\Models\");
			Console.WriteLine(@"  Velroren.Production.Engineering.ModelConverter.exe -t C:\Models\MyModel.pips");
			Console.WriteLine(@"  Velroren.Production.Engineering.ModelConverter.exe -t C:\Models\");
			Console.WriteLine(@"  Velroren.Production.Engineering.ModelConverter.exe -sqlce C:\Databases\catalog.sdf");
			Console.WriteLine(@"  Velroren.Production.Engineering.ModelConverter.exe -sqlce C:\Databases\");
			Console.WriteLine();
			Console.WriteLine("Notes:");
			Console.WriteLine("  - In conversion mode (without -t), the converted model(s) will be in the same");
			Console.WriteLine("    parent folder, so the parent folder must be writable.");
			Console.WriteLine("  - For -sqlce mode, the .sdf file is copied to .sqlite before conversion.");
			Console.WriteLine("    Existing .sqlite files are skipped.");
		}
	}

	#region SimpleEnginePathProviderService class

	/// <summary>
	/// Derives every engine location from the folder of this object's assembly. The default,
	/// current, host and components directories all resolve to that same folder.
	/// </summary>
	public class SimpleEnginePathProviderService : Model.Infrastructure.Engine.IEnginePathProviderService
	{
		string Model.Infrastructure.Engine.IEnginePathProviderService.DefaultEngineDirectory
		{
			get { return Path.GetDirectoryName(this.GetType().Assembly.Location); }
		}

		string Model.Infrastructure.Engine.IEnginePathProviderService.EngineDirectory
		{
			get { return ((Model.Infrastructure.Engine.IEnginePathProviderService)this).DefaultEngineDirectory; }
			// The directory setters and MPIExecPath throw NotImplementedException, so any caller
			// that tries to change a location or asks for that path gets an exception.
			set { throw new NotImplementedException(); }
		}

		event EventHandler Model.Infrastructure.Engine.IEnginePathProviderService.EngineDirectoryChanged
		{
			// Subscriptions are discarded, so handlers never run. The directory cannot change
			// anyway, because its setter throws.
			add { }
			remove { }
		}

		string Model.Infrastructure.Engine.IEnginePathProviderService.EngineHostDirectory
		{
			get { return ((Model.Infrastructure.Engine.IEnginePathProviderService)this).EngineDirectory; }
		}

		string Model.Infrastructure.Engine.IEnginePathProviderService.EngineComponentsDirectory
		{
			get { return ((Model.Infrastructure.Engine.IEnginePathProviderService)this).EngineDirectory; }
		}

		string Model.Infrastructure.Engine.IEnginePathProviderService.EngineHostPath
		{
			get
			{
				// When the assembly folder is absolute, the combined path is rooted and returned
				// at once. Otherwise, a non-blank directory yields the same combination again, and
				// a blank one resolves the host exe name against the current directory.
				var engineHostDirectory = ((Model.Infrastructure.Engine.IEnginePathProviderService)this).EngineHostDirectory;
				var path = Path.Combine(engineHostDirectory, "Velroren.Production.EngineHost.exe");
				if (Path.IsPathRooted(path))
					return path;

				return !string.IsNullOrWhiteSpace(engineHostDirectory) ? System.IO.Path.Combine(engineHostDirectory, "Velroren.Production.EngineHost.exe") : Path.GetFullPath("Velroren.Production.EngineHost.exe");
			}
		}

		string Model.Infrastructure.Engine.IEnginePathProviderService.MPIExecPath
		{
			get { throw new NotImplementedException(); }
		}

		string Model.Infrastructure.Engine.IEnginePathProviderService.DefaultEngineOutputDirectory
		{
			// Output goes to a fixed subfolder of the current user's local application data
			// folder, not next to the assembly.
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Pipesim"); }
		}

		string Model.Infrastructure.Engine.IEnginePathProviderService.EngineOutputDirectory
		{
			get { return ((Model.Infrastructure.Engine.IEnginePathProviderService)this).DefaultEngineOutputDirectory; }
			set { throw new NotImplementedException(); }
		}
	}
	#endregion
}
