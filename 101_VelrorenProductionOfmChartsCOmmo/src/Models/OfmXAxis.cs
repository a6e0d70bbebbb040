using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmXAxis : OfmAxis
    {
        /// <summary>
        /// The x-axis starts with an empty container variable and visible 1-thick ticks, overriding
        /// the hidden 3-thick OfmTics defaults.
        /// </summary>
        public OfmXAxis()
        {
            ContainerVariable = new OfmContainerVariable();
            Tics.IsVisible = true;
            Tics.Thickness = 1;
        }
        /// <summary>   Gets or sets the container variable. </summary>
        ///
        /// <value> The container variable. </value>
        public OfmContainerVariable ContainerVariable
        {
            get
            {
                return this.GetPropertyValue<OfmContainerVariable>("ContainerVariable");
            }

            set
            {
                this.SetPropertyValue<OfmContainerVariable>(value, "ContainerVariable");
            }
        }
        /// <summary>
        /// Creates the analysis type.
        /// </summary>
        /// <param name="typeBuilder">Provides the metadata information for an analysis property.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base call keeps the inherited axis settings registered; only ContainerVariable
            // is added for the x-axis.
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty<OfmXAxis, OfmContainerVariable>(this, x => x.ContainerVariable, "ContainerVariable").SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
