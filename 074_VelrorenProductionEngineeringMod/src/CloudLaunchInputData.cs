/*
 * Plain bag of settable properties that groups string identifiers, URLs and an access token with
 * an export-all-wells flag, with no logic or validation.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class CloudLaunchInputData
	{
		public string CallbackUrl { get; set; }

		public string ModelUpdateUrl { get; set; }

		public string AppKey { get; set; }

		public string ModelId { get; set; }

		public string DataPartitionId { get; set; }

		public string EntityId { get; set; }

		public string AccessToken { get; set; }

		public bool ExportAllWells { get; set; }

		public string PassThrough { get; set; }
	}
}
