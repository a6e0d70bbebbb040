using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// One measured point of a survey, at a distance along the well or flowline.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SurveyProfileData : ICloneable
    {
        public int ID { get; set; }
        public int SurveyID { get; set; }
        public double Distance { get; set; }
        public double? Pressure { get; set; }
        public double? Temperature { get; set; }
        public double? OilHoldup { get; set; }
        public double? GasHoldup { get; set; }
        public double? WaterHoldup { get; set; }
        public double? OilRate { get; set; }
        public double? GasRate { get; set; }
        public double? WaterRate { get; set; }
        public double? LiquidHoldup { get; set; }

        public virtual SurveyData SurveyData { get; set; }

        /// <summary>
        /// Liquid holdup worked out from the measured oil and water holdups.
        /// </summary>
        public double? CalculatedLiquidHoldup => OilHoldup + WaterHoldup;

        /// <summary>
        /// The copy has no ID and no survey, so it is saved as a new row of the survey it is added to.
        /// </summary>
        public object Clone()
        {
            return new SurveyProfileData
            {
                Distance = Distance,
                Pressure = Pressure,
                Temperature = Temperature,
                OilHoldup = OilHoldup,
                GasHoldup = GasHoldup,
                WaterHoldup = WaterHoldup,
                OilRate = OilRate,
                GasRate = GasRate,
                WaterRate = WaterRate,
                LiquidHoldup = LiquidHoldup
            };
        }
    }
}
