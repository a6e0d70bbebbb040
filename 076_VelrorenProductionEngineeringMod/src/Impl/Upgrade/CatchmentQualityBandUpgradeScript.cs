/*
 * Upgrades stored catchment data in two stages: a fixed batch of SQL statements runs first, either
 * through the database service's upgrade routine or one statement at a time on the engine, and
 * then row-by-row inserts follow. The second stage reads the first execution key from
 * Catchment_Assignment and the largest CatchmentPropertiesKey. It walks a counter up from that
 * maximum, giving each insert the next value and pairing each insert with an UPDATE of
 * ReferenceExecutionKey. Any exception is logged with the version and passed to ErrorAction
 * instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class CatchmentQualityBandUpgradeScript : BasicSqlDatabaseUpgradeScript
    {
        /// <summary>
        /// Resolved once, when the script is constructed; Execute reads only its DatabaseUpgrade
        /// member.
        /// </summary>
        private readonly IDatabaseService _databaseService = ServiceDirectory.GetService<IDatabaseService>();

        /// <summary>
        /// The base command list is empty here, because Execute builds and runs its own statements
        /// from GetUpgradeCommands.
        /// </summary>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// This is a lazy iterator, so the statements are produced as they are enumerated, and each
        /// execution path in Execute walks them once.
        /// </summary>
        private static IEnumerable<string> GetUpgradeCommands()
        {
            yield return "INSERT INTO [CatchmentProperties] (CatchmentPropertiesKey, MaxTime, TimeStep, StatisticalTime, AverageTime, ReferenceExecutionKey) VALUES (?, ?, ?, ?, ?, NULL);";
            yield return "INSERT INTO [CatchmentProperties_QualityBand] (CatchmentPropertiesKey, LowerBound, UpperBound) VALUES (?, ?, ?);";
            yield return "INSERT INTO [CatchmentProperties_QualityBand] (CatchmentPropertiesKey, LowerBound, UpperBound) VALUES (?, ?, ?);";
            yield return "INSERT INTO [CatchmentProperties_QualityBand] (CatchmentPropertiesKey, LowerBound, UpperBound) VALUES (?, ?, ?);";
            // Must run before the DELETE below, which keeps only executions referenced through
            // ReferenceExecutionKey; the CatchmentProperties row inserted above starts with NULL
            // there until this join fills it.
            yield return "UPDATE [CatchmentProperties] SET ReferenceExecutionKey = CatchmentExecutionKey FROM CatchmentProperties JOIN Catchment_Assignment  ON Catchment_Assignment.CatchmentPropertiesKey= CatchmentProperties.CatchmentPropertiesKey ;";
            yield return "DELETE FROM [CatchmentExecution] WHERE [CatchmentExecutionKey] IN (SELECT [CatchmentExecutionKey] FROM [CatchmentExecution]  WHERE [CatchmentExecutionKey] NOT IN ((SELECT ReferenceExecutionKey FROM CatchmentProperties)));";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
            yield return "";
        }

        /// <summary>
        /// Version is stored first so that the catch block can report which version failed.
        /// </summary>
        public override void Execute(ISqlEngine sqlEngine, Version version)
        {
            Version = version;

            try
            {
                var sql = GetUpgradeCommands();

                var dbService = _databaseService.DatabaseUpgrade;
                // Both branches receive the same statement sequence; only the runner differs.
                if (dbService.SupportsUpgrade)
                {
                    dbService.Upgrade(sqlEngine.Connection, sql, ErrorAction);
                }
                else
                {
                    foreach (var s in sql)
                    {
                        sqlEngine.ExecuteCommand(s);
                    }
                }

                var execution = sqlEngine.ExecuteQuery("SELECT CatchmentExecutionKey FROM Catchment_Assignment;");
                // Both an empty result and a first row with no columns end the upgrade here, after
                // the batch above has already run.
                if (!execution.Any() || !execution.First().Any())
                {
                    NuLogger.Error("Catchment_Assignment wasn't refer to any CatchmentExecution");
                    return;
                }

                // Only the first column of the first row is used, even if Catchment_Assignment has
                // several rows.
                var catchmentExecutionKey = execution.First().First();
                var results = sqlEngine.ExecuteQuery("SELECT MAX([CatchmentPropertiesKey]) FROM [CatchmentProperties];");
                if (!results.Any())
                {
                    NuLogger.Error("CatchmentProperties is empty");
                    return;
                }

                // Convert.ToInt32 accepts any boxed numeric width, so a long maximum of 10 becomes
                // the int 10.
                var propertiesKeyRow = Convert.ToInt32(results.First()[0]);

                // i is the counter shared by every later insert; each step takes the next value.
                // For example, a maximum of 10 with two qualifying Config rows gives 10, 11, 12,
                // 13, and the final delete uses 14.
                var i = propertiesKeyRow;
                var catchmentQualityBandFields = new List<string>
                {
                    "CatchmentPropertiesKey",
                    "LowerBound",
                    "UpperBound",
                    "",
                    ""
                };
                // This first insert uses i unchanged, which is the current maximum key and not one
                // past it.
                var script = new SqlWithParameter("INSERT INTO CatchmentProperties", catchmentQualityBandFields, Values(i))
                {
                    ExtraCommand = $" UPDATE CatchmentProperties SET ReferenceExecutionKey = {i}" +
                                   $" WHERE CatchmentPropertiesKey = {catchmentExecutionKey}"
                };
                script.Execute(sqlEngine);
                    
                var fields = new List<string>
                {
                    "CatchmentPropertiesKey",
                    "LowerBound",
                    "UpperBound",
                    "QualityBandBoundaryCompletion",
                    "QualityBandBoundaryCertainty",
                };

                
                // The prefix increment advances the shared counter before its value is copied, so
                // execution2 and i are equal afterwards.
                var execution2 = ++i;
                // These five values line up by position with the five names in fields.
                var values = new object[]
                {
                    execution2,
                    0.01,
                    0.4,
                    0.8,
                    1.0
                };

                var sqlWithParameter = new SqlWithParameter(
                    "INSERT INTO CatchmentProperties_QualityBand",
                    fields,
                    values)
                {
                    ExtraCommand = $" UPDATE CatchmentProperties SET ReferenceExecutionKey = {execution2}" +
                                   $" WHERE CatchmentPropertiesKey = {catchmentExecutionKey}"
                };
                sqlWithParameter.Execute(sqlEngine);

                // Each ConfigKey is unboxed with a direct (int) cast, so a value stored as any
                // other numeric type throws InvalidCastException, which the catch below handles.
                var results2 = sqlEngine.ExecuteQuery("SELECT ConfigKey FROM [Config] WHERE ConfigKey >= 3;");
                foreach (var result in results2)
                {
                    var execution1 = (int)result[0];
                    // Each Config row consumes one counter value, in the order the query returns
                    // the rows.
                    var property = ++i;
                    var sqlWithParameter1 = new SqlWithParameter("INSERT INTO CatchmentProperties", catchmentQualityBandFields, Values(property))
                    {
                        ExtraCommand =
                            $"UPDATE CatchmentProperties SET ReferenceExecutionKey = {property} WHERE CatchmentPropertiesKey = {execution1}"
                    };
                    sqlWithParameter1.Execute(sqlEngine);
                }

                // The prefix increment targets the key one past the last one assigned in this
                // method.
                sqlEngine.ExecuteCommand($"DELETE FROM [CatchmentQualityBand] WHERE CatchmentPropertiesKey = {++i};");
            }
            catch (Exception ex)
            {
                // The exception is logged and handed to ErrorAction but not rethrown, so Execute
                // returns normally after a failure.
                NuLogger.Error($"Update Error for version {Version}");
                ErrorAction("", ex);
            }
        }

        /// <summary>
        /// Returns five values that line up by position with catchmentQualityBandFields; only the
        /// key changes between calls.
        /// </summary>
        private IEnumerable<object> Values(int catchmentPropertiesKey)
        {
            return new List<object>
            {
                catchmentPropertiesKey,
                1,
                241316505.26,
                0.72,
                1.0,
            };
        }
    }
}
