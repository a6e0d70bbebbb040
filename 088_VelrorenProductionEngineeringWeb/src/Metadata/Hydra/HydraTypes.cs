/*
 * Term names written into Hydra API documentation. Some carry the hydra: or owl: prefix or are
 * JSON-LD keywords, while others are bare terms that resolve only through the document's context.
 * The class is internal because no access modifier is given.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Hydra
{
    static class HydraTypes
    {
        public const string Class = "hydra:Class";
        public const string Title = "hydra:title";
        public const string Code = "code";
        public const string StatusCodes = "statusCodes";
        public const string Returns = "returns";
        public const string Expects = "expects";
        public const string Property = "property";
        public const string ReadOnly = "readonly";
        public const string WriteOnly = "writeonly";
        public const string Method = "method";
        public const string Required = "required";
        public const string SupportedOperation = "supportedOperation";
        public const string SupportedProperty = "supportedProperty";
        public const string SupportedPropertyType = "hydra:SupportedProperty";
        public const string SupportedClass = "supportedClass";
        public const string Label = "label";
        /// <summary>
        /// ClassDescription and OperationDescription share the bare string description, whereas
        /// PropertyDescription uses hydra:description, so the output key depends on what is being
        /// described.
        /// </summary>
        public const string ClassDescription = "description";
        public const string OperationDescription = "description";
        public const string PropertyDescription = "hydra:description";
        public const string Domain = "domain";
        public const string Range = "range";
        public const string SubClassOf = "subClassOf";
        public const string HydraCollection = "hydra:Collection";
        public const string Container = "@container";
        public const string List = "@list";
        public const string HydraMember = "hydra:member";
        public const string Operation = "hydra:Operation";
        public const string HydraLink = "hydra:Link";
        public const string OneOf = "owl:oneOf";
        public const string WebServiceUri = "uri";
    }
}
