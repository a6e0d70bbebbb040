using System;
using System.Linq;
using System.Security.Cryptography;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;
using MainUnitsApiFacade = Velroren.Production.Engineering.WebApi.Stingray.Units.UnitsApiFacade;

namespace Velroren.Production.Engineering.WebApi.WebServer
{
    /// <summary>
    /// A fingerprint of the unit systems the server offers: the SHA-256 hash (hex) of each
    /// system's name with the symbols of its units, in name order. It changes when a system or
    /// its units change, so what was kept for other unit systems is not reused.
    /// </summary>
    public class UnitSystemsFingerprint : IUnitSystemsFingerprint
    {
        public UnitSystemsFingerprint(IProductionUnitsService unitsService, MainUnitsApiFacade unitsApiFacade, IUnitResponse unitResponse)
        {
            DefineFingerPrint(unitsService, unitsApiFacade, unitResponse);
        }

        public string Fingerprint { get; private set; }

        public void DefineFingerPrint(IProductionUnitsService unitsService, MainUnitsApiFacade unitsApiFacade, IUnitResponse unitResponse)
        {
            var systems = unitResponse?.UnitSystemsInfo;
            if (systems == null)
            {
                Fingerprint = string.Empty;
                return;
            }

            var text = string.Join("\n", systems.Values.OrderBy(system => system.Name, StringComparer.Ordinal)
                .Select(system => system.Name + ":" + string.Join(",", system.UnitInfos.Select(unit => unit.Symbol))));
            using (var sha = SHA256.Create())
            {
                Fingerprint = string.Concat(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}
