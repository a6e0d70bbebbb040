/*
 * Remaps stored multiphase flow correlations marked HX to AEGIS and points them at the plugin
 * returned by GetLatestPlugin, as a database upgrade step. GetCommands is a lazy iterator that
 * first yields a probe query on the correlation table. It then checks directly for HX rows and
 * stops if there are none; otherwise it yields one update statement. The warning about the change
 * is queued in the list behind Actions only after the consumer resumes past that update, so
 * Actions is filled only once enumeration finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class SplitHxIntoHxAndAegisForPlugin : AbstractCommandBuilder
    {
        /// <summary>
        /// Filled while GetCommands is enumerated, and each full enumeration that finds HX rows
        /// appends another logging action.
        /// </summary>
        private readonly List<Action> postCommandsActions = new List<Action>();

        public override IEnumerable<Action> Actions => postCommandsActions;

        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            var databaseTableName = DatabaseTableNameProvider.GetDatabaseName(typeof(MultiPhaseFlowCorrelation).FullName);
            var multiPhaseFlowCorrelationColumnNames = CreateMultiPhaseFlowCorrelationColumnNames();
            var selectMultiPhaseFlowCorrelationItemQuery = $@"SELECT TOP 1 {multiPhaseFlowCorrelationColumnNames} FROM {databaseTableName}";
            yield return selectMultiPhaseFlowCorrelationItemQuery;

            var columnNames = CreateColumnNames();
            var selectHxItemsQuery = $"SELECT {columnNames} FROM {databaseTableName} where Mapped_Correlation = 'HX'";
            // This is read before the emptiness check, so the plugin lookup runs even when no rows
            // will change.
            var latestOlgaPluginName = OlgaSPluginHelper.GetLatestPlugin().DisplayName;
            if (!sqlEngine.ExecuteQuery(selectHxItemsQuery).Any())
            {
                yield break;
            }
            // Single quotes in the display name are doubled for the SQL literal, so a'b becomes
            // a''b. A null name interpolates as an empty string.
            var updateQuery = $"update {databaseTableName} set Mapped_Correlation = 'AEGIS', MultiPhaseFlowPackageMapping = '{latestOlgaPluginName?.Replace("'", "''")}' where Mapped_Correlation = 'HX'";
            yield return updateQuery;

            postCommandsActions.Add(() => LogApplicationUpgrade(string.Format(CoreResourceStrings.Upgrade_To_Latest_olgas, latestOlgaPluginName)));
        }

        private string CreateColumnNames()
        {
            var columns = new List<string>()
            {
                KnownColumnNames.MappedCorrelation.Name,
                FieldsForOlgaCorrelation.MultiPhaseFlowPackageMapping.Name,
                FieldsForOlgaCorrelation.DefinitionName.Name,

                FieldsForOlgaCorrelation.IsDimensionlessCapillaryNumberCorrelation.Name,
                FieldsForOlgaCorrelation.IsFoamingCorrelation.Name,
                FieldsForOlgaCorrelation.MultiPhaseNumber.Name
            };

            return string.Join(",", columns);
        }

        private string CreateMultiPhaseFlowCorrelationColumnNames()
        {
            var columns = new List<string>()
            {
                KnownColumnNames.MappedCorrelation.Name,
                KnownColumnNames.UserName.Name,
                KnownColumnNames.FriendlyName.Name,
            };

            return string.Join(",", columns);
        }

        private static void LogApplicationUpgrade(string infoMessage)
        {
            NuLogger.Warn(infoMessage);
        }
    }
}
