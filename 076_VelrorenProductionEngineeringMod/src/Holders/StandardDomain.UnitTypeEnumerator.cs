// Written for the build: the names ValveCatalogDataSeabedImpl takes with nameof(UnitTypeEnumerator.X)
// as its column names; the holder is missing like the other per-file holders.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal static class UnitTypeEnumerator
    {
        internal const string BASE_VER = "BASE_VER";
        internal const string VALVECATALOG = "VALVECATALOG";
        internal const string VALVECATALOGDATA_ATT = "VALVECATALOGDATA_ATT";
        internal const string VALVECATALOGDATA_CCF = "VALVECATALOGDATA_CCF";
        internal const string VALVECATALOGDATA_COE = "VALVECATALOGDATA_COE";
        internal const string VALVECATALOGDATA_ERP = "VALVECATALOGDATA_ERP";
        internal const string VALVECATALOGDATA_ID = "VALVECATALOGDATA_ID";
        internal const string VALVECATALOGDATA_PFK = "VALVECATALOGDATA_PFK";
        internal const string VALVECATALOGDATA_TMF = "VALVECATALOGDATA_TMF";
        internal const string VALVECATALOG_MER = "VALVECATALOG_MER";
        internal const string VALVECATALOG_MNI_IN = "VALVECATALOG_MNI_IN";
        internal const string VALVECATALOG_MOD = "VALVECATALOG_MOD";
        internal const string VALVECATALOG_POS = "VALVECATALOG_POS";
        internal const string VALVECATALOG_TYP = "VALVECATALOG_TYP";
        internal const string VALVECOEFFICIENT = "VALVECOEFFICIENT";
        internal const string VALVECOEFFICIENT_POS = "VALVECOEFFICIENT_POS";
        internal const string VALVECOEFFICIENT_RDS = "VALVECOEFFICIENT_RDS";
    }
}
