namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // The names of the properties whose change moves or redraws a piece of equipment, as the
    // desktop's presentation event sources read them (missing from every part).
    public abstract partial class Equipment
    {
        public const string IdPropertyName = nameof(Id);
        public const string TypePropertyName = "Type";
        public const string HasErrorPropertyName = "HasError";
        public const string NetworkPropertyName = nameof(Network);
        public const string IsOffPropertyName = "IsOff";
    }
}
