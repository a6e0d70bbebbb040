/*
 * Packages inflow performance results into a resource: a sequence of flow rates with matching
 * bottom hole pressures, a gas-model flag and calculation messages. Its keys match the properties
 * that its metadata declares. The constructor pairs each rate with the pressure at the same index
 * and wraps each pair in an IprPointSingleResource. MetaData builds its schema on first read and
 * keeps it in a static field. The schema declares one GET operation and three properties, and the
 * point array is typed by IprPointSingleResource's own metadata.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// A payload class for include data on ipr points.
    /// </summary>
    public class IprPointsResource : ResourceBase
    {
        /// <summary>
        /// Used as the metadata name, as the prefix of the ApiId and, through Ipr, in the link
        /// relation; changing it changes all three.
        /// </summary>
        private const string ClassName = "IprPoints";

        /// <summary>
        /// Hypermedia link relation name for IprPoints.
        /// </summary>
        public const string Ipr = RootRelation + ClassName;

        private const string QueryString = "completion=Node?id={id}";

        private const string Points = "Values";

        private const string IsGasModel = "IsGasModel";

        private const string Messages = "Messages";

        /// <summary>
        /// The version of this resource.
        /// </summary>
        private const string Version = "_2017.3";

        /// <summary>
        /// Built once by MetaData and reused after that; null until the first read.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="IprPointsResource" /> class.
        /// </summary>
        /// <param name="rates">
        /// Flow rate.
        /// </param>
        /// <param name="pressures">
        /// bottom hole pressures.
        /// </param>
        /// <param name="isGas">
        /// True if this is a gas model.
        /// </param>
        /// <param name="messages">
        /// The ipr calculation messages.
        /// </param>
        public IprPointsResource(IEnumerable<double> rates, IEnumerable<double> pressures, bool isGas, IEnumerable<string> messages)
        {
            {
                // Both sequences are materialized so pressures can be indexed by position, and
                // rates decides the count. With 3 rates and 4 pressures the fourth pressure is
                // dropped; with 3 rates and 2 pressures the list indexer throws
                // ArgumentOutOfRangeException at index 2.
                List<double> rateList = rates.ToList();
                List<double> pressureList = pressures.ToList();
                List<IprPointSingleResource> points =
                    rateList.Select((rate, index) => new IprPointSingleResource(pressureList[index], rate, index)).ToList();
                // The points are stored under the Values key, which is the same constant the array
                // property uses in the metadata.
                this.Add(Points, points);
            }

            this.Add(IsGasModel, isGas);
            this.Add(Messages, messages);
        }

        /// <summary>
        /// Gets the meta data for the IprPoints resource.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // A single GET operation whose class name is built from ClassName together with
                // Version.
                SupportedOperationMetadata[] operations =
                {
                    new SupportedOperationMetadata(
                        ClassName,
                        "Gets ipr points of the perforation",
                        SupportedOperationMetadata.OperationType.GET,
                        BuildClassName(ClassName, Version),
                        GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(IprPointsResource).FullName, operations)
                            {
                                Description = "Payload for returning ipr points."
                            };

                // ApiId carries the version suffix, while the schema Name stays the bare
                // ClassName.
                _metaData.ApiId = ClassName + Version;

                // Reading IprPointSingleResource.MetaData here builds that schema too if it has
                // not been built yet.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Points,
                            Type = DomainObjectPropertyType.Array,
                            CustomType = IprPointSingleResource.MetaData.ClassMetaName,
                            Description = "List of rate/pressure values.",
                            ParentName = _metaData.Name
                        });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = IsGasModel,
                            ParentName = ClassName,
                            Type = DomainObjectPropertyType.Bool,
                            CustomType = "http://www.w3.org/2001/XMLSchema#boolean",
                            Description = "True if a gas model."
                        });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Messages,
                            ParentName = ClassName,
                            Type = DomainObjectPropertyType.Array,
                            CustomType = Core.PrimitiveTypes.String,
                            Description = "ipr calculation messages."
                        });

                return _metaData;
            }
        }
    }
}
