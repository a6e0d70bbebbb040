/*
 * Builds one row of the tuning parameter table in well calibration results. The row holds the
 * name, the unit, and five nullable numeric columns: the initial value, the optimized value and
 * its difference, and the normalized value and its difference. When a VariableInfo is supplied,
 * the row also gets a Variable entry. That entry is built by wrapping the variable in a
 * VariableResource and flattening it recursively into plain dictionaries, with its @id and @type
 * set explicitly. The static MetaData property lazily describes all eight keys. The Variable key
 * is typed by VariableResource's metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
    /// <summary>
    /// Represents a tuning parameter row for WellCalibration results.
    /// </summary>
    public class WellCalibrationTuningParameterRowResource : ResourceBase
    {
        private const string ClassName = "WellCalibrationTuningParameterRow";
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="WellCalibrationTuningParameterRowResource"/> class.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="unit">The unit of measurement.</param>
        /// <param name="initial">The initial value.</param>
        /// <param name="optimized">The optimized value.</param>
        /// <param name="optimizedDiff">The difference between optimized and initial.</param>
        /// <param name="normalized">The normalized value.</param>
        /// <param name="normalizedDiff">The difference between normalized and initial.</param>
        /// <param name="variable">Optional VariableInfo for Base Dimension information.</param>
        public WellCalibrationTuningParameterRowResource(
            string parameterName,
            string unit,
            double? initial,
            double? optimized,
            double? optimizedDiff,
            double? normalized,
            double? normalizedDiff,
            VariableInfo variable = null)
        {
            // The seven scalar keys are always added, even when a value is null. A null number is
            // stored as a null entry rather than being omitted.
            Add("Name", parameterName);
            Add("Unit", unit);
            Add("Initial", initial);
            Add("Optimized", optimized);
            Add("OptimizedDiff", optimizedDiff);
            Add("Normalized", normalized);
            Add("NormalizedDiff", normalizedDiff);

            // Without a variable, the Variable key is absent from the row, even though the
            // metadata always declares it.
            if (variable != null)
            {
                // The VariableResource is used only as a source of key/value pairs and of Id. It
                // is not stored in the row itself.
                var variableResource = new VariableResource(variable);
                
                // Flattening replaces every nested ResourceBase with a dictionary, so the Variable
                // value contains only dictionaries and plain values.
                var variableDict = FlattenResourceToDict(variableResource);
                // The top-level @id is assigned unconditionally, even if Id is null or empty.
                // Nested entries receive @id only when it is non-empty. It overwrites any @id key
                // produced by flattening.
                variableDict["@id"] = variableResource.Id;
                // @type is set to VariableResource's class meta name, which builds that metadata
                // if needed. It replaces any existing @type key.
                variableDict["@type"] = VariableResource.MetaData.ClassMetaName;
                
                // The key is added last, after the scalar columns.
                Add("Variable", variableDict);
            }
        }

        /// <summary>
        /// Flattens a ResourceBase to a dictionary, recursively handling nested ResourceBase objects.
        /// </summary>
        private static Dictionary<string, object> FlattenResourceToDict(ResourceBase resource)
        {
            // A fresh dictionary is built for each resource, so the flattened result holds none of
            // the source resource's own containers at its top level.
            var result = new Dictionary<string, object>();
            
            // The resource is enumerated as key/value pairs. Each key is copied once, and a
            // repeated key would simply overwrite the earlier entry.
            foreach (var kvp in resource)
            {
                // Only values that are themselves ResourceBase are recursed into. A list that
                // contains resources is stored as it is, not flattened. For example, with Unit set
                // to a string and Dim set to a nested resource whose Id is x, the result is a
                // dictionary with Unit unchanged and Dim holding the flattened pairs plus @id x.
                if (kvp.Value is ResourceBase nestedResource)
                {
                    // The recursion descends one nested resource per level and returns its
                    // dictionary before this entry is stored.
                    var nestedDict = FlattenResourceToDict(nestedResource);
                    // Add @id if the resource has one
                    if (nestedResource is IResourceIdentifiable identifiable && 
                        !string.IsNullOrEmpty(identifiable.Id))
                    {
                        // This @id overwrites any @id key that flattening produced for the nested
                        // resource.
                        nestedDict["@id"] = identifiable.Id;
                    }
                    // The nested dictionary replaces the resource object under the same key.
                    result[kvp.Key] = nestedDict;
                }
                else
                {
                    // Non-resource values, including collections and other objects, are stored by
                    // reference without copying.
                    result[kvp.Key] = kvp.Value;
                }
            }
            
            return result;
        }

        /// <summary>Gets the dynamically updated metadata.</summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // The row type has no operations and serves only as a shape embedded in the
                    // calibration results.
                    _metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationTuningParameterRowResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                    {
                        Description = "Tuning parameter row for WellCalibration results",
                    };

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Name",
                        Type = DomainObjectPropertyType.String,
                        Description = "The parameter name.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Unit",
                        Type = DomainObjectPropertyType.String,
                        Description = "The unit of measurement.",
                        ParentName = ClassName
                    });

                    // The five numeric columns are all declared as Double. The metadata does not
                    // express that the constructor's values may be null.
                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Initial",
                        Type = DomainObjectPropertyType.Double,
                        Description = "The initial value.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Optimized",
                        Type = DomainObjectPropertyType.Double,
                        Description = "The optimized value.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "OptimizedDiff",
                        Type = DomainObjectPropertyType.Double,
                        Description = "The difference between optimized and initial.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Normalized",
                        Type = DomainObjectPropertyType.Double,
                        Description = "The normalized value.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "NormalizedDiff",
                        Type = DomainObjectPropertyType.Double,
                        Description = "The difference between normalized and initial.",
                        ParentName = ClassName
                    });

                    // Reading VariableResource.MetaData builds that metadata if needed. Unlike the
                    // collection properties in the other calibration resources, no Target is set
                    // here.
                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Variable",
                        Type = DomainObjectPropertyType.CustomType,
                        CustomType = VariableResource.MetaData.ClassMetaName,
                        Description = "Variable information including unit and measurement details.",
                        ParentName = ClassName
                    });
                }

                return _metaData;
            }
        }
    }
}
