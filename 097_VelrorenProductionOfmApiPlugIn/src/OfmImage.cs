/*
 * Wraps a System.Drawing.Image as an analysis property; unlike OfmColor, the value lives in a
 * plain field rather than going through GetPropertyValue and SetPropertyValue.
 */
using System.Drawing;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public class OfmImage : AnalysisProperty<OfmImage>
    {
        private Image _image;

        public OfmImage()
        {
            _image = null;
        }

        public OfmImage(Image image)
        {
            _image = image;
        }

        public Image Image
        {
            get { return this._image; }
            set { this._image = value; }
        }

        /// <summary>
        /// Registers Image but hides it from both the properties pane and the ribbon, though tab,
        /// panel and tooltip are still set.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, (x => x.Image), "Image")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false)
                .SetTab("Image")
                .SetPanel("Image")
                .SetTooltip("Image");
        }
    }
}
