/*
 * Opens one .pips model through WorkspaceDataRoot. In test mode it only reports whether the
 * current installation can open the model; otherwise it upgrades the model's GIS elevation
 * settings and saves it to a new target file. Both paths first ask WorkspaceDataRoot.CanOpen, then
 * have the workspace type identified from the file before opening it. Every exception is caught
 * and printed, so a folder run moves on to the next file. A DatabaseConvertToSqLiteException
 * flagged IsSqlCeNotSupported gets its own message, which marks a model from an earlier release.
 */
using static Velroren.Production.Common.Diagnostics.Status;
using Velroren.Production.Engineering.Desktop;
using Velroren.Production.Engineering.Desktop.Upgrade;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Generic;
using System.IO;


namespace Velroren.Production.Engineering.ModelConverter
{
	class SingleFileModelConverter : IFileConverter
	{
		private readonly string sourceModelFile;
		private readonly string targetModelFile;

		/// <summary>
		/// newModelFile may be null when only testing, because TestModel never reads the target.
		/// </summary>
		public SingleFileModelConverter(string oldModelFile, string newModelFile)
		{
			sourceModelFile = oldModelFile;
			targetModelFile = newModelFile;
		}

		public void Convert(bool testMode = false)
		{
			if (testMode)
			{
                this.TestModel();
				return;
			}

			ConvertModel();
		}

        private void TestModel()
        {
            Console.WriteLine("Testing model [" + sourceModelFile + "]...");
            if (WorkspaceDataRoot.CanOpen(sourceModelFile))
            {
                try
                {
                    // ForceIdentifyWorkspaceType is set before DefineWorkspaceType is called. The
                    // type passed to Open is then read back from TemplateTypeAsync, not taken from
                    // this constructor argument.
                    WorkspaceConnectionInfo workspaceConnectionInfo = new WorkspaceConnectionInfo(new FileInfo(sourceModelFile), WorkspaceType.PipesimProdCalc);
                    workspaceConnectionInfo.ForceIdentifyWorkspaceType = true;
                    workspaceConnectionInfo.DefineWorkspaceType();
                    WorkspaceType workspaceType = workspaceConnectionInfo.TemplateTypeAsync;
                    // The output callback discards every message passed to it. The opened root is
                    // not used further: reaching the next line without an exception is the whole
                    // test.
                    WorkspaceDataRoot workspaceDataRoot = WorkspaceDataRoot.Open(sourceModelFile, workspaceType, null,
                        delegate (string output)
                        {
                            return;
                        },
                        new TestingImplementation());

                    // If we get here then the model can be opened by the current intallation (2021.1 or later)
                    Console.WriteLine("Model [" + sourceModelFile + "] is created after 2021.1.");
                }
                catch (DatabaseConvertToSqLiteException ex) when (ex.IsSqlCeNotSupported)
                {
                    // Only this flagged case counts as an older model. Any other
                    // DatabaseConvertToSqLiteException falls through to the general catch and is
                    // reported as untestable.
                    Console.WriteLine("Model [" + sourceModelFile + "] is created by 2021.1 or early version.");
                    Console.WriteLine(DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Cannot test model [" + sourceModelFile + "].");
                    Console.WriteLine(ex.Message);
                }
            }
            else
            {
                // CanOpen gives no reason when it returns false, so only the path is printed.
                Console.WriteLine("Cannot test model [" + sourceModelFile + "].");
            }
        }

        private void ConvertModel()
		{
			Console.WriteLine("Converting model [" + sourceModelFile + "]...");
			if (WorkspaceDataRoot.CanOpen(sourceModelFile))
			{
				try
				{
					WorkspaceConnectionInfo workspaceConnectionInfo = new WorkspaceConnectionInfo(new FileInfo(sourceModelFile), WorkspaceType.PipesimProdCalc);
					workspaceConnectionInfo.ForceIdentifyWorkspaceType = true;
					workspaceConnectionInfo.DefineWorkspaceType();
					WorkspaceType workspaceType = workspaceConnectionInfo.TemplateTypeAsync;
					WorkspaceDataRoot workspaceDataRoot = WorkspaceDataRoot.Open(sourceModelFile, workspaceType, null,
						delegate(string output)
						{
							return;
						},
						new TestingImplementation());

					// The upgrade runs after Open has succeeded and before SaveModel writes the
					// target.
					GisSettingsUpgrader.UpgradeGISElevationSettings(workspaceDataRoot.Model.DefaultNetwork);

					// SaveModel is not handed workspaceDataRoot; it stores and archives
					// ProductionWorkspace.CurrentWorkspace instead.
					SaveModel(targetModelFile);
					Console.WriteLine("Converting model [" + sourceModelFile + "] DONE.");
				}
				catch (DatabaseConvertToSqLiteException ex) when (ex.IsSqlCeNotSupported)
				{
					Console.WriteLine("Converting model failed [" + sourceModelFile + "].");
					Console.WriteLine(DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage);
				}
				catch (Exception ex)
				{
					Console.WriteLine("Converting model failed [" + sourceModelFile + "].");
					Console.WriteLine(ex.Message);
				}
			}
			else
			{
				Console.WriteLine("Cannot convert model [" + sourceModelFile + "].");
			}
		}

		/// <summary>
		/// Always true, so Program's emptiness check never stops a single-model run.
		/// </summary>
		public bool HasFileToConverter
		{
			get
			{
				return true;
			}
		}

		private void SaveModel(string targetFile)
		{
			string folder = Path.GetDirectoryName(targetFile);
			// In folder mode the target lies in a mirrored subfolder that does not exist yet, and
			// CreateDirectory builds every missing level of it.
			if (!Directory.Exists(folder))
			{
				// Maybe the target folder is deleted after source model is opened.
				Directory.CreateDirectory(folder);
			}

			IArchiveService archiveService = ServiceDirectory.GetService<IArchiveService>();

			ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;
			if (workspace == null)
				return;

			workspace.Store();
			archiveService.Save(targetFile, new Dictionary<DurableId, string>(), null);
		}
	}
}
