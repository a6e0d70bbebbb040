using System.Windows.Media;
using System.Xml.Serialization;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    ///     The frame of a graph, with a border color and a fill color.
    /// </summary>
    public class OfmFrame : Line
    {
        /// <summary>
        /// Light grey border used until a user picks another colour; converted to an OfmColor in
        /// the constructor.
        /// </summary>
        private readonly Color _defaultBorderColor = System.Windows.Media.Color.FromArgb(255, 210, 210, 210);

        /// <summary>
        ///     Initializes a new instance of the class <see cref="OfmFrame" />.
        /// </summary>
        public OfmFrame()
        {
            IsVisible = true;
            Color = _defaultBorderColor.ToOfmColor();
            Fill = Colors.White.ToOfmColor();
        }

        /// <summary>
        /// Fill colour drawn inside the frame border; defaults to white.
        /// </summary>
        public OfmColor Fill
        {
            get => GetPropertyValue<OfmColor>();
            set
            {
                // Skips the store when both colours convert to the same Color, so assigning an
                // equal but distinct OfmColor raises no change; null on either side always stores.
                if (value != null && Fill != null && value.ToColor() == Fill.ToColor())
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        /// Adds Fill to the properties pane and ribbon after the base class has registered its own
        /// properties.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.Fill).SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
