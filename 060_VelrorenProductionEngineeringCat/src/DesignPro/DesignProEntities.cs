/*
 * Entity Framework context for the DesignPro catalog. It runs a key command on its connection
 * right after construction and turns off proxy creation, so callers must load every navigation
 * property they need with Include.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class DesignProEntities : DbContext
    {
        public DesignProEntities()
            : base("name=DesignProEntities")
        { }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building a model by convention; the model
            // must come from the mapping named in the connection string.
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<Housing> Housings { get; set; }
        public DbSet<HousingGrip> HousingGrips { get; set; }
        public DbSet<Manufacturer> Manufacturers { get; set; }
        public DbSet<PumpCoefficient> PumpCoefficients { get; set; }
        public DbSet<Pump> Pumps { get; set; }
        public DbSet<MotorSeries> MotorSeries { get; set; }
        public DbSet<Motor> Motors { get; set; }
        public DbSet<MotorType> MotorTypes { get; set; }
        public DbSet<MotorCoefficient> MotorCoefficients { get; set; }

        public DesignProEntities(string connectionString, string key)
            : base(connectionString)
        {
            UnlockDatabase(key);

            Configuration.ProxyCreationEnabled = false;
        }

        private void UnlockDatabase(string key)
        {
            try
            {
                var unlockCommand = @"PRAGMA key='" + (key ?? string.Empty).Replace("'", "''") + "';";

                // Opened explicitly and left open, so Entity Framework keeps using this keyed
                // connection for the context's queries. Failures are only logged.
                Database.Connection.Open();

                using (var command = Database.Connection.CreateCommand())
                {
                    command.CommandText = unlockCommand;
                    command.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                NuLogger.Error(ex.Message);
            }
        }
    }
}
