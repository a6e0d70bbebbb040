namespace NORVOTOR.Data
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public static class ShredderExtensions
    {
        /// <summary>
        /// Serialize a collection of entities as a DataTable.
        /// </summary>
        /// <param name="source">The entity collection.</param>
        /// <returns>The corresponding DataTable.</returns>
        public static DataTable ToDataTable<T>(this IEnumerable<T> source)
        {
            ObjectShredder<T> s = new ObjectShredder<T>();
            return s.Shred(source, null, null);
        }

        /// <summary>
        /// Serialize a collection of DataRow as a DataTable.
        /// </summary>
        /// <param name="source">The entity collection.</param>
        /// <returns>The corresponding DataTable.</returns>
        public static DataTable ToDataTable(this IEnumerable<DataRow> source)
        {
            // The schema comes from the first row's table, so all rows are expected to share that
            // schema. An empty sequence returns null, not an empty table.
            DataTable template = source.Select(r => r.Table).FirstOrDefault();
            if (template == null)
            {
                return null;
            }

            DataTable dataTable = template.Clone();
            dataTable.BeginLoadData();
            foreach (DataRow dr in source)
            {
                dataTable.ImportRow(dr);
            }

            dataTable.EndLoadData();

            // ImportRow keeps each row's state. This resets them all to Unchanged.
            dataTable.AcceptChanges();
            return dataTable;
        }
    }
}
