using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Views
{
    /// <summary>
    /// Commands that the desktop's context menus make for the item they are offered on.
    /// </summary>
    internal static class Commands
    {
        /// <summary>
        /// Adds a nodal analysis point at the item: a well head places it through the well, other
        /// equipment through its network. It runs only where the connection rules allow a point.
        /// </summary>
        public static ICommand GetNodalPointCommand(ModelItem item)
        {
            return new RelayCommand(
                parameter => AddNodalPoint((Equipment)item),
                parameter => item is Equipment equipment && equipment.Network != null
                    && ServiceDirectory.GetService<IPresentationConnectionService>().CanConnectNodalPoint(item.DurableId));
        }

        private static void AddNodalPoint(Equipment equipment)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(equipment.Network);
                if (equipment is WellHead wellHead)
                {
                    wellHead.CreateNodalPoint(WellNodalPointPosition.WellHead);
                }
                else
                {
                    equipment.Network.CreateNodalPoint(equipment);
                }

                transaction.Commit();
            }
        }
    }
}
