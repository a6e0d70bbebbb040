/*
 * Holds one point of a borehole temperature survey: the borehole, measured and horizontal
 * distance, temperature, current velocity and uCoeff. A point is built either by copying the
 * values of a BoreholeGeothermalSurvey or from explicit values. After construction only the
 * temperature can change; every other value is readonly.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal class BoreholeGeothermalSurveyPoint
    {
        private readonly Borehole borehole;
        private readonly double measuredDistance;
        private readonly double horizontalDistance;
        /// <summary>
        /// Temperature is the only mutable field, so code holding a point can overwrite it without
        /// building a new one.
        /// </summary>
        private double temperature;
        private readonly double currentVelocity;
        private readonly double uCoeff;

        public Borehole Borehole
        {
            get
            {
                return borehole;
            }
        }
        public double MeasuredDistance
        {
            get
            {
                return measuredDistance;
            }
        }
        public double HorizontalDistance
        {
            get
            {
                return horizontalDistance;
            }
        }
        public double Temperature
        {
            get
            {
                return temperature;
            }
            set
            {
                temperature = value;
            }
        }
        public double CurrentVelocity
        {
            get
            {
                return currentVelocity;
            }
        }
        public double UCoeff
        {
            get
            {
                return uCoeff;
            }
        }

        /// <summary>
        /// Reads all six values from the survey once, at construction. Later changes to the
        /// survey's double values are not seen by this point.
        /// </summary>
        public BoreholeGeothermalSurveyPoint(BoreholeGeothermalSurvey boreholeGeothermalSurvey)
        {
            borehole = boreholeGeothermalSurvey.Borehole;
            measuredDistance = boreholeGeothermalSurvey.MeasuredDistance;
            horizontalDistance = boreholeGeothermalSurvey.HorizontalDistance;
            // Both constructors set the temperature through the Temperature property, which simply
            // stores the value in the field.
            Temperature = boreholeGeothermalSurvey.Temperature;
            currentVelocity = boreholeGeothermalSurvey.CurrentVelocity;
            uCoeff = boreholeGeothermalSurvey.UCoeff;
        }

        public BoreholeGeothermalSurveyPoint(Borehole borehole, double measuredDistance, double horizontalDistance, double temperature, double currentVelocity, double uCoeff)
        {
            this.borehole = borehole;
            this.measuredDistance = measuredDistance;
            this.horizontalDistance = horizontalDistance;
            Temperature = temperature;
            this.currentVelocity = currentVelocity;
            this.uCoeff = uCoeff;
        }
    }
}
