/*
 * Joins one carrier, one charge and one API test record into a catalog gun system. It exposes a
 * few of their values converted to SI units. Clone shares the three referenced rows. Copy builds
 * on Clone, then gives the result a unique name and a new GUID so it can be stored as a separate
 * catalog entry. The catalog data service is looked up lazily and carried into clones.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    using System;

    public class GunSystem : ICatalogEntity, ICloneable
    {
        /// <summary>
        /// INTOFT times FTTOM gives 0.0254 m per inch, so a 4.5 in value converts to 0.1143 m.
        /// </summary>
        private const double INTOFT = 1.0 / 12;         //Conversion constant for unit inch to feet
        private const double MMTOM = 0.001;             //Conversion constant for unit mm to m
        private const double GTOKG = 0.001;             //Conversion constant for unit g to kg
        private const double FTTOM = 0.3048;            //Conversion constant for unit foot to m


        /// <summary>
        /// Catalog data service
        /// </summary>
        private ICatalogDataService _catalogDataService;

        public int ID { get; set; }
        public int? SPANIndex { get; set; }
        public int? Licensee { get; set; }
        public int? GunPosition { get; set; }
        public int? CarrierId { get; set; }
        public int? ChargeId { get; set; }
        public int? APIId { get; set; }


        public virtual API API { get; set; }
        public virtual Carrier Carrier { get; set; }
        public virtual Charge Charge { get; set; }
        public string GUID { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// NameMaxLength is the value Copy passes to GetUniqueCatalogName as the name length limit.
        /// </summary>
        public int? UserDefined { get { return 0; } }
        public int? NameMaxLength { get { return null; } }
        public double? GunOD_SI
        {
            // Carrier must be set or this throws. A null GunOD makes the product null, and the
            // fallback is that same null, so the result is null.
            get { return this.Carrier.GunOD * INTOFT * FTTOM ?? this.Carrier.GunOD; }
        }
        public double? ChargeDiameter_SI
        {
            // Converts millimetres to metres, for example 40 mm gives 0.04. Charge must be set,
            // and a null diameter yields null.
            get { return this.Charge.ChargeDiameter * MMTOM ?? this.Charge.ChargeDiameter; }
        }
        public double? ChargeExplosiveMass_SI
        {
            // Converts grams to kilograms, for example 25 g gives 0.025. A null mass yields null.
            get { return this.Charge.ExplosiveMass * GTOKG ?? this.Charge.ExplosiveMass; }
        }
        public double? APIEntranceHole_SI
        {
            // Uses the same inch-to-metre path as GunOD_SI, so 0.35 in gives 0.00889 m. API must
            // be set.
            get { return this.API.EntranceHole * INTOFT * FTTOM ?? this.API.EntranceHole; }
        }
        public double? DepthOfPerforation_SI
        {
            get { return this.API.DepthOfPerforation * INTOFT * FTTOM ?? this.API.DepthOfPerforation; }
        }
        /// <summary>
        /// Shallow clone: API, Carrier and Charge are shared, and Name is copied.
        /// </summary>
        internal static object Clone(GunSystem gunSystem)
        {
            // Calling GetCatalogDataService here also caches the service on the source object when
            // its field was still empty.
            return new GunSystem
            {
                ID = gunSystem.ID,
                _catalogDataService = gunSystem.GetCatalogDataService(),
                API = gunSystem.API,
                APIId = gunSystem.APIId,
                Carrier = gunSystem.Carrier,
                CarrierId = gunSystem.CarrierId,
                ChargeId = gunSystem.ChargeId,
                GUID = gunSystem.GUID,
                Name = gunSystem.Name,
                Charge = gunSystem.Charge,
                GunPosition = gunSystem.GunPosition,
                Licensee = gunSystem.Licensee,
                SPANIndex = gunSystem.SPANIndex
            };
        }

        public static GunSystem Copy(GunSystem gunSystem)
        {
            // The copy keeps the original ID.
            var newGunSystem = Clone(gunSystem) as GunSystem;
            if (newGunSystem == null)
                return null;

            // Clone copies Name, so the unique name is built from the original name.
            newGunSystem.Name = CatalogUtility.GetUniqueCatalogName<GunSystem>(ServiceDirectory.GetService<ICatalogDataService>(), newGunSystem.Name, newGunSystem.NameMaxLength);
            // A fresh GUID keeps the copy from sharing identity with its source.
            newGunSystem.GUID = Guid.NewGuid().ToString();

            return newGunSystem;
        }

        /// <summary>
        /// Instance entry points for the interfaces; they forward to the static versions.
        /// </summary>
        public object Clone()
        {
            return Clone(this);
        }

        public object Copy()
        {
            return Copy(this);
        }

        /// <summary>
        /// Gets the catalog data service.
        /// </summary>
        private ICatalogDataService GetCatalogDataService()
        {
            // The service is resolved on first use and then reused for the life of this object.
            if (_catalogDataService == null)
            {
                _catalogDataService = ServiceDirectory.GetService<ICatalogDataService>();
            }
            return _catalogDataService;
        }
    }
}
