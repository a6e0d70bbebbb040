/*
 * Exports a riser through the JsonFlowlineRiser constructor, which already fills every field,
 * including surveys, length and mode.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonRiser : JsonFlowlineRiser
    {
        #region Public Properties & Constructor(s)

        public JsonRiser()
        {
        }

        public JsonRiser(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
            if (odtDictionary == null)
            {
                return;
            }

            // assumes already validated as being valid export-able Flowline
            var flowline = odtDictionary as Flowline;
            if (flowline == null)
            {
                return;
            }

            // Reassigns the riser flag, the GIS flag and the inside diameter after the base
            // constructor has run, using the same flowline.
            IsRiser = true;

            UseGisData = flowline.UseGISData;

            InsideDiameter = JsonValueAndMeasurement.Create(flowline.Section.OuterPipeInsideDiameter);
        }

        #endregion
    }
}
