/*
 * Describes a result value resource for boolean values. The constructor passes the variable, the
 * branch and case identifiers and the node name to ResultValueResource, then attaches the result
 * values. The static MetaData1 property builds schema metadata for the type once and caches it.
 * That metadata declares one GET operation, addressed through an id query template, and takes its
 * parent from ResultValueResource.MetaData. It then adds a ResultValues property typed as an XML
 * Schema boolean.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{    public class ResultValueBooleanResource : ResultValueResource
    {
        private const string ClassName = "ResultValueBoolean";
        private static DomainObjectMetadata _myMetaData;

        /// <summary>
        /// Template resource for fetching result values.  Use QueryString and the GridIndex to construct response.
        ///
        /// </summary>
        /// <param name="resultValues"></param>
        /// <param name="variable">SHARED rather than COPIED resource</param>
        /// <param name="branchId"></param>
        /// <param name="caseId"></param>
        /// <param name="nodeName"></param>
        public ResultValueBooleanResource(IEnumerable<object> resultValues, VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, string nodeName = null)
            : base(variable, branchId, caseId, nodeName, null)
        {
            // The values are added only after the base constructor has finished, under the
            // inherited ResultValues name, and the sequence is handed to Add unchanged.
            Add(ResultValues, resultValues);
        }

        /// <summary>
        /// GetUri combines this template with ClassName to give the GET operation's address, with
        /// {id} left for the caller to fill.
        /// </summary>
        private const string QueryString = "id={id}";
        public new static DomainObjectMetadata MetaData1
        {
            get
            {
                // After the first build, every read returns this same cached instance, so the
                // ResultValues property is added only once.
                if (_myMetaData != null) return _myMetaData;
                var supportedOps = new[] {
                    new SupportedOperationMetadata(ClassName, "Results", SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName), ResourceBase.GetUri(ClassName, QueryString))
                };
                _myMetaData = new DomainObjectMetadata(ClassName, typeof(ResultValueBooleanResource).FullName, supportedOps)
                {
                    // Copy down the parent's properties
                    Description = "Result value resource",
                    Parent = ResultValueResource.MetaData
                };

                // This runs after the object initializer has set Parent, and before the type's own
                // ResultValues property is added.
                _myMetaData.PopulateParentProperties(_myMetaData.ParentProperties);
                // Add the Attribute: ResultValues
                _myMetaData.AddProperty(new DomainObjectMetadataProperty()
                {
                    Name = ResultValues,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Boolean,
                    CustomType = "http://www.w3.org/2001/XMLSchema#boolean",
                    Description = "Result values."
                }, "");
                return _myMetaData;
            }
        }        
    }
}
