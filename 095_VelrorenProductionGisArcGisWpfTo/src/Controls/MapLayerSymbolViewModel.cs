/*
 * Exposes the symbol color of the map's selected layer as a WPF media color, plus a label, and
 * raises property-change notifications for both. The constructor calls SetColor once, which reads
 * the selected layer and its drawing color from the map control and converts it. Two static
 * helpers convert between the two color types.
 */
using System.Windows.Media;
using Velroren.Production.Gis.Data;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    public class MapLayerSymbolViewModel : MapViewModel
    {
        private object _selectedLayer;
        /// <summary>
        /// Red is shown until SetColor replaces it with the layer's color.
        /// </summary>
        private Color _symbolColor = Color.FromRgb(255, 0, 0);
        private string _label = "Color";

        public MapLayerSymbolViewModel(IMapControl mapControl, RelatedProperties relatedProperties) : base(mapControl, relatedProperties)
        {
            SetColor( mapControl );
        }


        public void SetColor( IMapControl mapControl )
        {
            // The base MapControl must implement IMapLayers, or this cast throws
            // InvalidCastException.
            _selectedLayer = ((IMapLayers)MapControl).SelectedLayer;
            SymbolColor = _symbolColor;

            System.Drawing.Color color = ((IMapLayers)MapControl).GetSymbolColor( _selectedLayer );
            Color c = GetMediaColor( color );
            SymbolColor = c;
        }

        public Color SymbolColor
        {
            get { return _symbolColor; }
            set
            {
                _symbolColor = value;
                // Raising the change with the SYMBOLCOLOR name tells bound views to re-read the
                // color.
                OnPropertyChanged( SYMBOLCOLOR );
            }
        }

        public static string SYMBOLCOLOR = "SymbolColor";

        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
                OnPropertyChanged( LABEL );
            }
        }

        public static string LABEL = "Label";

        /// <summary>
        /// Convert Media.Color into Drawing.Color
        /// </summary>
        /// <param name="mediaColor"></param>
        /// <returns></returns>
        public static System.Drawing.Color GetColor( Color mediaColor )
        {
            // All four channels are copied unchanged, so a color with alpha 128 and red 255 keeps
            // those values.
            return System.Drawing.Color.FromArgb( mediaColor.A, mediaColor.R, mediaColor.G, mediaColor.B );
        }

        /// <summary>
        /// Convert Drawing.Color into Media.Color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Color GetMediaColor( System.Drawing.Color color )
        {
            // This is the reverse of GetColor and also keeps alpha, so a translucent layer color
            // stays translucent.
            return Color.FromArgb( color.A, color.R, color.G, color.B );
        }
    }
}
