using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Represents a tick.
    /// </summary>
    public class OfmTics : Line
     {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmTics"/> class.
        /// </summary>
        public OfmTics()
        {
            // Ticks start hidden, black, 3 thick and 10 long; axes that want visible ticks change
            // these after construction.
            this.IsVisible = false;
            this.Color = new OfmColor(0, 0, 0);
            this.Thickness = 3;
            this.Length = 10;
        }

        /// <summary>   Gets or sets the length. </summary>
        ///
        /// <value> The length. </value>
        public int Length
        {
            get
            {
                return this.GetPropertyValue<int>("Length");
            }

            set
            {
                this.SetPropertyValue<int>(value, "Length");
            }
        }
        /// <summary>
        /// Creates the analysis type.
        /// </summary>
        /// <param name="typeBuilder">Provides the metadata information for an analysis property.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            // Only Length is added here; the inherited line settings such as colour, thickness and
            // visibility come from the base registration.
            typeBuilder.AddProperty<OfmTics, int>(this, x => x.Length, "Length").SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
