/*
 * WMS settings add format, layers, styles, background transparency and version to the shared map
 * service settings. Credential settings add a user and password.
 */
using System;

using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    internal interface IWmsMapServiceSettings : IMapServiceSettings, ICloneable
    {
        MapServiceFormat Format { get; set; }

        string Layers { get; set; }

        string Styles { get; set; }

        bool Transparentbg { get; set; }

        string Version { get; set; }
    }

    /// <summary>
    /// Adds only a user name and password to the shared settings. Both values are settable strings.
    /// </summary>
    internal interface ICredentialMapServiceSettings : IMapServiceSettings, ICloneable
    {
        string Password { get; set; }

        string User { get; set; }
    }
}

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Settings of a KML service: the shared settings only.
    /// </summary>
    internal interface IKmlServiceSettings : IMapServiceSettings, ICloneable
    {
    }
}
