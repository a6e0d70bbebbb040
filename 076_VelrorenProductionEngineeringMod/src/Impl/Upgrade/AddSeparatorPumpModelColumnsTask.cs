/*
 * Adds pump model columns to the separator settings table, then seeds the new depth column from
 * the existing reference depth.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class AddSeparatorPumpModelColumnsTask : UpgradeSqlCommandTask
    {
        protected override System.Collections.Generic.IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return
                "ALTER TABLE [dbo].[*__Separator_Setting] ADD [IsPumpModeledInInlet] bit NOT NULL default 0";
            yield return
                "ALTER TABLE [dbo].[*__Separator_Setting] ADD [PumpModelInletLocation] bit NOT NULL default 0";
            // This column is left nullable, so existing rows hold NULL until the next command
            // fills them.
            yield return
                "ALTER TABLE [dbo].[*__Separator_Setting] ADD [PumpModelReferenceMeasuredDepth] float";
            // This must run after the column add above; the null filter limits the copy to rows
            // not yet set, so a rerun leaves values already there alone.
            yield return
                "Update [dbo].[*__Separator_Setting] Set PumpModelReferenceMeasuredDepth =ReferenceMeasuredDepth where PumpModelReferenceMeasuredDepth is null";
        }
    }
}
