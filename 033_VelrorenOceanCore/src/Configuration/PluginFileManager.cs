/*
 * Puts plugin packages on disk and takes them off again. Install picks a target folder, extracts
 * the package there, adds the first help file to the DocIndexer index, runs any install.bat, and
 * returns the folder. Extraction has to come first, because indexing and the batch file both read
 * the extracted files. Uninstall reads the folder from plugin.CodeBase, removes the help file from
 * the index, runs uninstall.bat, and then deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Velroren.Ocean.Core.Configuration
{
	internal class PluginFileManager : IPluginFileManager
	{
		private string appPath;

		private readonly string defaultDirectory;

		public PluginFileManager(string appPath, string defaultDirectory)

		{
			// The default directory is made absolute once, so later changes to the current
			// directory do not move it.
			this.defaultDirectory = Path.GetFullPath(defaultDirectory);
			this.appPath = appPath;
		}

		public string Install(IPluginPackage package)
		{
			ComponentRuntimeInformation command = package.Plugin;
			string path = GetCodeBase(command);

			package.ExtractPluginToDirectory(path);

			// Only the first listed help file is indexed; Uninstall removes the same entry.
			if (package.Plugin.HelpFiles != null && package.Plugin.HelpFiles.Length >= 1)
			{
				string helpFile = Path.Combine(path, package.Plugin.HelpFiles[0].Path);
				DocIndexer indexer = new DocIndexer(appPath);
				indexer.Execute(DocIndexerOperation.Add, helpFile);
			}

			RunBatFiles(path, PluginState.Installed);

			return path;
		}

		private static void RunBatFiles(string path, PluginState pluginAction)
		{
			if (!Directory.Exists(path))
				return;

			var batFile = pluginAction == PluginState.Installed ? "install.bat" : "uninstall.bat";
			// The name pattern matches files in the top-level plugin folder only. Process.Start
			// does not wait for the script. A launch failure is wrapped and stops the remaining
			// scripts.
			foreach (var file in Directory.GetFiles(path, batFile))
			{
				try
				{
					Process.Start(file);
				}
				catch (Exception e)
				{
					throw new PluginFileManagerException("Exception occured during running " + file, e);
				}
			}
		}

		public void Uninstall(PluginRuntimeInformation plugin)
		{
			string path = plugin.CodeBase;

			if (plugin.HelpFiles != null && plugin.HelpFiles.Length >= 1)
			{
				string helpFile = Path.Combine(path, plugin.HelpFiles[0].Path);
				DocIndexer indexer = new DocIndexer(appPath);
				indexer.Execute(DocIndexerOperation.Delete, helpFile);
			}

			// This runs before the folder is removed, because uninstall.bat lives inside it.
			RunBatFiles(path, PluginState.None);

			RemovePluginDirectory(path);
		}

		private static void RemovePluginDirectory(string pluginDir)
		{
			if (!Directory.Exists(pluginDir))
				return;

			DirectoryInfo dirInfo = new DirectoryInfo(pluginDir);

			try
			{
				// DLLs are deleted first, so a locked DLL is reported with its own message before
				// the whole tree is tried.
				foreach (var dllInfo in dirInfo.GetFileSystemInfos("*.dll"))
				{
					Delete(dllInfo);
				}
			}
			catch (Exception e)
			{
				throw new PluginFileManagerException(string.Format("Plug-in dlls cannot be deleted.", pluginDir), e);
			}

			try
			{
				Delete(dirInfo);
			}
			catch (Exception e)
			{
				throw new PluginFileManagerException(string.Format("Plug-in directory {0} cannot be deleted", pluginDir), e);
			}
		}

		private static void Delete(FileSystemInfo fileSystemInfo)
		{
			// Attributes such as ReadOnly are cleared first so Delete does not refuse. Children
			// are removed depth-first before their parent.
			fileSystemInfo.Attributes = FileAttributes.Normal;

			DirectoryInfo directoryInfo = fileSystemInfo as DirectoryInfo;
			if (directoryInfo != null)
			{
				FileSystemInfo[] directoryItems = directoryInfo.GetFileSystemInfos();
				foreach (var directoryItem in directoryItems)
				{
					Delete(directoryItem);
				}
			}

			fileSystemInfo.Delete();
		}

		public string GetCodeBase(ComponentRuntimeInformation plugin)
		{
			// A CodeBase that is already set is returned unchanged, with no collision check.
			if (!String.IsNullOrEmpty(plugin.CodeBase))
			{
				return plugin.CodeBase;
			}

			string[] deploymentFolders = CheckAndFixPath(plugin.GetDeploymentFolder());
			string baseDirectory = Path.Combine(
				defaultDirectory,
				 Path.Combine(deploymentFolders)
				);
			// If C:\plugins\Vendor\Tool exists, the loop tries Tool(1), Tool(2) and so on. When
			// Tool(1) is taken, the result is Tool(2).
			int i = 1;
			if (Directory.Exists(baseDirectory))
			{
				for (; Directory.Exists(baseDirectory + "(" + i + ")"); i++)
				{
				}
				baseDirectory = baseDirectory + "(" + i + ")";
			}

			return baseDirectory;
		}

		private static string[] CheckAndFixPath(string path)
		{
			// Both separator kinds split the path and empty parts are dropped, so "a/../b" becomes
			// a and b. If every part is dropped, Path.Combine gives an empty string and the base
			// becomes the default directory itself.
			string[] folders = path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
			var newFolders = new List<string>();
			foreach (var folder in folders)
			{
				// Segments made only of dots and spaces (such as "." or "..") are skipped.
				if (folder.Trim(' ', '.').Length == 0)
					continue;
				newFolders.Add(CheckAndFixFolderName(folder));
			}

			return newFolders.ToArray();
		}

		private static string CheckAndFixFolderName(string folder)
		{
			foreach (var invalidChar in Path.GetInvalidFileNameChars())
			{
				// Each character not allowed in a file name becomes an underscore, so "a:b"
				// becomes "a_b".
				folder = folder.Replace(invalidChar, '_');
			}

			return folder;
		}
	}
}
