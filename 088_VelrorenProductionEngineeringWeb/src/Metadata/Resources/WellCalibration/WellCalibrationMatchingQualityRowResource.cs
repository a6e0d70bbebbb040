/*
 * Builds one row of a calibration's matching-quality table. A row holds a parameter name and unit,
 * the measured value, and the original, calibrated and normalized model values, each paired with
 * its difference. All of these are nullable, so missing numbers are stored as null. When a
 * VariableInfo is supplied, the row also embeds that variable: it is built as a VariableResource,
 * flattened by FlattenResourceToDict into plain nested dictionaries, and tagged with @id and
 * @type. The static MetaData, built once and cached, describes these entries.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
	public class WellCalibrationMatchingQualityRowResource : ResourceBase
	{
		private const string ClassName = "WellCalibrationMatchingQualityRow";

		private static DomainObjectMetadata _metaData;

		public WellCalibrationMatchingQualityRowResource(
			string parameterName,
			string unit,
			double? measured,
			double? originalModel,
			double? originalModelDiff,
			double? calibrated,
			double? calibratedDiff,
			double? normalized,
			double? normalizedDiff,
			VariableInfo variable = null)
		{
			// All nine value entries are added, null or not, so every row has the same keys and
			// differs only in whether Variable is present.
			this.Add("Name", parameterName);
			this.Add("Unit", unit);
			this.Add("Measured", measured);
			this.Add("OriginalModel", originalModel);
			this.Add("OriginalModelDiff", originalModelDiff);
			this.Add("Calibrated", calibrated);
			this.Add("CalibratedDiff", calibratedDiff);
			this.Add("Normalized", normalized);
			this.Add("NormalizedDiff", normalizedDiff);
			
			// Add Variable metadata if variable info is provided
			if (variable != null)
			{
				// The variable is first assembled as a full VariableResource, so its names and its
				// Unit and Measurement sub-resources are built exactly as they are for a
				// standalone variable.
				var variableResource = new VariableResource(variable);
				// Convert the resource to a flat dictionary to avoid it being serialized as nested resource
				var variableDict = FlattenResourceToDict(variableResource);
				// Explicitly add @id and @type for proper reference handling
				variableDict["@id"] = variableResource.Id;
				variableDict["@type"] = VariableResource.MetaData.ClassMetaName;
				this.Add("Variable", variableDict);
			}
		}

		/// <summary>
		/// Converts a ResourceBase to a flat dictionary, turning nested resources into dictionaries as well.
		/// </summary>
		private static Dictionary<string, object> FlattenResourceToDict(ResourceBase resource)
		{
			var dict = new Dictionary<string, object>();
			foreach (var kvp in resource)
			{
				if (kvp.Value is ResourceBase nestedResource)
				{
					// Recursively flatten nested resources
					var nestedDict = FlattenResourceToDict(nestedResource);
					// Keep the @id if the resource is IResourceIdentifiable
					if (nestedResource is IResourceIdentifiable identifiable && !string.IsNullOrEmpty(identifiable.Id))
					{
						nestedDict["@id"] = identifiable.Id;
					}
					dict[kvp.Key] = nestedDict;
				}
				else
				{
					// A value that is not itself a ResourceBase, such as a string, number, list or
					// dictionary, is stored as is. Resources held inside a collection are
					// therefore not flattened.
					dict[kvp.Key] = kvp.Value;
				}
			}
			return dict;
		}

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null)
				{
					return _metaData;
				}
				_metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationMatchingQualityRowResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Matching quality row for WellCalibration results" };
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Name", Type = DomainObjectPropertyType.String, Description = "The parameter name.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Unit", Type = DomainObjectPropertyType.String, Description = "The unit of measurement.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Measured", Type = DomainObjectPropertyType.Float, Description = "The measured value.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "OriginalModel", Type = DomainObjectPropertyType.Float, Description = "The original model value.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "OriginalModelDiff", Type = DomainObjectPropertyType.Float, Description = "The difference between original model and measured.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Calibrated", Type = DomainObjectPropertyType.Float, Description = "The calibrated value.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "CalibratedDiff", Type = DomainObjectPropertyType.Float, Description = "The difference between calibrated and measured.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Normalized", Type = DomainObjectPropertyType.Float, Description = "The normalized value.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "NormalizedDiff", Type = DomainObjectPropertyType.Float, Description = "The difference between normalized and measured.", ParentName = ClassName });
				// Reading VariableResource.MetaData here means the first build of this row
				// metadata also builds and caches the variable metadata.
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Variable", Type = DomainObjectPropertyType.ObjectArray, CustomType = VariableResource.MetaData.ClassMetaName, Description = "Variable information including unit and measurement details.", ParentName = ClassName });
				return _metaData;
			}
		}
	}
}
