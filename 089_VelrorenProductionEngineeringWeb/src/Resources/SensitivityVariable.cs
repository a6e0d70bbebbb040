/*
 * Holds one sensitivity variable as read from the server, with every field optional.
 * SensitivityVariablesClientResource fills it and adds it to a SensitivityVariablesClientResponse.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// The parser assigns only the properties whose tokens it finds, so the others stay null rather
    /// than StrictOption.None, and readers need a null check before IsSome.
    /// </summary>
    public class SensitivityVariable : ISensitivityVariable
    {
        public IStrictOption<string> Id { get; set; }
        public IStrictOption<string> Type { get; set; }
        public IStrictOption<string> HydraProperty { get; set; }
        public IStrictOption<string> Name { get; set; }
        public IStrictOption<string> DisplayName { get; set; }
        public IStrictOption<string> VariableType { get; set; }
        public IStrictOption<IWebApiLink> BaseObject { get; set; }
        public IStrictOption<IWebApiLink> PropertyOwner { get; set; }
        public IStrictOption<IMeasurementClient> Measurement { get; set; }
    }
}
