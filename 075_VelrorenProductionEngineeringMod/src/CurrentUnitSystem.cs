using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// Gets information about the current unit system
    /// </summary>
    public class CurrentUnitSystem : ICurrentUnitSystem
    {
        /// <summary>
        /// Gets the name of the reference unit system of the current UI unit system.
        /// </summary>
        public string ReferenceUnitSystemName
        {
            get
            {
                // The settings service is looked up on every read, so the value follows the
                // current UI unit system.
                var unitService = ServiceDirectory.GetService<IUnitServiceSettings>();

                if (unitService != null)
                {
                    // Only extensible unit systems expose a reference system name; any other
                    // system yields an empty string.
                    var uiSystem = unitService.CurrentUISystem as IExtensibleUnitSystem;
                    if (uiSystem != null)
                    {
                        return uiSystem.ReferenceUnitSystemName;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                // Returns an empty string rather than null when the settings service or UI system
                // is missing.
                var unitService = ServiceDirectory.GetService<IUnitServiceSettings>();

                if (unitService != null)
                {
                    IUnitSystem unitSystem = unitService.CurrentUISystem;

                    if (unitSystem != null)
                    {
                        return unitSystem.Name;
                    }
                }
                return string.Empty;
            }
        }
    }
}
