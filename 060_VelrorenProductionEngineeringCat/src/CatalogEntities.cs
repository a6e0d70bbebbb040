/*
 * Entity Framework context over the catalog database, with one DbSet per stored entity type.
 * OnModelCreating throws UnintentionalCodeFirstException, so the model must come from mapping
 * metadata supplied through the connection string rather than from code-first conventions. The
 * string-based constructor, which CatalogDataService uses, also disables proxy creation.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class CatalogEntities : DbContext
    {
        /// <summary>
        /// Reads the connection named CatalogEntities from the application configuration; this
        /// constructor leaves proxy creation at its default.
        /// </summary>
        public CatalogEntities()
            : base("name=CatalogEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<CompressorCurve> CompressorCurves { get; set; }
        public DbSet<Compressor> Compressors { get; set; }
        public DbSet<PCPCurve> PCPCurves { get; set; }
        public DbSet<PCPPump> PCPPumps { get; set; }
        public DbSet<Pipeline> Pipelines { get; set; }
        public DbSet<PumpCurve> PumpCurves { get; set; }
        public DbSet<Pump> Pumps { get; set; }
        public DbSet<PumpStage> PumpStages { get; set; }
        public DbSet<RPCompressorCollection> RPCompressorCollections { get; set; }
        public DbSet<RPCompressorCurve> RPCompressorCurves { get; set; }
        public DbSet<RPCompressor> RPCompressors { get; set; }
        public DbSet<Tubing> Tubings { get; set; }
        public DbSet<VersionInfo> VersionInfoes { get; set; }
        public DbSet<ESPCurve> ESPCurves { get; set; }
        public DbSet<ESPPump> ESPPumps { get; set; }
        public DbSet<ESPStage> ESPStages { get; set; }
        public DbSet<GasLiftValve> GasLiftValves { get; set; }
        public DbSet<SurveyData> SurveyDatas { get; set; }
        public DbSet<SurveyProfileData> SurveyProfileDatas { get; set; }
        public DbSet<Cable> Cables { get; set; }
        public DbSet<ESPMotorCoefficient> ESPMotorCoefficients { get; set; }
        public DbSet<ESPMotor> ESPMotors { get; set; }
        public DbSet<FCValveCoefficient> FCValveCoefficients { get; set; }
        public DbSet<FCValve> FCValves { get; set; }

        /// <summary>
        /// With proxies off, entities are plain objects without lazy loading, so related data is
        /// loaded only when explicitly included.
        /// </summary>
        public CatalogEntities(string connectionString) : base(connectionString)
        {
            //  Disable proxies as this causes infinite loop during serialization.
            Configuration.ProxyCreationEnabled = false;
        }
    }
}
