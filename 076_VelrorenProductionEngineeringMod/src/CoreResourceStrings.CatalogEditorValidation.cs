namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // Texts the catalog editors of 087 read that the other parts of this class lack; their keys are in the .resx.
    public partial class CoreResourceStrings
    {
        public static string Validation_ManufacturerAndNameNotUnique => ResourceManager.GetString("Validation_ManufacturerAndNameNotUnique", resourceCulture);

        public static string Validation_ValveModelMustBeUnique => ResourceManager.GetString("Validation_ValveModelMustBeUnique", resourceCulture);
    }
}
