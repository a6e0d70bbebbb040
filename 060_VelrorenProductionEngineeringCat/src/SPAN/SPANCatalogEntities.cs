/*
 * Entity Framework context for the SPAN catalog, exposing one set per catalog table. Its model
 * comes from the mapping named by the connection string, not from code.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    public class SPANCatalogEntities : DbContext
    {
        public SPANCatalogEntities()
            : base("name=SPANCatalogEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here makes the context refuse to build a code-first model, so it only works
            // with a mapping supplied through its connection string.
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<API> APIs { get; set; }
        public DbSet<Carrier> Carriers { get; set; }
        public DbSet<Charge> Charges { get; set; }
        public DbSet<GunSystem> GunSystems { get; set; }
        public DbSet<Coefficient> Coefficients { get; set; }
        public DbSet<SPANVersionInfo> SPANVersionInfoes { get; set; }
        public SPANCatalogEntities(string connectionString)
            : base(connectionString)
        {
            // Only this constructor turns proxies off. Entities it loads are then plain types, and
            // their virtual navigation properties are not lazily loaded.
            this.Configuration.ProxyCreationEnabled = false;
        }
    }
}
