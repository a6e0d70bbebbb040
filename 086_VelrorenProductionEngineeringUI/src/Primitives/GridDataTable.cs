namespace Velroren.Production.Engineering.UI.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Linq;
    using UI.Grid;

    /// <summary>
    /// DataTable whose rows are GridDataRow and which builds a matching WPF DataGrid column for
    /// every data column it creates.
    /// </summary>
    public class GridDataTable : DataTable
    {
        private int bindingCounter;
        /// <summary>
        /// Keys are header names and values are binding names. Binding names double as DataColumn
        /// names, so the grid binding path resolves to the data column.
        /// </summary>
        private IDictionary<string, string> mappings = new Dictionary<string, string>();
        private IList<DataGridColumn> viewColumns = new List<DataGridColumn>();

        public GridDataTable()
        {
        }

        public GridDataTable(string tableName) : base(tableName)
        {
        }

        /// <summary>
        /// Both overrides are needed so that NewRow produces GridDataRow instances that share this
        /// table's mappings.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(GridDataRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new GridDataRow(builder, this.mappings);
        }

        /// <summary>
        /// Gets the view columns.
        /// </summary>
        /// <value>The view columns.</value>
        public IList<DataGridColumn> ViewColumns
        {
            get { return this.viewColumns; }
        }

        /// <summary>
        /// Creates a column for this data table and adds it to the view columns list.
        /// </summary>
        /// <param name="name">Name of the column.</param>
        /// <param name="type">Type of the column.</param>
        /// <param name="mode">Binding mode.</param>
        /// <returns>Returns true if the column can be created.</returns>
        /// <remarks>This method checks if the column can be created, if the same named or bound column
        /// is not present in the table.</remarks>
        public bool CreateColumn(string name, Type type, BindingMode mode, string bindingName)
        {
            // Both header names and binding names must be unique. On a duplicate, nothing is added
            // and false is returned.
            if ((this.mappings.ContainsKey(name) == false) && (this.mappings.Values.Contains(bindingName) == false))
            {
                this.SetNewBindingName(name, bindingName);
                this.AddGridColumn(name, bindingName, mode);
                this.AddTableColumn(name, bindingName, type);
                return true;
            }

            return false;
        }

        /// <summary>
        /// String-typed shortcut that discards the success flag.
        /// </summary>
        public void CreateColumn(string name, BindingMode mode, string bindingName)
        {
            this.CreateColumn(name, typeof(string), mode, bindingName);
        }

        private void AddGridColumn(string name, string bindingName, BindingMode mode)
        {
            //Create Grid Column
            CustomDataGridTextColumn column = new CustomDataGridTextColumn();
            Binding binding = new Binding(bindingName);
            column.Header = name;
            binding.Mode = mode;
            column.Binding = binding;
            this.viewColumns.Add(column);
        }

        private void AddTableColumn(string name, string bindingName, Type type)
        {
            //Create databable column
            DataColumn dataTableColumn = new DataColumn(bindingName, type);
            // Columns accept DBNull and stay editable, so rows can be added with cells left empty.
            dataTableColumn.AllowDBNull = true;
            dataTableColumn.Caption = name;
            dataTableColumn.ReadOnly = false;
            this.Columns.Add(dataTableColumn);
        }

        private void SetNewBindingName(string name, string bindingName)
        {
            this.bindingCounter++;
            this.mappings.Add(name, bindingName);
        }

        protected override void Dispose(bool disposing)
        {
            // Only view columns that implement IDisposable are disposed, and this happens before
            // the table itself.
            foreach (var column in this.viewColumns.OfType<IDisposable>())
            {
                column.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
