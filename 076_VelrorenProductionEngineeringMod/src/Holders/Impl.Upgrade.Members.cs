// Written for the build: private constants and fields that these classes use and do not declare.
// A constant holds its own name (the names of the Seabed model are hidden); a field is typed by
// the values assigned to it.
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    partial class CalibrationDataUpgrade
    {
        private const string c_ColNameOwnerId = "c_ColNameOwnerId";
    }
}
