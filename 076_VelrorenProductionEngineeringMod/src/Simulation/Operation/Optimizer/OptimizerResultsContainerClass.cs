/*
 * Holds result data items in the order they were added. Items with the same name, item type and
 * description count as one entry, so adding a match replaces the earlier item and moves that entry
 * to the end of the list.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class OptimizerResultsContainerClass
    {
        private List<DataItem> _items = new List<DataItem>();
        public List<DataItem> Items => _items;

        public void Add(DataItem item)
        {
            var itemWithSameName = _items.FirstOrDefault(e => e.Name == item.Name && e.ItemType == item.ItemType && e.Description == item.Description);
            if (itemWithSameName != null)
                _items.Remove(itemWithSameName);
            
            Items.Add(item);
        }
    }
}
