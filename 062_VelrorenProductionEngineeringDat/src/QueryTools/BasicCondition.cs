namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    /// <summary>
    /// Base class for conditions on a single column.
    /// </summary>
    public abstract class BasicCondition
    {
        public BasicCondition(string columnName, object value)
        {
            this.ColumnName = columnName;
            this.Value = value;
        }

        public string ColumnName
        {
            get;
            set;
        }

        public object Value
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the expression itself.
        /// </summary>
        public abstract string Construct
        {
            get;
        }
    }
}
