using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System.Linq;
using Velroren.Production.Common.Diagnostics;




namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    /// <summary>
    /// MetaModel version 12/13 -&gt; 14
    /// </summary>
    internal class MetaModelUpgrade12_13 : MetaModelUpgrade
    {
        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <value>The commands.</value>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return "";
            yield return "";
        }
    }


    /// <summary>
    /// MetaModel version 13/14 -&gt; 15
    /// </summary>
    internal class MetaModelUpgrade13_14 : MetaModelUpgrade
    {
        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <value>The commands.</value>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return "";
        }
    }

    internal class MetaModelUpgrade14_15 : MetaModelUpgrade
    {
        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <value>The commands.</value>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return "";
        }
    }    

    /// <summary>
    /// MetaModel version 15/16 -&gt; 17
    /// </summary>
    internal class MetaModelUpgrade15_16 : MetaModelUpgrade
    {
        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <value>The commands.</value>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return "";
            string selectDurableIdSqlStatement = "";
            ICollection<object[]> reader = sqlEngine.ExecuteQuery(selectDurableIdSqlStatement);
            foreach (object[] row in reader)
            {
                var existingId = Convert.ToInt32(row[0]);
                var compilationVersionNumber = Convert.ToInt32(row[1]);
                var noObjectIdString = row[2];
                ObjectId noObjectId = new ObjectId(Convert.ToString(noObjectIdString), new string[] { "[Index]", compilationVersionNumber.ToString() });
                DurableId noObjectDurableId = new DurableId("", noObjectId.ToString());
                var durableIdString = noObjectDurableId.ToString();
                var updatedDurableIdString = string.Format("", durableIdString, durableIdString);
                var scriptFor = string.Format("", updatedDurableIdString, existingId);
                yield return scriptFor;
            }   
        }


    }

    internal class MetaModelUpgrade17 : MetaModelUpgrade
    {
        /// <summary>
        /// This method checks to see if there are any UDS rows already in the database. 
        /// If there aren't, then we simply pass the action to the base and do nothing.
        /// If there are, then we log them now that we know asynchrony will never be used 
        ///     and then we defeat asynchrony by wrapping it in an Action.
        /// </summary>
        public override IEnumerable<Action> Actions
        {
            get
            {
                return m_Actions;
            }
        }

        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine )
        {
            string tableName = DatabaseTableNameProvider.GetDatabaseName(typeof(PipeHeatTransfer).FullName);
            string anyRowQuery = $"SELECT COUNT(a.[Index]) FROM {tableName} a";
            bool anyRows = sqlEngine.ExecuteQuery(anyRowQuery).Any();
            if (!anyRows)
            {
                // No extant data means no nuggets to log
                yield break;
            }            
            string dropNullSql = $"ALTER TABLE {tableName}  ALTER COLUMN [UserDefinedCalculations] DROP NOT NULL";
            yield return dropNullSql;
            m_Actions.Add(LogTable);
        }

        private void LogNugget(string message)
        {
            NuLogger.Warn(message);
        }
        private readonly List<Action> m_Actions = new List<Action>();

        private void LogTable()
        {
            LogNugget(CoreResourceStrings.Upgrade_To_UType_UserDefined);
        }
    }


    class MetaModelUpgrade18 : MetaModelUpgrade
    {

        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return "";
        }


    }

    /// <summary>
    /// WI:29823426 -- Addition of SchedulingRuleActiveProperty to provide 'reset at start' type controls for scheduled sensitivity variables
    /// </summary>
    class MetaModelUpgrade34: MetaModelUpgrade
    {
        /// <summary>
        /// The existing objects we need to fill our with a data in our brand-new property
        /// </summary>
        private IEnumerable<object> EnumerateExistingSensitivityVariables(ISqlEngine sqlEngine)
        {
            string operationTable = DatabaseTableNameProvider.GetDatabaseName(typeof (SystemPerformanceOperation).FullName);
            string query = $"SELECT [Index] FROM {operationTable}";
            foreach (var existingSensitivityVariable in sqlEngine.ExecuteQuery(query))
            {
                yield return existingSensitivityVariable[0];
            }
        }

        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            IEnumerable<object> existingSensitivityVariables = EnumerateExistingSensitivityVariables(sqlEngine);
            using (var upgradeSdsCounterHelper = new UpgradeSdsCounterHelper(sqlEngine))
            {
                foreach (object sensitivityVariable in existingSensitivityVariables)
                {
                    CreateNewSchedulingRuleActiveProperty(sqlEngine, upgradeSdsCounterHelper, sensitivityVariable);
                }
            }
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Create new rows for the 'has sensitivies'
        /// </summary>
        /// <param name="sqlEngine">Our database</param>
        /// <param name="upgradeSdsCounterHelper">The magical thing that produces the Ordinal values to be fed into the SchedulableSensitivityPropertyValueSet</param>
        /// <param name="sensitivityVariable"></param>
        private static void CreateNewSchedulingRuleActiveProperty(ISqlEngine sqlEngine, UpgradeSdsCounterHelper upgradeSdsCounterHelper, object sensitivityVariable)
        {
            string parentTableName = DatabaseTableNameProvider.GetDatabaseName(typeof (SensitivityVariable).FullName);
            string syspOperationTable = DatabaseTableNameProvider.GetDatabaseName(typeof (SystemPerformanceOperation).FullName);
            for (int variableType = 0; variableType < 5; ++variableType)
            {
                var ordinal = upgradeSdsCounterHelper.NextCounter;
                var columns = new List<string>
                {
                    // ReSharper disable once StringLiteralTypo
                    // These are database columns in upgrade files, the case matters, so doesn't follow our normal adaptations.
                        "[Index]", "[VariableTypeKey]", "[Value]", "[ParentIndex]", "[ParentTableName]"
                };

                var columnValues = new List<object>
                {
                    ordinal, SensitivityVariableType.varSensitivity.ToString(),
                    true, sensitivityVariable, syspOperationTable
                };

                var upgradeSql = new SqlWithParameter(parentTableName, columns, columnValues);
                upgradeSql.Execute(sqlEngine);
            }
        }
    }
        class UserDefinedVariableUpgrade : MetaModelUpgrade
    {

        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return "";
            IEnumerable<object> existingSensitivityVariables = EnumerateExistingSensitivityVariables(sqlEngine);
            using (var upgradeSdsCounterHelper = new UpgradeSdsCounterHelper(sqlEngine))
            {
                foreach (object sensitivityVariable in existingSensitivityVariables)
                {
                    CreateNewSchedulingRuleActiveProperty(sqlEngine, upgradeSdsCounterHelper, sensitivityVariable);
                }
            }
        }

        /// <summary>
        /// The existing objects we need to fill our with a data in our brand-new property
        /// </summary>
        private IEnumerable<object> EnumerateExistingSensitivityVariables(ISqlEngine sqlEngine)
        {
            string operationTable = DatabaseTableNameProvider.GetDatabaseName(typeof(SystemPerformanceOperation).FullName);
            string query = $"SELECT [Index] FROM {operationTable}";
            foreach (var existingSensitivityVariable in sqlEngine.ExecuteQuery(query))
            {
                yield return existingSensitivityVariable[0];
            }
        }

        /// <summary>
        /// Create new rows for the 'has sensitivies'
        /// </summary>
        /// <param name="sqlEngine">Our database</param>
        /// <param name="upgradeSdsCounterHelper">The magical thing that produces the Ordinal values to be fed into the SchedulableSensitivityPropertyValueSet</param>
        /// <param name="sensitivityVariable"></param>
        private static void CreateNewSchedulingRuleActiveProperty(ISqlEngine sqlEngine, UpgradeSdsCounterHelper upgradeSdsCounterHelper, object sensitivityVariable)
        {
            string parentTableName = DatabaseTableNameProvider.GetDatabaseName(typeof(SensitivityVariable).FullName);
            string syspOperationTable = DatabaseTableNameProvider.GetDatabaseName(typeof(SystemPerformanceOperation).FullName);
            for (int variableType = 5; variableType < 10; ++variableType)
            {
                var ordinal = upgradeSdsCounterHelper.NextCounter;
                var columns = new List<string>
                {
                    // ReSharper disable once StringLiteralTypo
                    // These are database columns in upgrade files, the case matters, so doesn't follow our normal adaptations.
                        "[Index]", "[VariableTypeKey]", "[Value]", "[ParentIndex]", "[ParentTableName]"
                };

                var columnValues = new List<object>
                {
                    ordinal, "userDefined",
                    true, sensitivityVariable, syspOperationTable
                };

                var upgradeSql = new SqlWithParameter(parentTableName, columns, columnValues);
                upgradeSql.Execute(sqlEngine);
            }
        }
    }

}
