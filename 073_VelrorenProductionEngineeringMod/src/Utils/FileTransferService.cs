/*
 * Turns each transfer request into a call on a new CloudModelService built from the launch data
 * and the file utility. No state is kept between calls apart from the file utility, so every
 * request works from whatever the given launch data holds at that moment. The generic methods pass
 * a cloud object of any ICloudType through for creation or deletion.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using ICloudType = Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData.ICloudType;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
	public class FileTransferService : IFileTransferService
	{
		/// <summary>
		/// FileUtil.IsModelFile compares lower-cased file names against this extension, so it must
		/// stay lower case to match.
		/// </summary>
		public const string PipesimCaseExtension = ".pips";

		private readonly IFileUtil _fileUtil;

		public FileTransferService()
			: this(new FileUtil(), () => new HttpClientHandler())
		{
		}

		public FileTransferService(IFileUtil fileUtil, Func<HttpMessageHandler> messageHandlerFunc)
		{
			_fileUtil = fileUtil;
		}
		
        public string Download(LaunchData args)
        {
            var cloudModel = new CloudModelService(args, _fileUtil);
            return cloudModel.GetPipsFile();
        }

        public CloudModel UploadFiles(LaunchData args)
        {
            var cloudModel = new CloudModelService(args, _fileUtil);
            return cloudModel.Post();
        }

        public void GetModelUpdateJSON(LaunchData args)
        {
            var cloudModel = new CloudModelService(args, _fileUtil);
            cloudModel.GetModelUpdateJSON();
        }

        public T CreateNewCloudType<T>(LaunchData args, T cloudObject) where T :  ICloudType
        {
            CloudModelService cloudService = new CloudModelService(args, _fileUtil);
            return cloudService.CreateNewCloudType<T>(cloudObject);
        }

        public void DeleteCloudType<T>(LaunchData args, T cloudObject) where T : ICloudType
        {
            CloudModelService cloudService = new CloudModelService(args, _fileUtil);
            cloudService.DeleteCloudType<T>(cloudObject);
        }
    }
}
