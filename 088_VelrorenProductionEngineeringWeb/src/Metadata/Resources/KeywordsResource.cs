/*
 * Assembles the answer to a network keywords request: the simulation files, the keyword-to-UID
 * records, per-well pst curve content and the identity of the operation that produced them. The
 * constructor stores these under the keys that its metadata declares and also exposes the
 * operation's durable ID through IDurableIdProvider. MetaData is built once and cached, and
 * declares a GET and a POST on the same URI. It types each array by the metadata of its item
 * class, so the first read also builds the KeywordsContent, KeywordInfoResource and
 * WellCurvePstContentResource schemas.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using System;
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

    /// <summary>
    /// A payload class for include data on keywords results.
    /// </summary>
    public class KeywordsResource : ResourceBase, IDurableIdProvider
    {
        /// <summary>
        /// Key for the KeywordsContent list; its schema property carries the same name.
        /// </summary>
        private const string Parts = "Parts";

        private const string KeywordInfo = "KeywordInfo";

        /// <summary>
        /// Key for the per-well pst curve list passed in as pstContents.
        /// </summary>
        private const string WellCurvesPstContent = "WellCurvesPstContent";

        private const string ClassName = "Keywords";

        /// <summary>
        /// Document Outline: Keywords.
        /// </summary>
        public const string Keywords = RootRelation + ClassName;

        /// <summary>
        /// Link Relation ($ prefix ensures the HttpRouteLink extended function is used): 
        /// /?node&lt;NodeId&gt;?o=Operation,
        /// Hypermedia link defined between desired resource(s) and the
        /// document lifecycle operation, "Operation".
        /// </summary>
        public const string Operation = RootRelation + "Operation";

        /// <summary>
        /// Passed with ClassName to GetUri for both the GET and the POST, so the two operations
        /// share one URI.
        /// </summary>
        private const string QueryString = "operation=Node?id={id}";

        /// <summary>
        /// Null until the first MetaData read, then reused by every later read.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeywordsResource" /> class.
        /// </summary>
        /// <param name="parts">
        /// The parts.
        /// </param>
        /// <param name="keyInfo">
        /// The key Info.
        /// </param>
        /// <param name="op">
        /// The operation (identity of the current operation itself).
        /// </param>
        /// <param name="pstContents">
        /// The json data for pst curves
        /// </param>
        public KeywordsResource(
            List<KeywordsContent> parts,
            List<KeywordInfoResource> keyInfo,
            DurableId op,
            List<WellCurvePstContentResource> pstContents)
        {
            // Unlike the other keys, the operation is stored under Operation, which includes
            // RootRelation, and the metadata declares the property under that same prefixed name.
            this.Add(Parts, parts);
            this.Add(KeywordInfo, keyInfo);
            this.Add(Operation, op);
            // The same DurableId is both the Operation property value and the identity this
            // resource reports through IDurableIdProvider.
            this.DurableId = op;
            this.Add(WellCurvesPstContent, pstContents);
        }

        /// <summary>
        ///  Gets KeywordsResource Metadata.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // GET and POST differ in verb, description and the POST's InputType, which names
                // KeywordsRequestResource's schema as the request body.
                SupportedOperationMetadata[] operations =
                {
                    new SupportedOperationMetadata(
                        ClassName,
                        "Gets the network simulation keywords",
                        SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString)),
                    new SupportedOperationMetadata(
                        ClassName,
                        "Gets the network simulation keywords(optionally recalculates the flowpath for each well)",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString))
                    {
                        InputType = KeywordsRequestResource.MetaData.ClassMetaName
                    }
                };

                // The schema name is the literal Keywords, not the type name, and the operations
                // array is fixed at construction before any properties are added.
                _metaData = new DomainObjectMetadata(ClassName, typeof(KeywordsResource).FullName, operations)
                            {
                                Description =
                                    "Payload for returning network keywords and related metadata."
                            };

                // CustomType gives the array's item schema by class meta name, while Target names
                // the item class by its CLR type name.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Parts,
                            Type = DomainObjectPropertyType.Array,
                            CustomType = KeywordsContent.MetaData.ClassMetaName,
                            Target = typeof(KeywordsContent).Name,
                            Description = "files required for the simulation.",
                            ParentName = _metaData.Name
                        });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = KeywordInfo,
                            Type = DomainObjectPropertyType.Array,
                            CustomType = KeywordInfoResource.MetaData.ClassMetaName,
                            Target = typeof(KeywordInfoResource).Name,
                            Description = "Keyword records correlating the UID, involved entities, and engine keywords in the payload.",
                            ParentName = _metaData.Name
                        });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = WellCurvesPstContent,
                            Type = DomainObjectPropertyType.Array,
                            CustomType = WellCurvePstContentResource.MetaData.ClassMetaName,
                            Target = typeof(WellCurvePstContentResource).Name,
                            Description = "pst content for a well.",
                            ParentName = _metaData.Name
                        });

                // Typed as a Uri targeting ModelItem, which matches the DurableId the constructor
                // stores under this key.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Operation,
                            Type = DomainObjectPropertyType.Uri,
                            Description =
                                "The (Web API) identity of the Network simulation operation.",
                            Target = "ModelItem",
                            ParentName = _metaData.Name
                        });

                // Warnings is declared in the schema but not among the values this constructor
                // adds.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Warnings,
                            Type = DomainObjectPropertyType.Array,
                            CustomType = Core.PrimitiveTypes.String,
                            Description = "Network simulation warnings.",
                            ParentName = _metaData.Name
                        });

                // Later reads return this instance without adding further properties.
                return _metaData;
            }
        }

        /// <summary>
        /// Gets the durable id.
        /// </summary>
        /// <value>
        /// The durable id.
        /// </value>
        public DurableId DurableId { get; private set; }
    }
}
