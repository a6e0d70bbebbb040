/*
 * Exports a Flowline as a non-riser flowline-riser record. It adds the flow path and whether the
 * line sits subsea or on the surface.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonFlowline:JsonFlowlineRiser
    {
        public JsonFlowline()
        {
            
        }
        public JsonFlowline(IOdtDictionary odtDictionary)
            : base(odtDictionary)
        {
            if(odtDictionary==null)
                return;

            // A non-Flowline object passes the null check but fails this cast, which leaves only
            // what the base constructor set.
            var flowline = odtDictionary as Flowline;

            if (flowline == null)
                return;

            FlowType = flowline.Section.AnnulusFlow ? "AnnulusFlow" : "TubingFlow";
            Environment = flowline.IsSubseaFlowline ? "Subsea" : "Surface";
            IsRiser = false;

            // The diameter follows the flow path. Annulus flow uses the outer pipe's inside
            // diameter and tubing flow uses the inner diameter.
            double diameter = flowline.Section.AnnulusFlow ? flowline.Section.OuterPipeInsideDiameter : flowline.Section.InnerDiameter;
            InsideDiameter = JsonValueAndMeasurement.Create(diameter);
        }

        [JsonProperty(PropertyName="flowType")]
        public object FlowType { get; set; }
        [JsonProperty(PropertyName="environment")]
        public object Environment { get; set; }
    }
}
