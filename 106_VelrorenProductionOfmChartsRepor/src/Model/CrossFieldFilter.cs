/*
 * Holds one filter condition (a field name, an operation, and an operand with its type) or, when
 * IsGroup is set, a group whose child conditions sit in FilterList, so filters can nest into a
 * tree. Each value is read and written through GetPropertyValue and SetPropertyValue under a
 * string key. CreateOfmType registers all seven properties under those same keys, each hidden from
 * both the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    public class CrossFieldFilter : AnalysisProperty<CrossFieldFilter>
    {
        public CrossFieldFilter()
        {
            // FilterList is assigned an empty list at construction, so code walking the tree can
            // iterate children without a null check. The assignment goes through the property
            // setter, so the list is held under the "FilterList" key like every other value.
            this.FilterList = new OfmList<CrossFieldFilter>();
        }

        public bool IsGroup
        {
            get { return this.GetPropertyValue<bool>("IsGroup"); }
            set { this.SetPropertyValue(value, "IsGroup"); }
        }

        public string Logical
        {
            get { return this.GetPropertyValue<string>("Logical"); }
            set { this.SetPropertyValue(value, "Logical"); }
        }

        public string FieldName
        {
            get { return this.GetPropertyValue<string>("FieldName"); }
            set { this.SetPropertyValue(value, "FieldName"); }
        }

        public string Operation
        {
            get { return this.GetPropertyValue<string>("Operation"); }
            set { this.SetPropertyValue(value, "Operation"); }
        }

        public string Operand
        {
            get { return this.GetPropertyValue<string>("Operand"); }
            set { this.SetPropertyValue(value, "Operand"); }
        }

        public string OperandType
        {
            get { return this.GetPropertyValue<string>("OperandType"); }
            set { this.SetPropertyValue(value, "OperandType"); }
        }

        /// <summary>
        /// Each child is itself a CrossFieldFilter with its own FilterList, which is what lets
        /// groups contain groups to any depth.
        /// </summary>
        public OfmList<CrossFieldFilter> FilterList
        {
            get { return this.GetPropertyValue<OfmList<CrossFieldFilter>>("FilterList"); }
            set { this.SetPropertyValue(value, "FilterList"); }
        }

        /// <summary>
        /// Each key passed to AddProperty must equal the key used by that property's getter and
        /// setter. If one is renamed on only one side, the registered property and the stored value
        /// no longer meet.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.IsGroup, "IsGroup").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Logical, "Logical").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FieldName, "FieldName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Operation, "Operation").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Operand, "Operand").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.OperandType, "OperandType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FilterList, "FilterList").SetShowInPropertiesPane(false).SetShowInRibbon(false);

        }

    }
}
