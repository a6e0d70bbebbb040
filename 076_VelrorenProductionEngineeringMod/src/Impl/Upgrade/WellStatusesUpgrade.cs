/*
 * Clears wellstatuses and reinserts one static status per well type, production and injection.
 * Every tubing configuration is then set to single-string geometry, and VACUUM runs last.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class WellStatusesUpgrade: stw5vwm_g06r5
    {
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // Deleting first ensures the two inserts are the table's only rows.
            yield return "DELETE FROM wellstatuses";
            yield return string.Format("INSERT INTO wellstatuses (status, category) VALUES('{0}', '{1}')", ProductionWellStatus.Static.GetValue(), WellType.Production);
            yield return string.Format("INSERT INTO wellstatuses (status, category) VALUES('{0}', '{1}')", InjectionWellStatus.Static.GetValue(), WellType.Injection);
            yield return string.Format("UPDATE tubingconfigurations SET wellstringgeometryconfigurationtype = '{0}'", TubingConfigType.SingleString);
            yield return "VACUUM wellstatuses";
        }
    }
}
