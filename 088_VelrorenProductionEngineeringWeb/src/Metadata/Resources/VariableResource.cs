/*
 * Wraps one VariableInfo as a resource. The constructor copies its names, data type and variable
 * type into keyed entries and wraps its unit and measurement in nested UnitResource and
 * MeasurementResourceMetadata objects. The static MetaData property describes those same entry
 * names as properties of a GET operation looked up by id. It is built once and cached in a static
 * field shared by every instance. Because the key constants serve both the entries and the
 * metadata, the two stay aligned.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
	/// <summary>
	/// Implements IResourceIdentifiable through Id, which WellCalibrationMatchingQualityRowResource
	/// reads when it embeds a flattened variable.
	/// </summary>
	public class VariableResource : ResourceBase, IResourceIdentifiable
	{
		public const string ShortName = "ShortName";
		private const string LongName = "LongName";
		private const string DataType = "DataType";
		private const string Unit = "Unit";
		public const string Measurement = "Measurement";
		private const string ClassName = "VariableResource";
		private const string VariableType = "VariableType";
		/// <summary>
		/// The {id} placeholder is passed with ClassName to GetUri to form the address of the GET
		/// operation.
		/// </summary>
		private const string QueryString = "id={id}";

		private static DomainObjectMetadata _metaData;
		public string Id { get; private set; }

		public VariableResource(VariableInfo variableInfo)
		{
			// The id is kept in the Id property and is never passed to Add here, so it is not one
			// of the entries this constructor creates.
			this.Id = variableInfo.Id;
			this.Add(ShortName, variableInfo.ShortName);
			this.Add(LongName, variableInfo.LongName);
			this.Add(DataType, variableInfo.DataType);

			// Unit and measurement become nested resources rather than plain values, so code that
			// embeds a variable has to flatten them.
			var unitResource = new UnitResource(variableInfo.Unit);
			var measurementResource = new MeasurementResourceMetadata(variableInfo.Measurement);
			this.Add(Unit, unitResource);
			this.Add(Measurement, measurementResource);
			this.Add(VariableType, variableInfo.VariableType);
		}

		public static DomainObjectMetadata MetaData
		{
			get
			{
				// The metadata is built on the first read and stored in _metaData, and every later
				// read returns that same instance.
				if (_metaData != null)
				{
					return _metaData;
				}
				var operation = new SupportedOperationMetadata(ClassName, "Get variable metadata", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString));
				_metaData = new DomainObjectMetadata(ClassName, typeof(VariableResource).FullName, new[] {operation}) {Description = "Get variable."};
				_metaData.AddProperty(new DomainObjectMetadataProperty {Name = ShortName, Type = DomainObjectPropertyType.String, Description = "The short name of the variable.", ParentName = ClassName});
				// VariableType is typed as a string but flagged as an enum, and EnumType holds the
				// full type name of the VariableType enum.
				_metaData.AddProperty(new DomainObjectMetadataProperty {Name = VariableType, Type = DomainObjectPropertyType.String, Description = "Type of variables", IsEnum = true, EnumType = typeof(Velroren.Production.Engineering.WebApi.Stingray.Variables.VariableType).FullName, ParentName = ClassName});
				_metaData.AddProperty(new DomainObjectMetadataProperty {Name = LongName, Type = DomainObjectPropertyType.String, Description = "The long name of the variable.", ParentName = ClassName});
				_metaData.AddProperty(new DomainObjectMetadataProperty {Name = DataType, Type = DomainObjectPropertyType.String, Description = "The data type of the variable.", ParentName = ClassName});
				// Target takes the Name from the nested types' own metadata, which links the Unit
				// and Measurement properties to those descriptions.
				_metaData.AddProperty(new DomainObjectMetadataProperty {Name = Unit, Type = DomainObjectPropertyType.Object, Target = UnitResource.MetaData.Name, Description = "The unit of the variable.", ParentName = ClassName});
				_metaData.AddProperty(new DomainObjectMetadataProperty {Name = Measurement, Type = DomainObjectPropertyType.Object, Target = MeasurementResourceMetadata.MetaData.Name, Description = "The measurement of the variable.", ParentName = ClassName});
				return _metaData;
			}
		}
	}
}
