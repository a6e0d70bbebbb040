/*
 * Pairs a property descriptor with an accessor for that property's value.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem
{
    public interface IWebApiPropertyValue
    {
        IWebApiProperty Property { get; }

        WebApiValueAccessor ValueAccessor { get; }
    }
}
