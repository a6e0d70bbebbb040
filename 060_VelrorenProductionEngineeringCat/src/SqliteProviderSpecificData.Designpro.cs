/*
 * Supplies the DesignPro model's Entity Framework metadata to the base connection builder. The SQL
 * CE and SQLite variants point at separate csdl, ssdl and msl resource sets.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    internal class DesignProProviderSpecificData : ProviderSpecificData
    {
        public DesignProProviderSpecificData(string connectionString, string password) : base(connectionString)
        {
        }

        protected override string SqlCeMetadata => @"res://*/DesignPro.DesignPro.csdl|res://*/DesignPro.DesignPro.ssdl|res://*/DesignPro.DesignPro.msl";
        protected override string SqLiteMetadata => @"res://*/DesignPro.DesignProSqLite.csdl|res://*/DesignPro.DesignProSqLite.ssdl|res://*/DesignPro.DesignProSqLite.msl";
    }
}
