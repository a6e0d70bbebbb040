namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // Texts the simulation tasks (083) read that the other parts of this class lack; their keys are in the .resx.
    public partial class CoreResourceStrings
    {
        public static string Validation_GLResponseOperationPressureSensitivityCount => ResourceManager.GetString("Validation_GLResponseOperationPressureSensitivityCount", resourceCulture);

        public static string Validation_VFP_FlowrateRequired => ResourceManager.GetString("Validation_VFP_FlowrateRequired", resourceCulture);

        public static string Validation_VFP_PressureRequired => ResourceManager.GetString("Validation_VFP_PressureRequired", resourceCulture);
    }
}
