/*
 * Represents a flow-control valve catalog entry and its position-ordered coefficient rows, and
 * creates user-defined duplicates of it. Name is an alias of Model, so naming and duplicate checks
 * both work on the model string. GetCoefficients loads rows from the catalog data service when the
 * collection is empty. Clone copies those rows into new coefficient objects, and Copy then makes
 * the model name unique among catalog valves and assigns a new GUID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class FCValve : ICatalogEntity, ICloneable
    {
        public FCValve()
        {
            FCValveCoefficients = new HashSet<FCValveCoefficient>();
        }

        public int FCValveId { get; set; }
        public string Manufacturer { get; set; }
        public string Type { get; set; }
        public string Model { get; set; }
        public double NominalDiameter { get; set; }
        public int? UserDefined { get; set; }

        public virtual ICollection<FCValveCoefficient> FCValveCoefficients { get; set; }
        public string GUID { get; set; }
        public int ID => FCValveId;
        /// <summary>
        /// Setting Name writes Model, so the two can never disagree.
        /// </summary>
        public string Name { get { return Model; } set { Model = value; } }

        /// <summary>
        /// Copies keep their model names within 255 characters.
        /// </summary>
        public int? NameMaxLength => 255;
        
        public IEnumerable<FCValveCoefficient> GetCoefficients()
        {
            // Coefficients are loaded only when none are in memory. A valve with no stored rows
            // queries again on every call.
            if (!FCValveCoefficients.Any())
            {
                GetCatalogDataService().Get<FCValveCoefficient>(i => i.FCValveId == FCValveId).ToList().ForEach(i => FCValveCoefficients.Add(i));
            }

            // Position order is kept by Clone, so the copied rows follow the source sequence.
            return FCValveCoefficients.OrderBy(coefficient => coefficient.Position);
        }

        private ICatalogDataService GetCatalogDataService()
        {
            // The service is resolved on every call rather than cached.
            return ServiceDirectory.GetService<ICatalogDataService>();
        }

        public object Clone()
        {
            return Clone(this);
        }

        public object Copy()
        {
            return Copy(this);
        }

        public static FCValve Copy(FCValve fcValve)
        {
            var clone = Clone(fcValve) as FCValve;
            if (clone == null)
            {
                return null;
            }

            // Copy is the only path that renames and assigns a GUID; Clone keeps the source model
            // and leaves GUID empty.
            clone.Name = GetUniqueModelName(ServiceDirectory.GetService<ICatalogDataService>(), clone.Name, clone.NameMaxLength);
            clone.GUID = Guid.NewGuid().ToString();

            return clone;
        }

        internal static object Clone(FCValve fcValve)
        {
            // Name and Model are both set from the source. Because Name writes Model, the last
            // assignment gives the same model value either way.
            var result = new FCValve
            {
                UserDefined = 1,
                Manufacturer = fcValve.Manufacturer,
                Name = fcValve.Name,
                Type = fcValve.Type,
                Model = fcValve.Model,
                NominalDiameter = fcValve.NominalDiameter,
                FCValveCoefficients = CloneCoefficients(fcValve.GetCoefficients())
            };
            return result;
        }

        private static ICollection<FCValveCoefficient> CloneCoefficients(IEnumerable<FCValveCoefficient> existingCoefficients)
        {
            // The method group binds to the Clone overload that takes a FCValveCoefficient.
            return existingCoefficients.Select(Clone).ToList();
        }

        internal static FCValveCoefficient Clone(FCValveCoefficient fcValveCoefficient)
        {
            // CoefficientId and FCValveId are left at 0, so the copies are not tied to the source
            // valve's rows.
            var result = new FCValveCoefficient
            {
                Position = fcValveCoefficient.Position,
                OpeningArea = fcValveCoefficient.OpeningArea,
                LiquidFlowCoefficient = fcValveCoefficient.LiquidFlowCoefficient,
                GasFlowCoefficient = fcValveCoefficient.GasFlowCoefficient
            };
            return result;
        }

        internal static string GetUniqueModelName(ICatalogDataService catalogDataService, string preferredName, int? maxNameLength)
        {
            // Only models that start with the preferred name are gathered, because only those can
            // clash with it or its variants. The set removes repeated names before they are passed
            // to CatalogUtility.
            var valveNames = new HashSet<string>(catalogDataService.Get<FCValve>().Where(i => i.Model.StartsWith(preferredName)).Select(i => i.Model));

            return CatalogUtility.GetUniqueCatalogName(valveNames, preferredName, maxNameLength);
        }
    }
}
