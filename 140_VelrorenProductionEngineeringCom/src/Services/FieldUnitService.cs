using Velroren.Ocean.Units;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The unit service over the application's unit settings, registered by the desktop (as its
    /// UnitSystemService) and by the web API host.
    /// </summary>
    public interface IFieldUnitService
    {
    }

    public class FieldUnitService : IFieldUnitService
    {
        protected readonly IUnitServiceSettings UnitServiceSettings;

        public FieldUnitService(IUnitServiceSettings unitServiceSettings)
        {
            UnitServiceSettings = unitServiceSettings;
        }
    }
}
