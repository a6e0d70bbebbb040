/*
 * Models a well calibration response and its metadata. The constructor fills a resource with an OK
 * status, a Parameters collection holding one parameters resource, and a TestData collection of
 * wrapper resources. The static MetaData property lazily describes two operations on the same URI
 * template, POST and GET, each with an empty input type, plus a property entry for each of the two
 * collections. Reading MetaData also forces the metadata of the empty request, the parameters
 * resource and the node base class resource to be built.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Links;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
    /// <summary>
    ///     Well calibration resource class.
    /// </summary>
    public class WellCalibrationResource : ResourceBase
    {
        private const string ClassName = "WellCalibration";
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        ///     Initializes a new instance of the <see cref="WellCalibrationResource" /> class.
        /// </summary>
        /// <param name="parametersResource">The parameters resource.</param>
        /// <param name="testDataResources">The test data resources.</param>
        public WellCalibrationResource(
            WellCalibrationParametersResource parametersResource,
            IEnumerable<WellCalibrationTestDataWrapperResource> testDataResources)
        {
            // The status code is fixed to OK. The constructor performs no validation, so null
            // arguments are stored as they are.
            Code = HttpStatusCode.OK;

            // The single parameters resource is wrapped in a one-element array so that Parameters
            // is exposed as a collection, matching its metadata description. A null argument
            // yields an array containing one null element.
            Add("Parameters", new WellCalibrationParametersResource[] { parametersResource });

            // The test data sequence is added as it is, without copying, so a lazily evaluated
            // sequence is enumerated whenever it is read later.
            Add("TestData", testDataResources);
        }

        /// <summary>Gets the dynamically updated metadata.</summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // Both operations use the same class name as their return type and the same
                    // URI template. They differ only in HTTP method and description.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                            ClassName, "Gets well calibration data",
                            SupportedOperationMetadata.OperationType.POST,
                            DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, "operation=Node?id={id}&type="))
                        {
                            InputType = EmptyRequestResource.MetaData.ClassMetaName
                        },
                         new SupportedOperationMetadata(
                            ClassName, "Gets well calibration results after simulation",
                            SupportedOperationMetadata.OperationType.GET,
                            DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, "operation=Node?id={id}&type="))
                        {
                            InputType = EmptyRequestResource.MetaData.ClassMetaName
                        }
                    };

                    // Unlike the link resources, this record has no Parent and no ApiId, only a
                    // description.
                    _metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationResource).FullName, operations)
                    {
                        Description = "WellCalibration operations collection."
                    };

                    // The CustomType points at the parameters resource's class meta name, so
                    // reading it builds that metadata.
                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Parameters",
                        Type = DomainObjectPropertyType.CustomType,
                        CustomType = WellCalibrationParametersResource.MetaData.ClassMetaName,
                        Target = typeof(WellCalibrationParametersResource).Name,
                        Description = "Collection of test parameters.",
                        ParentName = ClassName
                    });

                    // This property's CustomType is taken from NodeBaseClassResource and its
                    // Target is this class, not the wrapper type the constructor stores.
                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "TestData",
                        Type = DomainObjectPropertyType.CustomType,
                        CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                        Target = typeof(WellCalibrationResource).Name,
                        Description = "Collection of test data.",
                        ParentName = ClassName
                    });

                }

                return _metaData;
            }
        }
    }
}
