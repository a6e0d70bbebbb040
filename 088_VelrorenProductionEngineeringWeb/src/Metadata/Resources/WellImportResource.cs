/*
 * Reports the outcome of a well import: the HTTP status code and a Wellhead entry that refers to
 * the imported well by id. MetaData is built once and cached. It declares a POST operation with
 * WellImportRequestResource's metadata as input, and describes Wellhead as an object targeting
 * ModelItem.
 */
using System.Collections.Generic;
using System.Net;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
	public class WellImportResource : ResourceBase
	{
		private static DomainObjectMetadata _metaData;
		private const string ClassName = "WellImport";
		private const string WellHeadMetaName = "metadata#WellHead_2017.1";
		public const string WellImport = "$WellImport";
		public const string Wellhead = "wellhead";

		public WellImportResource(string id, HttpStatusCode code)
		{
			this.Code = code;
			// The reference is a plain dictionary rather than a nested resource. It holds exactly
			// two keys: @id set to the given id, and @type set to the fixed WellHeadMetaName.
			this.Add(Wellhead, new Dictionary<string,string>{{"@id", id},{"@type", WellHeadMetaName}});
		}

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null)
				{
					return _metaData;
				}
				var operation = new SupportedOperationMetadata(ClassName, "Import a well", SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, null)) { InputType = WellImportRequestResource.MetaData.ClassMetaName };
				_metaData = new DomainObjectMetadata(ClassName, typeof(WellImportResource).FullName, new[] { operation }) { Description = "Import the well." };
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = Wellhead, Type = DomainObjectPropertyType.Object, Description = "Wellhead", Target = "ModelItem", ParentName = _metaData.Name });
				return _metaData;
			}
		}
	}
}
