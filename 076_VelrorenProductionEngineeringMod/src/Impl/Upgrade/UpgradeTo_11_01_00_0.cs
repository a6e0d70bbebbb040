/*
 * Adds a nullable int EmulsionViscosityModel column to the EmulsionViscosityMethod table, so
 * existing rows simply get NULL.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class UpgradeTo_11_01_00_0 : AbstractCommandBuilder
    {
        protected override System.Collections.Generic.IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            yield return @"ALTER TABLE [EmulsionViscosityMethod] ADD [EmulsionViscosityModel] [int] NULL";
        }
    }
}
