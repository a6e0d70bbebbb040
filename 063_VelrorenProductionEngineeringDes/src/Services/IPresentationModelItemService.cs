using System.Collections;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>Creates, names, lists and deletes the model items that the network editor shows.</summary>
    public interface IPresentationModelItemService
    {
        IEnumerable GetAll(ModelItemType type);

        ModelItem CreateModelItem(ModelItemType type);

        ModelItem CreateModelItem(Network network, ModelItemType type, GeographicPoint geographicPoint, bool promptForTemplate);

        ModelItem CreateModelItem(Network network, ICreateNetworkItem networkItemFactory, GeographicPoint geographicPoint, bool promptForTemplate);

        ModelItem CreateModelItem(Network network, ModelItemType type, bool promptForTemplate);

        ModelItem CreateWellForJunctionConvert();

        ModelItem CreateModelItem(Network network, ICreateNetworkItem networkItemFactory, bool promptForTemplate);

        void Delete(DurableId[] itemIds);

        string GetDefaultName(ModelItemType type, string root = null);

        string GetDefaultNameForDownholeItem(WellHead wellHead, ModelItemType type, WellString wellString, string root = null);
    }
}
