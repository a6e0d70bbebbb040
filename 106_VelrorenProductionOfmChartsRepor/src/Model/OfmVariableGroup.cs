// Written for this build: the report's saved variable groups; no part of the first commit holds
// this model. Only the members its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    /// <summary>
    /// One group of report columns: the column containers (a variable over a set of entities) shown
    /// side by side under the group. Registered hidden, like the report's other parts.
    /// </summary>
    public class OfmVariableGroup : AnalysisProperty<OfmVariableGroup>
    {
        public OfmVariableGroup()
        {
            EntityColumnContainers = new OfmList<OfmEntityColumnContainer>();
        }

        public OfmList<OfmEntityColumnContainer> EntityColumnContainers
        {
            get => GetPropertyValue<OfmList<OfmEntityColumnContainer>>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.EntityColumnContainers, nameof(EntityColumnContainers))
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }
    }
}
