// Written for the build: the desktop's resources (Properties/Resources.resx) were missing; only
// the keys the code reads. The names of model properties the code compares stand as themselves.
using System.Resources;

namespace Velroren.Production.Engineering.Desktop.Properties
{
    internal static class Resources
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("Velroren.Production.Engineering.Desktop.Properties.Resources", typeof(Resources).Assembly);

        internal static string AdvanceWellStringChangedProperty => ResourceManager.GetString("AdvanceWellStringChangedProperty");

        internal static string DataContextReferenceHolderDataSourceDurableIdProperty => ResourceManager.GetString("DataContextReferenceHolderDataSourceDurableIdProperty");

        internal static string DataContextReferenceHolderDataSourceProperty => ResourceManager.GetString("DataContextReferenceHolderDataSourceProperty");

        internal static string ESPModuleChangedProperty => ResourceManager.GetString("ESPModuleChangedProperty");

        internal static string HeatBalanceTabChanged => ResourceManager.GetString("HeatBalanceTabChanged");

        internal static string MemorizeProperty => ResourceManager.GetString("MemorizeProperty");

        internal static string PressureChanged => ResourceManager.GetString("PressureChanged");

        internal static string PvtDataChangedEquipmentProperty => ResourceManager.GetString("PvtDataChangedEquipmentProperty");

        internal static string StateServiceProperty => ResourceManager.GetString("StateServiceProperty");

        internal static string WellStringDepthChanged => ResourceManager.GetString("WellStringDepthChanged");

        internal static string MeasuredDepthPercentComplete => ResourceManager.GetString("MeasuredDepthPercentComplete");

        internal static string WellStringOutletEquipmentChangeProperty => ResourceManager.GetString("WellStringOutletEquipmentChangeProperty");

        internal static string UnitSystemCatType => ResourceManager.GetString("UnitSystemCatType");

        internal static string GisDeleteRule_ValidateInternal_warning => ResourceManager.GetString("GisDeleteRule_ValidateInternal_warning");
    }

    /// <summary>The unit settings' texts.</summary>
    internal static class Units
    {
        internal static string ApplyChanges => Resources.ResourceManager.GetString("ApplyChanges");
    }
}

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>The application's error texts.</summary>
    internal static class AppResources
    {
        internal static string InconsistencyError => Properties.Resources.ResourceManager.GetString("InconsistencyError");

        internal static string InvalidArgumentErrorHint => Properties.Resources.ResourceManager.GetString("InvalidArgumentErrorHint");
    }
}
