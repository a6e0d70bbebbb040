/*
 * Singleton importer for ESP motors: its import filter accepts every motor in the source, and
 * AnyUserDefinedData is true as soon as the source holds any motor, in line with ESPMotor
 * reporting every motor as user defined.
 */
using System;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs
{
    public class EspMotorCatalogImporter : CatalogImporter<ESPMotor>
    {
        private static readonly Lazy<EspMotorCatalogImporter> instance = new Lazy<EspMotorCatalogImporter>();

        public static EspMotorCatalogImporter Instance => instance.Value;

        protected override Expression<Func<ESPMotor, bool>> GetImportFilter()
        {
            return (x => true);
        }

        protected override Expression<Func<ESPMotor, bool>> GetDuplicateFilter(ESPMotor catalogEntity)
        {
            // Two motors count as duplicates when all eight of these fields match; Length,
            // Efficiency and PowerFactor are not compared, so motors that differ only in those are
            // treated as the same.
            return (x => 
                x.ManufacturerName == catalogEntity.ManufacturerName
                && x.Series == catalogEntity.Series
                && x.Model == catalogEntity.Model
                && x.Configuration == catalogEntity.Configuration
                && x.Diameter == catalogEntity.Diameter
                && x.NPPower == catalogEntity.NPPower
                && x.NPAmperage == catalogEntity.NPAmperage
                && x.NPVoltage == catalogEntity.NPVoltage);
        }
        public override bool AnyUserDefinedData(ICatalogDataService importDataService)
        {
            return importDataService.Any<ESPMotor>(x => true);
        }
    }
}
