using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    /// <summary>
    /// The values a batch sequence captured, by node and property identifier.
    /// </summary>
    public interface IBatchData
    {
        IEnumerable<Uri> Nodes { get; }

        IEnumerable<Uri> GetUniquePropertyIdentifiers(Uri node);

        DiscriminatedValue GetEffectiveValue(Uri node, Uri property);
    }
}
