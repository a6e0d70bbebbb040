/*
 * Entity for a DesignPro motor type that holds rating limits and factors, its owning MotorSeries,
 * its Motors and its MotorCoefficients.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class MotorType
    {
        /// <summary>
        /// Both collections start as empty sets, so Motor.GetMotorCoefficients can call Any and Add
        /// on them even when the coefficients were not included.
        /// </summary>
        public MotorType()
        {
            Motors = new HashSet<Motor>();
            MotorCoefficients = new HashSet<MotorCoefficient>();
        }

        /// <summary>
        /// Matched against MotorCoefficient.MotorTypeID in the coefficient query of
        /// Motor.GetMotorCoefficients.
        /// </summary>
        public int      TypeID                  { get; set; }
        public int      SeriesID                { get; set; }
        public string   TypeName                { get; set; }
        public string   Type                    { get; set; }
        public double?  MLR                     { get; set; }
        public double?  BaseHP                  { get; set; }
        public double?  PickRatio               { get; set; }
        public double?  RotorLength             { get; set; }
        public double?  MaxRating               { get; set; }
        public double?  MaxAmperage             { get; set; }
        public double?  AmpSelEndOne            { get; set; }
        public double?  AmpSelEndTwo            { get; set; }
        public double?  AmpSelEndThree          { get; set; }
        public double?  MaxVoltage              { get; set; }
        public double?  VoltSelEndOne           { get; set; }
        public double?  VoltSelEndTwo           { get; set; }
        public double?  VoltSelEndThree         { get; set; }
        public double?  StdShaftHPLimit         { get; set; }
        public double?  HSShaftHPLimit          { get; set; }
        public double?  FloorMLR                { get; set; }
        public double?  ACFactorSB              { get; set; }
        public double?  ACFactorVSD             { get; set; }
        public double?  ACTerm                  { get; set; }
        public double?  MinLoadFactor           { get; set; }
        public double?  MaxLoadFactor           { get; set; }
        public double?  OverloadFactor          { get; set; }
        public int?     AppMode                 { get; set; }
        public bool?    Obsolete                { get; set; }
        public double?  HeadOD                  { get; set; }
        public string   CorrectionFactorMethod  { get; set; }
        public virtual ICollection<Motor> Motors                   { get; set; }
        /// <summary>
        /// Loaded by Get&lt;Motor&gt; together with its Manufacturer; Motor.Series and
        /// Motor.ManufacturerName read through it.
        /// </summary>
        public virtual MotorSeries MotorSeries { get; set; }
        /// <summary>
        /// Get&lt;Motor&gt; does not include this collection, so it arrives empty and is filled on
        /// demand by Motor.GetMotorCoefficients with rating factor range 1 rows only.
        /// </summary>
        public virtual ICollection<MotorCoefficient> MotorCoefficients { get; set; }
    }
}
