/*
 * Holds a named multiplier, made of three text names and a numeric Factor, where each value is
 * kept in the base class's property store under a string key. CreateOfmType registers the same
 * keys so the values show in the properties pane and ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmVariableMultiplier : AnalysisProperty<OfmVariableMultiplier>
    {
        /// <summary>
        /// Each accessor reads and writes by a string key, and that key has to match the name given
        /// to AddProperty below for this property.
        /// </summary>
        public string FieldName
        {
            get
            {
                return this.GetPropertyValue<string>("FieldName");
            }

            set
            {
                this.SetPropertyValue<string>(value, "FieldName");
            }
        }
        public string MetricName
        {
            get
            {
                return this.GetPropertyValue<string>("MetricName");
            }

            set
            {
                this.SetPropertyValue<string>(value, "MetricName");
            }
        }
        public string ScientificName
        {
            get
            {
                return this.GetPropertyValue<string>("ScientificName");
            }

            set
            {
                this.SetPropertyValue<string>(value, "ScientificName");
            }
        }
        /// <summary>
        /// Nothing here limits the value, so any double, including zero or a negative number, is
        /// stored just as it is set.
        /// </summary>
        public double Factor
        {
            get
            {
                return this.GetPropertyValue<double>("Factor");
            }

            set
            {
                this.SetPropertyValue<double>(value, "Factor");
            }
        }

        /// <summary>
        /// Adds all four properties to the type builder with the same keys the accessors use, and
        /// marks each one for the properties pane and the ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty<OfmVariableMultiplier, string>(this, x => x.FieldName, "FieldName").SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty<OfmVariableMultiplier, string>(this, x => x.MetricName, "MetricName").SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty<OfmVariableMultiplier, string>(this, x => x.ScientificName, "ScientificName").SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty<OfmVariableMultiplier, double>(this, x => x.Factor, "Factor").SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
