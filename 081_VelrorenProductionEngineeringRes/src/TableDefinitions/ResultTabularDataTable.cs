/*
 * Describes the TabularData results table as one lazily created shared instance. Parent table
 * names are built per task, and each row it reads is tagged Tubular.
 */
using Velroren.Production.Engineering.ResultsDatabase.Helpers;

namespace Velroren.Production.Engineering.ResultsDatabase.TableDefinitions
{
    internal sealed class ResultTabularDataTable : ResultItemsTable
    {
        private static ResultTabularDataTable _instance = null;
        public static ResultTabularDataTable Instance
        {
            get
            {
                return _instance ?? (_instance = new ResultTabularDataTable());
            }
        }
        protected override string TableName
        {
            get
            {
                return "TabularData";
            }
        }

        protected override string GetParentTableName(int taskId)
        {
            // Uses the base class's table name, not TabularData; for task 7 this gives that name
            // followed by "_7".
            return string.Format("{0}_{1}", base.TableName, taskId);
        }

        public override DataItemValues PopulateValues(object[] values)
        {
            var itemValue = base.PopulateValues(values);
            // Sets the data type after the base class fills the row's values.
            itemValue.DataType = DataItemType.Tubular;
            return itemValue;
        }
    }
}
