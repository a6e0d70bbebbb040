/*
 * Entity for a DesignPro motor that also serves as an IImplEspMotor. It converts stored
 * engineering values to SI through UnitConverterFactory and reads manufacturer and series names
 * through the MotorType chain that Get<Motor> always includes. Coefficients are fetched on first
 * request through the catalog service registered in ServiceDirectory and kept in the MotorType's
 * collection. The motor cannot be changed in place: Copy throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class Motor : IImplEspMotor, ICatalogEntity, ICloneable
    {
        /// <summary>
        /// Resolved on first use by GetCatalogDataService and reused for the rest of the motor's
        /// life.
        /// </summary>
        private ICatalogDataService _catalogDataService;

        public Motor()
        {
            Motors1 = new HashSet<Motor>();
        }

        public int      MotorID         { get; set; }
        public int      TypeID          { get; set; }
        public string   MotorName       { get; set; }
        public string   ModelName       { get; set; }
        public string   WindingNo       { get; set; }
        public string   Configuration   { get; set; }
        public double   Length          { get; set; }
        public double   NPHP            { get; set; }
        public double   NPVoltage       { get; set; }
        public double   NPAmperage      { get; set; }
        public double   NPSpeed         { get; set; }
        public double   OD              { get; set; }
        /// <summary>
        /// Computed from OD on each read; no diameter is stored.
        /// </summary>
        public double?   Diameter          { get { return UnitConverterFactory.GetEngineToSI("Inside_Diameter")(OD); } }
        public double?  FloorEfficiency { get; set; }
        public double?  FloorPowerFactor { get; set; }
        public string   Status          { get; set; }
        public bool?    DoNotDisplay    { get; set; }
        public string    GUID            { get; set; }
        public DateTime?   ModifiedDate           { get; set; }
        public int       VersionNo       { get; set; }
        public int?     InventoryID     { get; set; }
        public int?     ReferenceMotorID { get; set; }
        public int?     AppMode         { get; set; }
        public bool?    Obsolete        { get; set; }
        public double? Torque { get; set; }
        public bool? IsHighSpeed { get; set; }
        public virtual MotorType MotorType { get; set; }
        public virtual ICollection<Motor> Motors1 { get; set; }
        public virtual Motor Motor1 { get; set; }

        public int ID
        {
            get { return MotorID; }
        }

        public string Name
        {
            get { return MotorName; }
            set { MotorName = value; }
        }

        /// <summary>
        /// Always 0 for DesignPro motors, and NameMaxLength below is always null.
        /// </summary>
        public int? UserDefined
        {
            get { return 0; }
        }

        public int? NameMaxLength
        {
            get { return null; }
        }

        /// <summary>
        /// Throws NullReferenceException unless MotorType, its MotorSeries and their Manufacturer
        /// are loaded, since proxy creation is off and nothing is loaded lazily; Series has the
        /// same need.
        /// </summary>
        public string ManufacturerName
        {
            get { return MotorType.MotorSeries.Manufacturer.ManufacturerName; }
        }

        public string Series
        {
            get { return MotorType.MotorSeries.SeriesName; }
        }

        public string Model
        {
            get { return ModelName; }
        }

        /// <summary>
        /// Explicit implementation: callers going through the interface get the SI-converted
        /// length, while the public Length keeps the stored value.
        /// </summary>
        double? IImplEspMotor.Length
        {
            get { return UnitConverterFactory.GetEngineToSI("Length")(Length); }
        }

        public double? NPPower
        {
            get { return UnitConverterFactory.GetEngineToSI("Power")(NPHP); }
        }

        double? IImplEspMotor.NPVoltage
        {
            get { return NPVoltage; }
        }

        double? IImplEspMotor.NPAmperage
        {
            get { return NPAmperage; }
        }

        public double? Efficiency
        {
            get { return FloorEfficiency; }
        }

        public double? PowerFactor
        {
            get { return FloorPowerFactor; }
        }

        /// <summary>
        /// An empty collection triggers one query for this motor type, limited to rating factor
        /// range 1 and the AMPS, PF and EFF types that MotorCoefficient.GetMotorCoefficientType can
        /// map. The results are added to MotorType.MotorCoefficients. Motors materialised in the
        /// same context share that MotorType instance, so one fill serves them all. A type with no
        /// matching rows stays empty and is queried again on every call.
        /// </summary>
        public IEnumerable<IMotorCoefficient> GetMotorCoefficients()
        {
            if (!MotorType.MotorCoefficients.Any())
            {
                GetCatalogDataService()
                    .Get<MotorCoefficient>(i => i.MotorTypeID == MotorType.TypeID
                                                && i.RatingFactorRangeID == 1
                                                && (i.CoefficientType == "AMPS" || i.CoefficientType == "PF" || i.CoefficientType == "EFF"), false)
                    .ToList()
                    .ForEach(i => MotorType.MotorCoefficients.Add(i));
            }
            return MotorType.MotorCoefficients;
        }

        private ICatalogDataService GetCatalogDataService()
        {
            return _catalogDataService ?? (_catalogDataService = ServiceDirectory.GetService<ICatalogDataService>());
        }

        public object Clone()
        {
            return ESPMotor.Clone((IImplEspMotor)this);
        }

        public object Copy()
        {
            throw new NotSupportedException("No changes allowed for DesignPro database");
        }
    }
}
