/*
 * Gathers a list of CellData items together with the Entity they were added for.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    public class DynamicCellData
    {
        public DynamicCellData()
        {
            CellList = new List<CellData>();
        }

        internal List<CellData> CellList { get; }
        public Entity Entity { get; set; }
        public List<CellData> CellDataList => CellList;

        /// <summary>
        /// Each call appends the cell and overwrites Entity, so after several calls Entity holds
        /// the entity from the last call only.
        /// </summary>
        public void AddCell(Entity entity, CellData cell)
        {
            Entity = entity;
            CellList.Add(cell);
        }
    }
}
