using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models
{
    /// <summary>
    /// Row list that carries the column descriptions of its schedule.
    /// </summary>
    public class ExpandoCollection : List<object>
    {
        public List<ScheduleColumnInfo> Columns { get; set; }

        public ExpandoCollection(List<ScheduleColumnInfo> columns) : base(new List<object>())
        {
            this.Columns = columns;
        }
    }
}
