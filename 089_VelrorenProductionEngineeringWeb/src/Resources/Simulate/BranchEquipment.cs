/*
 * Wraps one branch equipment entry as an optional link to the equipment, an optional name and an
 * optional position index. All three are read from the entry's JSON in the constructor and are
 * read-only afterwards.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    internal class BranchEquipment : IBranchEquipment
    {
        public BranchEquipment(IPipesimWebService service, IJsonMapFacade jsonMapFacade)
        {
            var equipment = jsonMapFacade.Get("Equipment");

            // Without an Equipment token Link is set to None.
            Link = StrictOption.None<IWebApiLink>();
            if (equipment != null)
            {
                var equipmentId = equipment.Get<string>("@id");
                var equipmentTypeString = equipment.Get<string>("@type");
                // The "@type" string is resolved through the service's type store as a relative
                // URI, so the link carries the equipment's web API type alongside its relative
                // "@id".
                var equipmentType = new global::System.Uri(equipmentTypeString, global::System.UriKind.Relative);
                var equipmentWebApiType = service.Metadata.TypeStore.GetWebApiType(equipmentType);

                Link = StrictOption.Some<WebApiLink>(new WebApiLink(service, new global::System.Uri(equipmentId, global::System.UriKind.Relative), equipmentWebApiType));
            }

            var name = jsonMapFacade.Get<string>("Name");
            // A null or empty name becomes None.
            Name = string.IsNullOrEmpty(name) ? StrictOption.None<string>() : StrictOption.Some(name);

            // Index is Some only when the token exists, and the early return keeps the None
            // assignment below from overwriting it.
            if (jsonMapFacade.TokenExists("Index"))
            {
                var index = jsonMapFacade.Get<int>("Index");
                Index = StrictOption.Some<int>(index);
                return;
            }

            Index = StrictOption.None<int>();
        }

        public IStrictOption<IWebApiLink> Link { get; private set; }

        public IStrictOption<string> Name { get; private set; }

        public IStrictOption<int> Index { get; private set; }
    }
}
