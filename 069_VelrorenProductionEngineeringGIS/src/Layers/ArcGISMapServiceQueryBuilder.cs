using System.Text;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ImageLayers;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;

namespace Velroren.Production.Engineering.GISNetwork.Layers
{
    /// <summary>
    /// Builds the export query of a dynamic (not tiled) ArcGIS map service: the map image of the
    /// view's bounds in web mercator, sized within the service's maximum image size, with a token
    /// that is renewed through the generator once it has expired.
    /// </summary>
    internal class ArcGISMapServiceQueryBuilder : MapImageSizer, IImageMapServiceQueryBuilder
    {
        private const string WebMercatorWkid = "3857";
        private readonly GISArcGISLayerProperty _layer;
        private readonly MapServiceInfo _mapServiceInfo;
        private readonly IAccessTokenGenerator _tokenGenerator;
        private TokenResponse _token;

        public ArcGISMapServiceQueryBuilder(GISArcGISLayerProperty layer, MapServiceInfo mapServiceInfo, TokenResponse token, IAccessTokenGenerator tokenGenerator)
        {
            _layer = layer;
            _mapServiceInfo = mapServiceInfo;
            _token = token;
            _tokenGenerator = tokenGenerator;
        }

        public string Build(double height, double width, IBounds<Coordinates2D<ModelCT>> extent)
        {
            AdjustSize(_mapServiceInfo.MaxImageWidth, _mapServiceInfo.MaxImageHeight, ref width, ref height);
            var sb = new StringBuilder(_layer.URL.TrimEnd('/'));
            sb.Append("/export?f=image&format=png&transparent=true");
            sb.Append("&bboxSR=" + WebMercatorWkid + "&imageSR=" + WebMercatorWkid);
            sb.Append("&bbox=" + DataHelper.ToInvariantCultureString(extent.Min.X) + "," + DataHelper.ToInvariantCultureString(extent.Min.Y) + "," +
                      DataHelper.ToInvariantCultureString(extent.Max.X) + "," + DataHelper.ToInvariantCultureString(extent.Max.Y));
            sb.Append("&size=" + (int)width + "," + (int)height);
            if (_tokenGenerator != null)
            {
                _token = _token.GetTokenOrGenerateNewToken(_tokenGenerator);
            }
            if (TokenExtensions.HasToken(_token))
            {
                sb.Append("&token=" + _token.Token);
            }
            return sb.ToString();
        }
    }
}
