using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Turns a sequence of objects into a DataTable: one column for each public instance field and
    /// readable property of T (a scalar T gives a single "Value" column), one row for each item.
    /// </summary>
    public class ObjectShredder<T>
    {
        readonly FieldInfo[] _fields;
        readonly PropertyInfo[] _properties;

        public ObjectShredder()
        {
            _fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance);
            _properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
        }

        /// <summary>
        /// Loads source into table (a new table when null), adding the columns it lacks.
        /// </summary>
        public DataTable Shred(IEnumerable<T> source, DataTable table, LoadOption? options)
        {
            if (table == null)
                table = new DataTable(typeof(T).Name);

            bool scalar = IsScalar(typeof(T));
            if (scalar)
                AddColumn(table, "Value", typeof(T));
            else
            {
                foreach (var f in _fields)
                    AddColumn(table, f.Name, f.FieldType);
                foreach (var p in _properties)
                    AddColumn(table, p.Name, p.PropertyType);
            }

            table.BeginLoadData();
            foreach (var item in source)
            {
                var values = new object[table.Columns.Count];
                if (scalar)
                    values[table.Columns["Value"].Ordinal] = item;
                else if (item != null)
                {
                    foreach (var f in _fields)
                        values[table.Columns[f.Name].Ordinal] = f.GetValue(item);
                    foreach (var p in _properties)
                        values[table.Columns[p.Name].Ordinal] = p.GetValue(item, null);
                }
                for (int i = 0; i < values.Length; i++)
                    values[i] = values[i] ?? DBNull.Value;

                if (options.HasValue)
                    table.LoadDataRow(values, options.Value);
                else
                    table.LoadDataRow(values, true);
            }
            table.EndLoadData();
            return table;
        }

        static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }

        static void AddColumn(DataTable table, string name, Type type)
        {
            if (table.Columns.Contains(name))
                return;
            // DataColumn takes no Nullable<>: a null value is stored as DBNull.
            table.Columns.Add(name, Nullable.GetUnderlyingType(type) ?? type);
        }
    }
}
