using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// The unit settings page of the options, which the options list shows first.
    /// </summary>
    public class UnitSettingsViewModel : ViewModel
    {
        public override string Title => CoreStrings.Units;
    }
}
