using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// The advanced settings page of the options.
    /// </summary>
    public class AdvancedSettingsViewModel : ViewModel
    {
        public override string Title => CoreStrings.Advanced;
    }
}
