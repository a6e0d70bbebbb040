// Written for this build: the first commit's decline curve graph (OfmDcaGraph.ChartEntities) keeps
// these but no part holds the class. Only what its callers use.
using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Models
{
    /// <summary>The kinds of chart of a decline curve analysis.</summary>
    public enum ChartEntityType
    {
        Forecast,
        Line
    }

    /// <summary>
    /// One chart of the analysis, saved with it: a forecast chart of one input, or the chart of
    /// the line curves of one x-axis type, with its y-axes.
    /// </summary>
    public class ChartEntity : AnalysisProperty<ChartEntity>
    {
        public ChartEntity()
        {
            YAxes = new OfmList<OfmYAxis>();
        }

        public ChartEntity(string entityType, DcaInput dcaInput)
            : this()
        {
            EntityType = entityType;
            DcaInput = dcaInput;
        }

        /// <summary>The ChartEntityType name.</summary>
        public string EntityType
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>The forecast input of a forecast chart; null for a line chart.</summary>
        public DcaInput DcaInput
        {
            get { return GetPropertyValue<DcaInput>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>The y-axes of a line chart.</summary>
        public OfmList<OfmYAxis> YAxes
        {
            get { return GetPropertyValue<OfmList<OfmYAxis>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>The rate and cumulative y-axes of a forecast chart.</summary>
        public OfmYAxis RateYAxis
        {
            get { return GetPropertyValue<OfmYAxis>(); }
            set { SetPropertyValue(value); }
        }

        public OfmYAxis AccumulativeYAxis
        {
            get { return GetPropertyValue<OfmYAxis>(); }
            set { SetPropertyValue(value); }
        }

        public bool HasDcaInput => DcaInput != null;

        /// <summary>A chart that compares inputs (its input says so).</summary>
        public bool IsCompare => DcaInput != null && DcaInput.IsCompare;

        /// <summary>The x-axis type of the chart's (rate) y-axis (date when it has none).</summary>
        public ChartXAxisType XAxisType
        {
            get
            {
                ChartXAxisType type;
                var axis = RateYAxis ?? YAxes?.OfType<OfmYAxis>().FirstOrDefault();
                return axis != null && System.Enum.TryParse(axis.XAxisType, out type) ? type : ChartXAxisType.Date;
            }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.EntityType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DcaInput).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.YAxes).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.RateYAxis).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AccumulativeYAxis).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
