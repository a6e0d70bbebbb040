using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// WellDefinition SurveyPoint object
    /// </summary>
    public class SurveyPoint
    {
        #region fields

        private readonly int _originalSurveyId;

        private readonly bool _isVertex;

        private readonly bool _isGeographicSurvey;

        #endregion fields

        #region properties

        /// <summary>
        /// id of the original survey
        /// </summary>
        public int OriginalSurveyId => _originalSurveyId;

        /// <summary>
        /// is vertex of the survey
        /// </summary>
        public bool IsVertex => _isVertex;

        /// <summary>
        /// is geographic of the survey
        /// </summary>
        public bool IsGeographicSurvey => _isGeographicSurvey;

        /// <summary>
        /// Horizontal distance.
        /// </summary>
        [UnitMeasurement("Distance")]
        public double HorizontalDistance { get; set; }

        /// <summary>
        /// Measured distance.
        /// </summary>
        [UnitMeasurement("Distance")]
        public double MeasuredDistance { get; set; }

        /// <summary>
        /// Elevation (Height).
        /// </summary>
        [UnitMeasurement("Elevation")]
        public double Elevation { get; set; }

        /// <summary>
        /// Latitude.
        /// </summary>
        [UnitMeasurement("Latitude")]
        public double Latitude { get; set; }

        /// <summary>
        /// Longitude.
        /// </summary>
        [UnitMeasurement("Longitude")]
        public double Longitude { get; set; }

        #endregion properties

        #region constructors

        /// <summary>
        /// Constructor of SurveyPoint
        /// </summary>
        /// <param name="geographicSurvey">geographic survey</param>
        public SurveyPoint(GeographicSurvey geographicSurvey)
        {
            HorizontalDistance = geographicSurvey.HorizontalDistance;
            MeasuredDistance = geographicSurvey.MeasuredDistance;
            Elevation = geographicSurvey.Elevation;
            Latitude = geographicSurvey.Latitude;
            Longitude = geographicSurvey.Longitude;
            _originalSurveyId = geographicSurvey.Id;
            _isVertex = geographicSurvey.IsVertex;
            _isGeographicSurvey = true;
        }

        /// <summary>
        /// Constructor of SurveyPoint
        /// </summary>
        /// <param name="deviationSurvey">deviation survey</param>
        public SurveyPoint(DeviationSurvey deviationSurvey)
        {
            HorizontalDistance = deviationSurvey.HorizontalDistance;
            MeasuredDistance = deviationSurvey.MeasuredDistance;
            Elevation = deviationSurvey.Elevation;
            _originalSurveyId = deviationSurvey.Id;
            _isVertex = false;
            _isGeographicSurvey = false;
        }

        #endregion constructors
    }
}
