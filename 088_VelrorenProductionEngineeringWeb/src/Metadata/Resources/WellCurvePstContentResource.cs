/*
 * Carries a text Content entry together with the DurableId it belongs to, stored under
 * InvolvedEntity. The static MetaData is built once and cached. It describes Content as a string
 * and InvolvedEntity as an object targeting ModelItem, and declares no operations.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
	public class WellCurvePstContentResource : ResourceBase
	{
		/// <summary>
		/// ClassName is taken from the type's own name, so renaming the class also renames its
		/// metadata. It is static readonly rather than const because typeof cannot appear in a
		/// constant.
		/// </summary>
		private static readonly string ClassName = typeof(WellCurvePstContentResource).Name;
		private const string Content = "Content";
		private const string InvolvedEntity = "InvolvedEntity";

		private static DomainObjectMetadata _metaData;

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null)
				{
					return _metaData;
				}
				_metaData = new DomainObjectMetadata(ClassName, typeof(WellCurvePstContentResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "An individual record containing the pst engine keyword file for a well." };
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = Content, Type = DomainObjectPropertyType.String, Description = "Label of the simulation model keyword corresponding to this UID", ParentName = _metaData.Name });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = InvolvedEntity, Type = DomainObjectPropertyType.Object, Description = "The (Web API) identity of the well.", Target = "ModelItem", ParentName = _metaData.Name });
				return _metaData;
			}
		}

		public WellCurvePstContentResource(string content, DurableId id)
		{
			Add(Content, content);
			// The DurableId is added directly as the InvolvedEntity value, while the metadata
			// declares that property as a ModelItem object.
			Add(InvolvedEntity, id);
		}
	}
}
