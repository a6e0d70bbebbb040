/*
 * Plain mutable holder implementing IOldWebApiModelItem, pairing a string Id with a WebApiType
 * string.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Private
{
    internal class OldWebApiModelItem : IOldWebApiModelItem
    {
        public string Id { get; set; }
        public string WebApiType { get; set; }
    }
}
