/*
 * Adds a downhole-valve flag column to the air injection settings table as one schema upgrade
 * command.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class AddAirInjectionDownholeValvesTask : UpgradeSqlCommandTask
    {
        protected override System.Collections.Generic.IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // Because the column is NOT NULL with DEFAULT(0), existing rows get 0.
            yield return "ALTER TABLE [dbo].[*_Air_Injection_Settings] ADD [UseDownholeValves] bit NOT NULL DEFAULT(0)";
        }
    }
}
