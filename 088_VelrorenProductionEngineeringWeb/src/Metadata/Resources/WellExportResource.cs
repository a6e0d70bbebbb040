/*
 * Reports the outcome of a well export: the file name and file size as entries, the HTTP status
 * code, and a Location header built from the file name. MetaData is created once and cached. It
 * declares a POST operation whose input type is WellExportRequestResource's metadata, and it
 * describes the two entries.
 */
using System;
using System.Net;

using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
	public class WellExportResource : ResourceBase
	{
		private static DomainObjectMetadata _metaData;
		private const string FileName = "FileName";
		private const string FileSize = "FileSize";
		private const string ClassName = "WellExport";
		public const string WellExport = "$WellExport";

		public const string Wellhead = "wellhead";

		public WellExportResource(string filename, int fileSize, HttpStatusCode code)
		{
			// The file name is checked with Preconditions.ArgumentNotNull before anything is
			// stored.
			Preconditions.ArgumentNotNull(filename, "filename");
			this.Code = code;
			this.Add(FileName, filename);
			this.Add(FileSize, fileSize);
			// The header is parsed from the stored file name by new Uri. That constructor throws
			// UriFormatException unless the text forms an absolute URI; a rooted path such as
			// C:\exports\well.xml, for example, becomes a file URI.
			this.HeaderLocation = new Uri(this[FileName].ToString());
		}

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null)
				{
					return _metaData;
				}
				// No query string is passed to GetUri, unlike the GET resources in this folder,
				// which pass an id template.
				var operation = new SupportedOperationMetadata(ClassName, "Exports a well", SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, null))
				{
					InputType = WellExportRequestResource.MetaData.ClassMetaName
				};
				_metaData = new DomainObjectMetadata(ClassName, typeof(WellExportResource).FullName, new[] { operation }) { Description = "Export the well." };
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = FileName, Type = DomainObjectPropertyType.String, Description = "Name and path of file.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = FileSize, Type = DomainObjectPropertyType.Integer, Description = "Size of exported file.", ParentName = ClassName });
				return _metaData;
			}
		}
	}
}
