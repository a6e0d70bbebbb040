/*
 * Internal contracts for parsing map service settings, converting to XML and generating access
 * tokens.
 */
namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    internal interface IMapServiceSettingsParser
    {
        IMapServiceSettings Parse();
    }

    internal interface IXmlConvertible
    {
        string ToXml();
    }

    internal interface IAccessTokenGenerator
    {
        TokenResponse GenerateToken();
    }
}
