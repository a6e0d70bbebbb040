/*
 * Runs download, upload and model-update requests through an injected service and reduces each one
 * to a success flag. The service records problems in the Errors list of the shared launch data, so
 * success means that list is empty. The list is never cleared here.
 */
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
	public class FileTransfer : IFileTransfer
	{
		public const string DownloadingInfo = "Downloading files of case '{0}' and EntityId: {1} to '{2}'";
		public const string UploadingInfo = "Uploading files from '{0}' to case '{1}'";

		private readonly IFileTransferService _fileTransferService;

		public FileTransfer()
			: this (new FileTransferService())
		{
		}

		public FileTransfer(IFileTransferService fileTransferService)
		{
			_fileTransferService = fileTransferService;
		}

		public bool Download(LaunchData args)
		{
			NuLogger.Info(string.Format(DownloadingInfo, args.ModelId, args.EntityId, args.StagingFolder));
			var modelUrl = _fileTransferService.Download(args);

			// Download succeeds only if no errors were recorded and the returned path names a file
			// that exists on disk.
			bool success = args.Errors.Count == 0 && File.Exists(modelUrl);

			return success;
		}

		public bool Upload(LaunchData args)
		{
            _fileTransferService.UploadFiles(args);
			return args.Errors.Count == 0;
		}

		public bool GetModelUpdateJSON(LaunchData args)
		{
            _fileTransferService.GetModelUpdateJSON(args);
            return args.Errors.Count == 0;
		}


	}
}
