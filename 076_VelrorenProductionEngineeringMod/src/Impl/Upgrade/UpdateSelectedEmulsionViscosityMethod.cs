/*
 * Drops the user table of emulsion viscosity methods when it holds at least one row, and queues a
 * warning for the user. An empty table yields no command and is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class UpdateSelectedEmulsionViscosityMethod : AbstractCommandBuilder
    {
        private readonly List<Action> updateActions = new List<Action>();

        public override IEnumerable<Action> Actions => updateActions;

        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            var selectUserDataQuery = $"SELECT TOP 1 * FROM {EmulsionViscosityMethod.UserTable}";
            var userRelatedData = sqlEngine.ExecuteQuery(selectUserDataQuery);

            if (userRelatedData.Any())
            {
                yield return $"DROP TABLE {EmulsionViscosityMethod.UserTable}";
                // This is added only when the consumer resumes after the DROP command, so Actions
                // stays empty until enumeration has passed it.
                updateActions.Add(LogWarning);
            }
        }

        private void LogWarning()
        {
            NuLogger.Warn(CoreResourceStrings.Change_Inversion_Watercut_In_Patching);
        }
    }
}
