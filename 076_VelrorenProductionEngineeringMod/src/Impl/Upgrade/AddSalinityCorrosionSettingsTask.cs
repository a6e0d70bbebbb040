/*
 * Adds three boolean switches to the salinity settings table, one yielded command per column, in
 * order.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class AddSalinityCorrosionSettingsTask : UpgradeSqlCommandTask
    {
        protected override System.Collections.Generic.IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // Each column is NOT NULL with DEFAULT(0), so existing rows read as switched off and
            // the add does not fail on them.
            yield return "ALTER TABLE [dbo].[*_Salinity_Settings] ADD [EnvironmentFM] bit NOT NULL DEFAULT(0)";
            yield return "ALTER TABLE [dbo].[*_Salinity_Settings] ADD [CO2Corr] bit NOT NULL DEFAULT(0)";
            yield return "ALTER TABLE [dbo].[*_Salinity_Settings] ADD [H2Scorr] bit NOT NULL DEFAULT(0)";
        }
    }
}
