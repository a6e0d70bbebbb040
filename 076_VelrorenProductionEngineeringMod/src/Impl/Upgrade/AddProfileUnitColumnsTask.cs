/*
 * Supplies two schema upgrade commands, yielded in order, that add value columns to the pressure
 * and temperature profile tables.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class AddProfileUnitColumnsTask : UpgradeSqlCommandTask
    {
        protected override System.Collections.Generic.IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // NOT NULL with DEFAULT(0) puts 0 into rows already present, so the add succeeds on
            // populated tables.
            yield return
                "ALTER TABLE [Pressure_Profiles] ADD [PressurePSIA] float NOT NULL DEFAULT(0)";
            yield return
                "ALTER TABLE [Temperature_Profiles] ADD [TemperatureDegF] float NOT NULL DEFAULT(0)";
        }
    }
}
