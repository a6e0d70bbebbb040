/*
 * Adds calibration tables and default calibration rows to an existing project database. Execute
 * runs the schema statements, either through the database service's upgrade routine or one at a
 * time on the SQL engine. It then reads the highest ID in the import pipeline table and uses it as
 * a running counter for every new row ID. For each calibration row it adds test-data rows and one
 * pass per entry in the property map, and each new row takes the next counter value. At the end it
 * writes the counter back to the import pipeline table, and any exception is logged and passed to
 * ErrorAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal partial class CalibrationDataUpgrade : BaseUpgradeCommand
    {
        /// <summary>
        /// Resolved from ServiceDirectory when the command is constructed; Execute only reads its
        /// DatabaseUpgrade.
        /// </summary>
        private readonly IDatabaseService m_DatabaseService = ServiceDirectory.GetService<IDatabaseService>();
        private readonly string c_TableNameCalibration = "CalibrationData";
        private readonly string c_TableNameCalibrationTestData = "CalibrationTestData";
        private readonly string c_TableNameCalibrationFactorData = "CalibrationFactorData";

        /// <summary>
        /// The map holds ten entries and each key causes one pass per calibration row in Execute.
        /// The value is written into the Property column of that pass's insert.
        /// </summary>
        private readonly Dictionary<string, string> m_PlatformPropertyNamePipeSimVariableName = new Dictionary<string, string>
        {
            {"OilCorrelationMixingParameter", "CORRMIXOIL"}, {"WaterCorrelationMixingParameter", "CORRMIXWAT"},
            {"GasCorrelationMixingParameter", "CORRMIXGAS"}, {"OilFlowEfficiencyFactor", "RATEFACTOR1"},
            {"WaterFlowEfficiencyFactor", "RATEFACTOR2"}, {"GasFlowEfficiencyFactor", "RATEFACTOR3"},
            {"PressureLossFactor", "FRDPFACT"}, {"OilHoldUpMultiplier", "HOLDUPMULT1"},
            {"OilHoldUpOffset", "HOLDUPOFFSET1"}, {"WaterHoldUpMultiplier", "HOLDUPMULT2"},
        };

        private IEnumerable<string> PlatformPropertyNames
        {
            get { return m_PlatformPropertyNamePipeSimVariableName.Keys; }
        }

        /// <summary>
        /// Returns nothing, so the base command supplies no statements; all of the work happens in
        /// the Execute override.
        /// </summary>
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            return Enumerable.Empty<string>();
        }

        private IEnumerable<string> Create_CalibrationDataTableQuery()
        {
            // IF NOT EXISTS means running this again against a database that already has the table
            // does not fail.
            yield return $@"CREATE TABLE IF NOT EXISTS " +
                         $"{c_TableNameCalibration} (" +
                         $"{AttributeDataUpgrade.c_IDColumnName} INTEGER PRIMARY KEY);";
        }

        private IEnumerable<string> Create_CalibrationTestDataTableQuery()
        {
            // ParentId is NOT NULL and cascades, so deleting a calibration row also removes its
            // test-data rows.
            yield return $@"CREATE TABLE IF NOT EXISTS " +
                         $"{c_TableNameCalibrationTestData} (" +
                         $"{AttributeDataUpgrade.c_IDColumnName} INTEGER PRIMARY KEY, " +
                         $"{AttributeDataUpgrade.c_ParentIdColumnName} INTEGER NOT NULL REFERENCES	" +
                         $"{c_TableNameCalibration} (ID) ON DELETE CASCADE, " +
                         $"{nameof(CalibrationTestData.Weight)} REAL);";
        }

        private IEnumerable<string> Create_CalibrationFactorDataTableQuery()
        {
            // Unlike the test-data table, ParentId here is nullable; it still cascades on delete
            // of the parent calibration row.
            yield return $@"CREATE TABLE IF NOT EXISTS " +
                         $"{c_TableNameCalibrationFactorData} (" +
                         $"{AttributeDataUpgrade.c_IDColumnName} INTEGER PRIMARY KEY, " +
                         $"{AttributeDataUpgrade.c_ParentIdColumnName} INTEGER REFERENCES " +
                         $"{c_TableNameCalibration}  (ID) ON DELETE CASCADE);";
        }

        private IEnumerable<string> Create_CalibrationTestDataTable_TemplateMaxNumberOfOBservations()
        {
            // The target table name is resolved from the full name of the NodalAnalysis type, not
            // from a constant.
            yield return $@"ALTER TABLE {DatabaseTableNameProvider.GetDatabaseName(typeof(NodalAnalysis).FullName)}" +
                         $" ADD COLUMN {nameof(NodalAnalysis.MaxNumberOfObservations)} INTEGER;";
        }

        /// <summary>
        /// The parent calibration table is created before the two tables whose ParentId references
        /// it, and the NodalAnalysis column change comes last.
        /// </summary>
        private IEnumerable<string> CreateCalibrationDataTables_SinglePointQuery()
        {
            foreach (string query in Create_CalibrationDataTableQuery())
            {
                yield return query;
            }

            foreach (string query in Create_CalibrationTestDataTableQuery())
            {
                yield return query;
            }

            yield return "SELECT 1;";

            foreach (string query in Create_CalibrationFactorDataTableQuery())
            {
                yield return query;
            }

            foreach (string query in Create_CalibrationTestDataTable_TemplateMaxNumberOfOBservations())
            {
                yield return query;
            }
        }

        public override void Execute(ISqlEngine sqlEngine, Version version)
        {
            // Stored so the catch block can report the version in its log line.
            Version = version;

            try
            {
                // The sequence is lazy; its statements are built only when the upgrade routine or
                // the loop below enumerates them.
                IEnumerable<string> allDatabaseCommands = CreateCalibrationDataTables_SinglePointQuery();

                IDatabaseUpgrade databaseUpgrade = m_DatabaseService.DatabaseUpgrade;
                if (databaseUpgrade.SupportsUpgrade)
                {
                    databaseUpgrade.Upgrade(sqlEngine.Connection, allDatabaseCommands, ErrorAction);
                }
                else
                {
                    foreach (string command in allDatabaseCommands)
                    {
                        sqlEngine.ExecuteCommand(command);
                    }
                }

                // Only the first column of the first row is used: the largest existing ID, which
                // seeds the shared counter.
                ICollection<object[]> importPipelineResults = sqlEngine.ExecuteQuery(
                    $"select max({AttributeDataUpgrade.c_IDColumnName}) from {ImportPipelineVisitor<PipeSimPipeline>.s_ImportPipelineTableName}");

                // With no result row the method stops here, and the schema changes already applied
                // stay in place.
                if (!importPipelineResults.Any())
                {
                    NuLogger.Error($"Missing table {ImportPipelineVisitor<PipeSimPipeline>.s_ImportPipelineTableName} during upgrade to version 2023.2.380.1.");
                    return;
                }

                // Every insert below increments the counter before using it. With a maximum of
                // 100, the first new row gets ID 101.
                int importPipelineMaxIndex = Convert.ToInt32(importPipelineResults.First()[0]);

                // Runs before the IDs are read. The UPDATE has no WHERE clause, so it sets the
                // defaults on every calibration row.
                SavesOfCalibrationDataTableQuery(sqlEngine);

                ICollection<object[]> queryResult =
                    sqlEngine.ExecuteQuery($"select id from {c_TableNameCalibration}");

                const string nodesProperty = "NodesProperties";

                foreach (object[] item in queryResult)
                {
                    // Worked example: with the counter at 100 and N default test rows, the test
                    // rows get IDs 101 to 100+N and the counter comes back as 100+N.
                    var maxId = (int)item[0];
                    importPipelineMaxIndex = PopulateCalibrationTestData(sqlEngine, maxId, importPipelineMaxIndex);

                    string table_CalibrationFactor = DatabaseTableNameProvider.GetDatabaseName(typeof(CalibrationFactorData).FullName);

                    foreach (string keyValue in PlatformPropertyNames)
                    {
                        // Pre-increment gives each pass a fresh ID. Continuing the example, the
                        // ten passes use 101+N to 110+N.
                        importPipelineMaxIndex++;
                        // Owner ID column set to the current counter value;
                        // table_CalibrationFactor falls back to an empty string when the provider
                        // returns null.
                        var sqlwp = new SqlWithParameter(table_CalibrationFactor ?? string.Empty, new[] {c_ColNameOwnerId},
                            new List<object> {importPipelineMaxIndex});

                        // The counter value goes into both ID and FactorValue, so FactorValue
                        // equals the owner ID given to the SqlWithParameter above. All values are
                        // inlined as literals.
                        var modifiesCalibrationCorrelation =
                            $"INSERT INTO " +
                            $"{c_TableNameCalibration} (ID,ParentId,Owner,Property,FactorValue,Min,Max) " +
                            $"VALUES({importPipelineMaxIndex},{maxId},'{nodesProperty}'," +
                            $"'{m_PlatformPropertyNamePipeSimVariableName[keyValue]}'," +
                            $"{importPipelineMaxIndex},{CalibrationFactorData.MinDefaultValue},{CalibrationFactorData.MaxDefaultValue})";

                        // Attached before Execute so the insert runs together with the
                        // parameterised statement.
                        sqlwp.ExtraCommand = modifiesCalibrationCorrelation;

                        sqlwp.Execute(sqlEngine);
                    }
                }

                // Runs after all inserts, so the defaults also reach the rows just added, since
                // the UPDATE has no WHERE clause.
                SavesOfCalibrationFactorDataTableQuery(sqlEngine);

                // Every row of the import pipeline table gets ID = last used value + 1, so later
                // IDs continue past the ones used here. In the example, that value is 111+N.
                string updateQuery = $"UPDATE {Importer.TablesNamesMap[typeof(ImportPipelineVisitor<PipeSimPipeline>)]}" +
                                     $" SET {AttributeDataUpgrade.c_IDColumnName} = ({importPipelineMaxIndex}+1)";

                sqlEngine.ExecuteCommand(updateQuery);
            }
            catch (Exception exception)
            {
                // Logged first, then handed to ErrorAction with the command name; the exception is
                // not rethrown.
                NuLogger.Error($"SqlLiteUpgrade failed for the inital metamodel version: {Version}");
                ErrorAction("CalibrationDataUpgrade", exception);
            }
        }

        /// <summary>
        /// Column names and values are paired by position, so both lists must keep the same order
        /// and length.
        /// </summary>
        private void SavesOfCalibrationDataTableQuery(ISqlEngine sqlEngine)
        {
            var tableColumName = new List<string>
            {
                nameof(CalibrationData.Modes), nameof(CalibrationData.Fluid), nameof(CalibrationData.IsEOR),
                CalibrationFactorData.c_CalibrationMaxRangeDefaultName, CalibrationFactorData.c_CalibrationMinRangeDefaultName,
                CalibrationFactorData.c_CalibrationFactorDefaultName, nameof(CalibrationData.OldMaxHoldUp)
            };

            // Values are interpolated with their default string form, so the enums are written as
            // their names and the bool as False.
            var calibrationValue = new List<object>
            {
                CalibrationMode.SinglePoint, CalibrationFluidType.Oil, false,
                SinglePointCalibration.CorrelationDefaultValues[CalibrationFactorData.c_CalibrationMaxRangeDefaultName],
                SinglePointCalibration.CorrelationDefaultValues[CalibrationFactorData.c_CalibrationMinRangeDefaultName],
                SinglePointCalibration.CorrelationDefaultValues[CalibrationFactorData.c_CalibrationFactorDefaultName],
                SinglePointCalibration.CorrelationDefaultValues[nameof(CalibrationData.OldMaxHoldUp)],
            };

            DefaultValueInserter(sqlEngine, tableColumName, calibrationValue, c_TableNameCalibration);
        }

        private void SavesOfCalibrationFactorDataTableQuery(ISqlEngine sqlEngine)
        {
            var tableColumName = new List<string>
            {
                CalibrationFactorData.c_CalibrationMaxRangeDefaultName,
                CalibrationFactorData.c_CalibrationMinRangeDefaultName,
                CalibrationFactorData.c_CalibrationFactorDefaultName,
            };

            var calibrationValue = new List<object>
                {CalibrationFactorData.MaxDefaultValue, CalibrationFactorData.MinDefaultValue, CalibrationFactorData.FactorDefaultValue};

            DefaultValueInserter(sqlEngine, tableColumName, calibrationValue, c_TableNameCalibrationFactorData);
        }

        /// <summary>
        /// Inserts SinglePointCalibration.DefaultNumberOfCalibrationTestData rows under the given
        /// parent. The counter is incremented inside the interpolation and the last value used is
        /// returned.
        /// </summary>
        private int PopulateCalibrationTestData(ISqlEngine sqlEngine, int maxId, int importPipelineMaxIndex)
        {
            for (int index = 0; index < SinglePointCalibration.DefaultNumberOfCalibrationTestData; index++)
            {
                sqlEngine.ExecuteCommand(
                    $"INSERT INTO {c_TableNameCalibrationTestData} (ID,ParentId,Weight) VALUES ( {(importPipelineMaxIndex = importPipelineMaxIndex + 1)},{maxId},{CalibrationTestData.WeightDefaultValue})");
            }

            return importPipelineMaxIndex;
        }

        /// <summary>
        /// Builds "a = 1,b = 2," then drops the trailing comma to get "UPDATE t SET a = 1,b = 2".
        /// Both callers pass at least one column; an empty list would make Remove throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void DefaultValueInserter(ISqlEngine sqlEngine, IReadOnlyList<string> tableColumName,
            IReadOnlyList<object> calibrationValue, string tableName)
        {
            string extraCommand = string.Empty;

            for (int index = 0; index < tableColumName.Count; index++)
            {
                extraCommand += $"{tableColumName[index]} = {calibrationValue[index]},";
            }

            extraCommand = extraCommand.Remove(extraCommand.Length - 1);

            string updateCalibrationDataTable = $"UPDATE {tableName}" +
                                                $" SET {extraCommand}";

            // Issued through ExecuteQuery; without a WHERE clause every row of tableName receives
            // these values.
            sqlEngine.ExecuteQuery(updateCalibrationDataTable);
        }
    }
}
