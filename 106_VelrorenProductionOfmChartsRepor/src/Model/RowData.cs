// Written for this build: the report grid's rows; no part of the first commit holds them. The grid
// binds each field to Cells[index] of a row.
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    /// <summary>One row of the report: a date and one cell per report column, in column order.</summary>
    public class RowData : IDisposable
    {
        public RowData(DateTime date)
        {
            Date = date;
            Cells = new List<CellData>();
        }

        public DateTime Date { get; }

        public List<CellData> Cells { get; }

        /// <summary>Stops the cells listening to their columns.</summary>
        public void Dispose()
        {
            foreach (var cell in Cells)
            {
                cell.Dispose();
            }
        }
    }
}
