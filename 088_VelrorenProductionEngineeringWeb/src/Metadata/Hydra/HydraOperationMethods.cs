/*
 * HTTP verbs used as Hydra operation method values. The class is internal because it has no access
 * modifier.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Hydra
{
    static class HydraOperationMethods
    {
        public const string Get = "GET";
        public const string Post = "POST";
        public const string Patch = "PATCH";
        public const string Delete = "DELETE";
    }
}
