/*
 * Builds the JSON export form of a flowline treated as a riser, along with its survey points. The
 * constructor first lets jsonNamedItem fill id, type and name. It then casts the dictionary to
 * Flowline and, only in detailed mode, copies the directional profile into _deviationSurveys,
 * wrapping each point in a JsonGeographicalSurvey. GetTotalLength reads _deviationSurveys, so it
 * must run after that copy. Input that is null or not a Flowline keeps the defaults, including
 * int.MaxValue for fromId and toId.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonFlowlineRiser : jsonNamedItem
    {
        #region Private Fields

        /// <summary>
        /// Holds the profile points that GetTotalLength reads; it stays an empty list in simple
        /// mode or for non-flowline input, and is left out of the JSON.
        /// </summary>
        [JsonIgnore]
        protected IEnumerable<SurveyPoint> _deviationSurveys = new List<SurveyPoint>();

        #endregion

        #region Constructor(s)

        public JsonFlowlineRiser()
        {
        }

        public JsonFlowlineRiser(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
            if (odtDictionary == null)
            {
                return;
            }

            // assumes already validated as being valid export-able Flowline
            var flowline = odtDictionary as Flowline;
            // Input that is not a Flowline keeps every riser field at its default.
            if (flowline == null)
            {
                return;
            }

            if (flowline.DetailedModel)
            {
                // ToList takes the profile once, so the survey loop and the length calculation
                // below see the same points.
                _deviationSurveys = flowline.GetDirectionalProfile().ToList();
                foreach (var surveyPoint in _deviationSurveys)
                {
                    Surveys.Add(new JsonGeographicalSurvey(surveyPoint));
                }
            }

            FromId = flowline.StartItemId;
            ToId = flowline.EndItemId;
            Mode = flowline.DetailedModel ? "detailed" : "simple";
            // Set to true for every flowline this class exports, whatever its mode.
            IsRiser = true;

            UseGisData = flowline.UseGISData;

            // Must follow the survey copy above, because the detailed-mode length is taken from
            // _deviationSurveys.
            TotalLength = JsonValueAndMeasurement.Create(GetTotalLength(flowline));
            InsideDiameter = JsonValueAndMeasurement.Create(flowline.Section.OuterPipeInsideDiameter);
        }

        protected double GetTotalLength(Flowline flowline)
        {
            if (flowline.DetailedModel)
            {
                // Example: measured distances 0, 120, NaN and 350 give 350, because the NaN point
                // is filtered out before Max runs.
                var validSurveys = _deviationSurveys.Where(survey => !DataHelper.IsNaN(survey.MeasuredDistance));
                if (!validSurveys.Any())
                {
                    // No points, or only NaN distances, yields NaN instead of letting Max throw on
                    // an empty sequence.
                    return double.NaN;
                }

                return validSurveys.Max(survey => survey.MeasuredDistance);
            }

            // Called on the flowline before MeasuredDistance is read, so the returned value comes
            // after whatever update that method makes.
            flowline.UpdateDistancesForSimpleMode();
            return flowline.MeasuredDistance;
        }

        #endregion

        #region Properties

        [JsonProperty(PropertyName = "fromId")]
        public object FromId { get; set; } = int.MaxValue;

        [JsonProperty(PropertyName = "toId")]
        public object ToId { get; set; } = int.MaxValue;

        [JsonProperty(PropertyName = "isRiser")]
        public object IsRiser { get; set; }

        [JsonProperty(PropertyName = "insideDiameter")]
        public JsonValueAndMeasurement InsideDiameter { get; set; }

        [JsonProperty(PropertyName = "totalLength")]
        public JsonValueAndMeasurement TotalLength { get; set; }

        [JsonProperty(PropertyName = "mode")]
        public object Mode { get; set; }

        [JsonProperty(PropertyName = "useGisData")]
        public object UseGisData { get; set; }

        [JsonProperty(PropertyName = "geographicSurveys")]
        public List<JsonGeographicalSurvey> Surveys { get; set; } = new List<JsonGeographicalSurvey>();

        #endregion
    }

    public class JsonGeographicalSurvey
    {
        public JsonGeographicalSurvey()
        {
        }

        /// <summary>
        /// Converts one profile point; a null point leaves every property null.
        /// </summary>
        public JsonGeographicalSurvey(SurveyPoint surveyPoint)
        {
            if (surveyPoint == null)
            {
                return;
            }

            Id = surveyPoint.OriginalSurveyId;
            IsGisNode = surveyPoint.IsVertex;
            // Only geographic survey points get converted latitude and longitude; other points get
            // a location whose lat and long stay null.
            PhysicalLocation = surveyPoint.IsGeographicSurvey
                ? JsonPhysicalLocation.Create(surveyPoint.Latitude, surveyPoint.Longitude)
                : new JsonPhysicalLocation();
            Elevation = JsonValueAndMeasurement.Create(surveyPoint.Elevation);
            HorizontalDistance = JsonValueAndMeasurement.Create(surveyPoint.HorizontalDistance);
            MeasuredDistance = JsonValueAndMeasurement.Create(surveyPoint.MeasuredDistance);
        }

        #region Properties

        [JsonProperty(PropertyName = "id")]
        public object Id { get; set; }

        [JsonProperty(PropertyName = "isGisNode")]
        public object IsGisNode { get; set; }

        [JsonProperty(PropertyName = "elevation")]
        public JsonValueAndMeasurement Elevation { get; set; }

        [JsonProperty(PropertyName = "physicalLocation")]
        public JsonPhysicalLocation PhysicalLocation { get; set; }

        [JsonProperty(PropertyName = "horizontalDistance")]
        public JsonValueAndMeasurement HorizontalDistance { get; set; }

        [JsonProperty(PropertyName = "measuredDistance")]
        public JsonValueAndMeasurement MeasuredDistance { get; set; }

        #endregion
    }
}
