using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.GISNetwork.MapService;

namespace Velroren.Production.Engineering.GISNetwork.Layers
{
    /// <summary>
    /// Tells the tile driver where a tiled ArcGIS map service is: its URL, a token that is renewed
    /// through the generator once it has expired, and the canvas style of the base map.
    /// </summary>
    internal class ArcGisTileServerInfoQuerier : IArcGisTileServerInfoQuerier
    {
        private readonly string _url;
        private readonly IAccessTokenGenerator _tokenGenerator;
        private readonly CanvasStyle _canvasStyle;
        private TokenResponse _token;

        public ArcGisTileServerInfoQuerier(string url, TokenResponse token, IAccessTokenGenerator tokenGenerator, CanvasStyle canvasStyle)
        {
            _url = url;
            _token = token;
            _tokenGenerator = tokenGenerator;
            _canvasStyle = canvasStyle;
        }

        public ArcGisServerInfo Query()
        {
            if (_tokenGenerator != null)
            {
                _token = _token.GetTokenOrGenerateNewToken(_tokenGenerator);
            }
            return new ArcGisServerInfo
            {
                Url = _url,
                Token = TokenExtensions.HasToken(_token) ? _token.Token : null,
                CanvasStyle = _canvasStyle
            };
        }
    }
}
