/*
 * Serializable request built by CreateDualStringRequest that lists wells to pair and to unpair,
 * with a flag to reset all.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System;
    using global::System.Collections.Generic;

    public interface IDualStringRequest: IISJsonLdSerializable {
        void SetPairs(IEnumerable<IWebApiLink> wells);
        void SetUnPairs(IEnumerable<IWebApiLink> wells);

        Boolean ResetAll { get; set; }
    }
}
