/*
 * Holds a GFA resource wrapped in a strict option, so it may be absent.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Resources.GFA;

    using Velroren.Production.Common.Radix;

    public interface IGFAResponse {
        IStrictOption<IGFA> GFA { get; set; }
    }
}
