/*
 * Changes column nullability in the well completion geometry and trajectory tables, then fills
 * missing flow direction values in the flow settings. Commands are yielded one at a time in the
 * order listed.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class UpgradeWellColumnNullabilityTask : UpgradeSqlCommandTask
    {
        protected override System.Collections.Generic.IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // Switching a column to NOT NULL fails if any existing row still holds NULL in that
            // column.
            yield return
                "ALTER TABLE [dbo].[*_Well_Completion_Geometry] ALTER COLUMN [InstallationDepth] float NOT NULL";
            yield return
                "ALTER TABLE [dbo].[*_Well_Completion_Geometry] ALTER COLUMN [InstallationMeasuredDepth] float NOT NULL";            
            // The trajectory target and station angle columns become optional, so rows may now
            // leave them empty.
            yield return
                "ALTER TABLE [dbo].[*_Well_Trajectory_Design] ALTER COLUMN [TargetAngle] float NULL";
            yield return
                "ALTER TABLE [dbo].[*_Well_Trajectory_Design] ALTER COLUMN [TargetINC] float NULL";                                                                         
            yield return
                "ALTER TABLE [dbo].[*_Well_Trajectory_Station] ALTER COLUMN [AZ] float NULL";
            yield return
                "ALTER TABLE [dbo].[*_Well_Trajectory_Station] ALTER COLUMN [INC] float NULL";
            yield return
                "ALTER TABLE [dbo].[*_Well_Completion_Geometry] ALTER COLUMN [InnerDiameter] float NULL";
            // Only rows whose FlowDirectionType is null are changed; rows with a value set keep
            // it.
            yield return
                $"Update WellFlowSettings SET FlowDirectionType = {FlowDirectionType.Production} WHERE FlowDirectionType is null";
        }
    }
}
