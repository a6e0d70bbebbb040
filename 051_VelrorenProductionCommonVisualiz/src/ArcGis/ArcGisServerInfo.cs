/*
 * Plain value holding a service url, an optional access token and a canvas style;
 * IArcGisTileServerInfoQuerier.Query returns it.
 */
using System;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    public struct ArcGisServerInfo
    {
        public String Url;
        public String Token;
        public CanvasStyle CanvasStyle;
    }
}
