/*
 * Describes how simulation result values are shaped in the Web API, both as resource instances and
 * as schema metadata. The constructors fill a resource with the variable, the branch or equipment
 * identity, the variable's short name and measurement, and optionally the case and node name; the
 * typed subclasses then add the array of values. Each class builds its DomainObjectMetadata lazily
 * in a static getter and caches it. The double and string variants name the untyped ResultValue
 * metadata as their Parent before adding an array property typed with an XML Schema type.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Only subclasses can construct it, since its constructor is protected; it supplies the
    /// entries shared by every typed result value.
    /// </summary>
    public class ResultValueResource : ResourceBase
    {
        /// <summary>
        /// Cache for the metadata built by MetaData; null until the first read, after which every
        /// read returns this same instance.
        /// </summary>
        private static DomainObjectMetadata _metaData;
        private const string ClassName = "ResultValue";
        /// <summary>
        /// Protected so the typed subclasses store their values under the same key that their
        /// metadata declares.
        /// </summary>
        protected const string ResultValues = "ResultValues";
        private const string VariableName = "VariableName";
        private const string Variable = "Variable";
        private const string Measurement = "Measurement";
        private const string InvolvedEntity = "InvolvedEntity";
        private const string Case = "Case";
        private const string NodeName = "NodeName";
        /// <summary>
        /// Query template handed to GetUri together with the class name to form the address of the
        /// Results operation.
        /// </summary>
        private const string QueryString = "id={id}";


        /// <summary>
        /// VariableName and Measurement are read from the variable's own ShortName and Measurement
        /// entries when the resource is created, so they hold whatever the variable carried at that
        /// moment.
        /// </summary>
        protected ResultValueResource(VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, string nodeName=null, string branchName=null)
        {
            Add(Variable, variable);
            Add(InvolvedEntity, branchId);
            Add(VariableName, variable["ShortName"]);
            Add(Measurement, variable[Measurement]);


            // A null case or node name leaves that key out of the resource altogether rather than
            // adding it with a null value. The Variable and InvolvedEntity entries are added
            // unconditionally, even when branchId is null.
            if (caseId != null)
            {
                Add(Case, caseId);
            }
            if (nodeName != null)
            {
                Add(NodeName, nodeName);
            }
        }

        /// <summary>
        /// Builds the metadata on the first read and returns the cached instance afterwards. The
        /// typed subclasses read this as their Parent, so they may build it before it is listed
        /// directly.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var links = new[]
                            {
                                new SupportedOperationMetadata(ClassName,
                                                               "Results",
                                                               SupportedOperationMetadata.OperationType.GET,
                                                               DomainObjectMetadata.BuildClassName(ClassName),
                                                                GetUri(ClassName, QueryString))
                            };

                _metaData = new DomainObjectMetadata(ClassName,
                                                     typeof(ResultValueResource).FullName,
                                                     links)
                            {
                                Description = "Result value resource"
                            };

                // InvolvedEntity and Case are declared as resource links targeting ModelItem and
                // Case, matching the dictionaries the constructor stores under those keys.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = InvolvedEntity,
                    Type = DomainObjectPropertyType.Resource,
                    Description = "The (Web API) identity of the equipment or branch.",
                    Target = "ModelItem",
                    ParentName = _metaData.Name
                }, string.Empty);

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Case,
                    Type = DomainObjectPropertyType.Resource,
                    Description = "The case for simulation.",
                    Target = Case,
                    ParentName = _metaData.Name
                }, string.Empty);

                // Reading VariableResource.MetaData here, and MeasurementResourceMetadata.MetaData
                // below, means building this metadata also builds those two if they are not cached
                // yet.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Variable,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Resource,
                    Target = VariableResource.MetaData.Name,
                    Description = "Variable."
                }, string.Empty);

                // NodeName is always declared in the schema, even though the constructor adds it
                // only when a node name is passed.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = NodeName,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Target = "Node Name",
                    Description = "Node Name of the branch."
                }, string.Empty);


                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = VariableName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Name of the Variable.",
                    ParentName = ClassName
                }, string.Empty);

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Measurement,
                    Type = DomainObjectPropertyType.Resource,
                    Target = MeasurementResourceMetadata.MetaData.Name,
                    Description = "The measurement of the variable.",
                    ParentName = ClassName
                }, string.Empty);

                return _metaData;
            }
        }

        public string Id { get; private set; }
    }

    /// <summary>
    /// Result value whose ResultValues entry is declared as an array of XML Schema doubles. The
    /// constructor passes the shared fields up to ResultValueResource and then adds the values it
    /// was given.
    /// </summary>
    public class ResultValueDoubleResource : ResultValueResource
    {
        private static DomainObjectMetadata _myMetaData;
        /// <summary>
        /// Hides the base ClassName, so every use of ClassName inside this class, including the
        /// operation link and metadata name, means ResultValueDouble.
        /// </summary>
        new protected const string ClassName = "ResultValueDouble";
        private const string QueryString = "id={id}";

        public ResultValueDoubleResource(IEnumerable<object> resultValues, VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, string nodeName=null)
            : base(variable, branchId, caseId, nodeName)
        {
            Add(ResultValues, resultValues);

        }

        /// <summary>
        /// Exposed as MetaData1 with its own cache field, so it does not clash with the inherited
        /// MetaData, which still returns the untyped ResultValue metadata.
        /// </summary>
        public static new DomainObjectMetadata MetaData1
        {
            get
            {
                if (_myMetaData != null)
                {
                    return _myMetaData;
                }

                var links = new[]
                            {
                                new SupportedOperationMetadata(ClassName,
                                                               "Results",
                                                               SupportedOperationMetadata.OperationType.GET,
                                                               DomainObjectMetadata.BuildClassName(ClassName),
                                                                GetUri(ClassName, QueryString))
                            };

                // Setting Parent reads ResultValueResource.MetaData, building and caching the base
                // metadata first if it has not been read yet.
                _myMetaData = new DomainObjectMetadata(ClassName,
                                                     typeof(ResultValueDoubleResource).FullName,
                                                     links)
                            {
                                Description = "Result value resource",
                                Parent = ResultValueResource.MetaData
                            };

                // Called after the initializer has assigned Parent, so the parent metadata it
                // works from already exists.
                _myMetaData.PopulateParentProperties(_myMetaData.ParentProperties);

                // The one property this subclass adds: the result values as an array of doubles.
                _myMetaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = ResultValues,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Array,
                    CustomType = "http://www.w3.org/2001/XMLSchema#double",
                    Description = "Result values."
                }, string.Empty);

                return _myMetaData;
            }
        }
    }

    /// <summary>
    /// Same construction and metadata as the double variant, except for ClassName and the XML
    /// Schema string element type of ResultValues.
    /// </summary>
    public class ResultValueStringResource : ResultValueResource
    {
        private static DomainObjectMetadata _myMetaData;
        new protected const string ClassName = "ResultValueString";
        private const string QueryString = "id={id}";

        public ResultValueStringResource(IEnumerable<object> resultValues, VariableResource variable, Dictionary<string, object> branchId, Dictionary<string, object> caseId, string nodeName=null)
            : base(variable, branchId, caseId, nodeName)
        {
            Add(ResultValues, resultValues);
        }

        public static new DomainObjectMetadata MetaData1
        {
            get
            {
                if (_myMetaData != null)
                {
                    return _myMetaData;
                }

                var links = new[]
                            {
                                new SupportedOperationMetadata(ClassName,
                                                               "Results",
                                                               SupportedOperationMetadata.OperationType.GET,
                                                               DomainObjectMetadata.BuildClassName(ClassName),
                                                                GetUri(ClassName, QueryString))
                            };

                _myMetaData = new DomainObjectMetadata(ClassName,
                                                     typeof(ResultValueStringResource).FullName,
                                                     links)
                            {
                                Description = "Result value resource",
                                Parent = ResultValueResource.MetaData
                            };

                _myMetaData.PopulateParentProperties(_myMetaData.ParentProperties);

                // Only the element type differs from the double variant, marking each result value
                // as a string.
                _myMetaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = ResultValues,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Array,
                    CustomType = "http://www.w3.org/2001/XMLSchema#string",
                    Description = "Result values."
                }, string.Empty);

                return _myMetaData;
            }
        }
    }
}
