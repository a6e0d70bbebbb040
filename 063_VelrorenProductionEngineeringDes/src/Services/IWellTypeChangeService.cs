using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>Changes a well's type (production, injection...) and what hangs on it.</summary>
    public interface IWellTypeChangeService
    {
        bool ProceedWithWellTypeChange(WellHead well, WellType newWellType);

        void UpdateWellOutletAfterWellTypeChange(WellHead well, WellType fromType, WellType toType);
    }
}
