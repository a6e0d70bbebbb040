/*
 * Creates unit converters and switches the display unit system held in the unit service settings.
 * ChangeDisplayUnitSystem reads the current system name, switches to the requested one, and
 * returns a disposable that switches back to the name it read, so callers wrap their work in a
 * using block. Only the three names in SupportedSystem are applied; any other name, including an
 * unsupported current name on restore, leaves the system as it is.
 */
using System;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class WebApiOceanUnitsConverterServiceFactory : IOceanUnitsConverterServiceFactory
    {
        public IOceanUnitsConverterService GetOceanUnitsConverter(string measurementName)
        {
            return new OceanUnitsConverterService(measurementName);
        }

        public static string GetCurrentUnitSystemName()
        {
            var domainHost = ServiceDirectory.GetService<IDomainObjectHost>();
            var criteria = new GlobalCatalogAccessor.QueryCriteria();

            var items = GlobalCatalogAccessor.GetFacadeAccessor(domainHost).Query(WorkspaceDataRoot.Current.DataSource, criteria);
            // A null or empty query result falls back to the first supported name,
            // "PIPESIM_FIELD".
            return items?.Any() != true ? SupportedSystem[0] : items.First().Name;
        }

        // Change the display unit system
        public static IDisposable ChangeDisplayUnitSystem(string unitSystemName, IStatus status)
        {
            // Read before the switch, so the restore action captures the system in effect now
            // rather than the requested one.
            var currentSystemName = GetCurrentUnitSystemName();
            var changeBackAction = new DisposeAction(() =>
            {
                SetDisplayUnitSystem(currentSystemName, status);
            });
            SetDisplayUnitSystem(unitSystemName, status);

            return changeBackAction;
        }

        /// <summary>
        /// Support unit system name check
        /// </summary>
        public static bool IsUnitSystemSupported(string unitSystem)
        {
            return SupportedSystem.Contains(unitSystem);
        }

        public static readonly string[] SupportedSystem = new string[]
        {
            "PIPESIM_FIELD",
            "PIPESIM_METRIC",
            "PIPESIM_SI"
        };

        private static void SetDisplayUnitSystem(string unitSystemName, IStatus status)
        {
            if (!IsUnitSystemSupported(unitSystemName))
            {
                return;
            }

            try
            {
                var unitSystem = OceanUnitsConverterService.Catalog.GetSystem(unitSystemName);
                var unitSettings =
                    ServiceDirectory.GetService<IUnitServiceSettings>() as OceanUnitServiceSettings;
                // Failures while looking up or setting the system are reported on status instead
                // of thrown; a settings service of another type leaves the system unchanged.
                unitSettings?.SetCurrentUISystem(unitSystem);
            }
            catch (Exception e)
            {
                status.SignalException(e);
            }
        }
    }
}
