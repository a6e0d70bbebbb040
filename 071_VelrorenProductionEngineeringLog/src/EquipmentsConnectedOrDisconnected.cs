using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// The two items a connection was made or broken between. Once the model holds the change, the
    /// wells among them (and the wells at the ends of a connection among them) have their stream
    /// outlets validated again.
    /// </summary>
    internal class EquipmentsConnectedOrDisconnected
    {
        private readonly DurableId[] _items;

        public EquipmentsConnectedOrDisconnected(DurableId first, DurableId second)
        {
            _items = new[] { first, second }.Where(id => id != null).ToArray();
        }

        public void ValidateStreamOutlets()
        {
            var validationService = ServiceDirectory.GetService<IValidationService>();
            if (validationService == null)
                return;
            foreach (var id in _items)
            {
                var item = FacadeAccessor.Resolve<ModelItem>(id);
                if (item is Connection connection)
                {
                    Queue(validationService, connection.StartEquipment);
                    Queue(validationService, connection.EndEquipment);
                }
                else
                {
                    Queue(validationService, item);
                }
            }
        }

        private static void Queue(IValidationService validationService, ModelItem item)
        {
            if (item is WellHead wellHead)
                validationService.QueueInToBeValidatedItem(wellHead);
        }
    }
}
