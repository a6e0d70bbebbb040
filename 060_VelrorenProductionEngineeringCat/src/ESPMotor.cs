/*
 * Catalog entity for an ESP motor: nameplate ratings, size and efficiency data, and a collection
 * of indexed motor coefficients. It fits the catalog-wide members by mapping ID to MotorID and
 * Name to Model, and reports every motor as user defined. Coefficients load lazily from the
 * catalog data service found through ServiceDirectory. Clone and Copy build a new motor whose
 * coefficients are expanded to a full table of six indexes by three types, and Copy also picks a
 * model name through GetUniqueModelName and assigns a new GUID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class ESPMotor : IImplEspMotor, ICatalogEntity, ICloneable
    {
        /// <summary>
        /// Filled on first use by GetCatalogDataService and reused afterward.
        /// </summary>
        private ICatalogDataService _catalogDataService;

        public ESPMotor()
        {
            ESPMotorCoefficients = new HashSet<ESPMotorCoefficient>();
        }

        public int MotorID { get; set; }

        public string ManufacturerName { get; set; }

        public string Series { get; set; }

        public string Model { get; set; }

        public string Configuration { get; set; }

        public double? Diameter { get; set; }

        public double? Length { get; set; }

        public double? NPPower { get; set; }

        public double? NPVoltage { get; set; }

        public double? NPAmperage { get; set; }

        public double? Efficiency { get; set; }

        public double? PowerFactor { get; set; }

        public virtual ICollection<ESPMotorCoefficient> ESPMotorCoefficients { get; set; }

        public string GUID { get; set; }

        public int ID => MotorID;

        public string Name
        {
            get => Model;
            set => Model = value;
        }

        /// <summary>
        /// Fixed at 1, so every motor counts as user defined.
        /// </summary>
        public int? UserDefined => 1;

        public int? NameMaxLength => new Nullable<int>(255);

        public IEnumerable<IMotorCoefficient> GetMotorCoefficients()
        {
            // Only an empty collection triggers the query; loaded coefficients are added to this
            // motor's collection, so later calls return them without querying, while a motor with
            // no stored coefficients queries again on every call.
            if (!ESPMotorCoefficients.Any())
            {
                GetCatalogDataService()
                    .Get<ESPMotorCoefficient>(i => i.ESPMotorMotorId == MotorID, false)
                    .ToList()
                    .ForEach(i => ESPMotorCoefficients.Add(i));
            }
            
            return ESPMotorCoefficients;
        }

        public static ESPMotor Copy(IImplEspMotor espMotor)
        {
            // Clone reads only the interface, so the source can be any IImplEspMotor
            // implementation.
            var copiedMotor = Clone(espMotor) as ESPMotor;
            if(copiedMotor == null) return null;

            // The clone's name and its 255-character limit go to GetUniqueModelName, which checks
            // them against the models already in the catalog.
            var uniqueModelName = GetUniqueModelName(ServiceDirectory.GetService<ICatalogDataService>(),
                copiedMotor.Name, copiedMotor.NameMaxLength);

            copiedMotor.Name = uniqueModelName;
            // A fresh GUID keeps the copy distinct from its source; Clone alone leaves GUID null.
            copiedMotor.GUID = Guid.NewGuid().ToString();
            return copiedMotor;
        }

        public object Clone()
        {
            return Clone(this);
        }

        public object Copy()
        {
            return Copy((IImplEspMotor) this);
        }

        private ICatalogDataService GetCatalogDataService()
        {
            return _catalogDataService ?? (_catalogDataService = ServiceDirectory.GetService<ICatalogDataService>());
        }

        internal static object Clone(IImplEspMotor espMotor)
        {
            // Name is assigned before Model and writes to Model, so the later Model assignment
            // decides the value when the source's Name and Model differ. MotorID and GUID are not
            // copied and stay at their defaults.
            return new ESPMotor
            {
                ManufacturerName = espMotor.ManufacturerName,
                Name = espMotor.Name,
                Series = espMotor.Series,
                Model = espMotor.Model,
                Configuration = espMotor.Configuration,
                Diameter = espMotor.Diameter,
                Length = espMotor.Length,
                NPPower = espMotor.NPPower,
                NPVoltage = espMotor.NPVoltage,
                NPAmperage = espMotor.NPAmperage,
                Efficiency = espMotor.Efficiency,
                PowerFactor = espMotor.PowerFactor,
                ESPMotorCoefficients = CloneEspMotorCoefficients(espMotor.GetMotorCoefficients())
            };
        }

        private static ICollection<ESPMotorCoefficient> CloneEspMotorCoefficients(IEnumerable<IMotorCoefficient> existingMotorCoefficients)
        {
            // Returns 18 entries, one for each index 0 to 5 and each of AMPS, EFF and PF, whatever
            // the source holds; combinations missing from the source get 0, and every entry's
            // ESPMotorMotorId stays 0.
            var result = new List<ESPMotorCoefficient>();

            for (var i = 0; i < 6; i++)
            {
                result.Add(CreateEspMotorCoefficient(existingMotorCoefficients, MotorCoefficientType.AMPS, i));
                result.Add(CreateEspMotorCoefficient(existingMotorCoefficients, MotorCoefficientType.EFF, i));
                result.Add(CreateEspMotorCoefficient(existingMotorCoefficients, MotorCoefficientType.PF, i));
            }

            return result;
        }

        private static ESPMotorCoefficient CreateEspMotorCoefficient(IEnumerable<IMotorCoefficient> existingMotorCoefficients, MotorCoefficientType coefficientType, int index)
        {
            // The enum member name, such as AMPS, becomes the stored type text, the same text
            // ESPMotorCoefficient.GetMotorCoefficientType parses back.
            var type = coefficientType.ToString();
            return new ESPMotorCoefficient
            {
                CoefficientType = type,
                CoefficientNo = index,
                CoefficientValue = ClonedValue(existingMotorCoefficients, type, index)
            };
        }

        private static double ClonedValue(IEnumerable<IMotorCoefficient> existingMotorCoefficients, string type, int index)
        {
            var foundCoefficients = existingMotorCoefficients.Where(entity => entity.CoefficientType == type && entity.CoefficientNo == index)
                .Select(entity => entity.CoefficientValue);

            // Returns 0 when no record matches; Single throws if the source holds two records with
            // the same type and index.
            return !foundCoefficients.Any() ? 0 : foundCoefficients.Single();
        }

        /// <summary>
        /// Only models starting with the preferred name are collected; that set, the preferred name
        /// and the length limit go to CatalogUtility.GetUniqueCatalogName, whose result is
        /// returned.
        /// </summary>
        internal static string GetUniqueModelName(ICatalogDataService catalogDataService, string preferredName, int? maxNameLength)
        {
            var existingModels = new HashSet<string>(catalogDataService.Get<IImplEspMotor>(false)
                .Where(i => i.Model.StartsWith(preferredName)).Select(i => i.Model));

            var uniqueModelName = CatalogUtility.GetUniqueCatalogName(existingModels, preferredName, maxNameLength);
            return uniqueModelName;
        }
    }
}
