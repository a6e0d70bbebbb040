/*
 * Wraps an OfmContainerVariable as a column derived from OfmGridColumnBase. The variable is stored
 * under the "ContainerVariable" key, and CreateOfmType adds that key to the base registration,
 * hidden from the pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    public class OfmVariableColumn : OfmGridColumnBase
    {
        public OfmVariableColumn()
        {
            ContainerVariable = new OfmContainerVariable();
            // Name is copied once from the newly created variable. Assigning a different
            // ContainerVariable later does not update Name.
            Name = ContainerVariable.VariableName;

        }

        public OfmContainerVariable ContainerVariable
        {
            get { return this.GetPropertyValue<OfmContainerVariable>("ContainerVariable"); }
            set { this.SetPropertyValue<OfmContainerVariable>(value, "ContainerVariable"); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.ContainerVariable, "ContainerVariable").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
