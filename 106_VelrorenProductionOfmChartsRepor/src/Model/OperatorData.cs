/*
 * Holds a criterion's operator state: a menu type, whether its submenu is open, a display name,
 * and the operator type text that CriteriaData.Matches parses into a SearchTypes value. All four
 * values live in the base class's named property store and are registered hidden from the
 * properties pane and the ribbon.
 */
namespace Velroren.Production.Ofm.Charts.Report.Model
{
    using Velroren.Production.Ofm.Api.PlugIn;

    public class OperatorData : AnalysisProperty<OperatorData>
    {
        public OperatorData()
        {
            // A null OperatorName is replaced with an empty string, so a new instance always
            // exposes text.
            if (null == this.OperatorName)
            {
                this.OperatorName = string.Empty;
            }
        }

        public int OperatorMenuType
        {
            get { return this.GetPropertyValue<int>("OperatorMenuType"); }
            set { this.SetPropertyValue(value, "OperatorMenuType"); }
        }

        public bool IsSubmenuOpen
        {
            get { return this.GetPropertyValue<bool>("IsSubmenuOpen"); }
            set { this.SetPropertyValue(value, "IsSubmenuOpen"); }
        }

        public string OperatorName
        {
            get { return this.GetPropertyValue<string>("OperatorName"); }
            set { this.SetPropertyValue(value, "OperatorName"); }
        }

        /// <summary>
        /// When this is null or empty, CriteriaData.Matches returns false for every value.
        /// </summary>
        public string OperatorType
        {
            get { return this.GetPropertyValue<string>("OperatorType"); }
            set { this.SetPropertyValue(value, "OperatorType"); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.OperatorMenuType, "OperatorMenuType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsSubmenuOpen, "IsSubmenuOpen").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.OperatorName, "OperatorName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.OperatorType, "OperatorType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
