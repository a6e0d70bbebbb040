using System;
using System.Globalization;
using System.Windows.Input;
using ESRI.ArcGIS.Client.Geometry;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layout;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.OverviewMap;
using Velroren.Production.Gis.StatusBar;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.ToolBar;

namespace Velroren.Production.Gis.ArcGisWpf.StatusBar
{
    /// <summary>
    /// The map control's status bar: it follows the mouse over the map and shows its coordinates,
    /// the map's scale and units, the active command and the selection, through the view model.
    /// </summary>
    internal class StatusBar : IStatusBarPart
    {
        internal readonly MapControlArcGisWpfViewModel _mapViewModel;
        private readonly IMapControl _mapControl;
        private readonly ESRI.ArcGIS.Client.Map _esriMap;
        private string _mapUnit;
        private string _crs;
        private string _message;
        private bool _visible = true;

        public StatusBar(IMapControl mapControl, MapControlArcGisWpfViewModel mapViewModel, ESRI.ArcGIS.Client.Map esriMap)
        {
            _mapControl = mapControl;
            _mapViewModel = mapViewModel;
            _esriMap = esriMap;
            _esriMap.MouseMove += _esriMap_MouseMove;
            _esriMap.ExtentChanged += (sender, e) => UpdateMapInfo(e);
        }

        public event EventHandler<StatusBarEventArgs> OnStatusBarUpdated;

        /// <summary>
        /// Whether the status bar follows the active command.
        /// </summary>
        internal bool Active { get; set; }

        /// <summary>
        /// The last mouse position over the map, in pixels from its top left corner.
        /// </summary>
        internal System.Windows.Point PixelMapPoint { get; private set; }

        /// <summary>
        /// The last mouse position over the map, in the map's coordinates.
        /// </summary>
        internal Gis.Shape.IPoint InternalMapPoint { get; private set; }

        internal MapMouseButtonState MouseState(MapMouseButtonType type)
        {
            MouseButtonState state = type == MapMouseButtonType.LeftButton ? Mouse.LeftButton
                : type == MapMouseButtonType.RightButton ? Mouse.RightButton : Mouse.MiddleButton;
            return state == MouseButtonState.Pressed ? MapMouseButtonState.Pressed : MapMouseButtonState.Released;
        }

        private void _esriMap_MouseMove(object sender, MouseEventArgs e)
        {
            PixelMapPoint = e.GetPosition(_esriMap);
            MapPoint mapPoint = _esriMap.ScreenToMap(PixelMapPoint);
            if (mapPoint == null)
                return;
            InternalMapPoint = GeometryFactory.InternalPoint(mapPoint);
            Coordinates = string.Format(CultureInfo.CurrentCulture, "{0:0.######} {1:0.######}", mapPoint.X, mapPoint.Y);
        }

        #region IStatusBarInfo

        public string MapUnit
        {
            get { return _mapUnit; }
            set { _mapUnit = value; _mapViewModel.StatusBarUnits = value; }
        }

        public string Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        public string Command
        {
            get { return _mapViewModel.StatusBarCommand; }
        }

        public string Selection
        {
            get { return _mapViewModel.StatusBarSelection; }
            set { _mapViewModel.StatusBarSelection = value; RaiseUpdated(); }
        }

        public string Coordinates
        {
            get { return _mapViewModel.StatusBarCoordinates; }
            set { _mapViewModel.StatusBarCoordinates = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; RaiseUpdated(); }
        }

        #endregion

        #region IStatusBarPart

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; _mapViewModel.StatusBarOpacity = value ? 1d : 0d; }
        }

        public void Update()
        {
            setUnits();
            UpdateMapInfo(null);
        }

        public void UpdateControlInfo(Control control)
        {
            if (control != null && Active)
            {
                _mapViewModel.StatusBarCommand = control.Name;
                RaiseUpdated();
            }
        }

        public void UpdateToolbarInfo(object sender, object e)
        {
            UpdateControlInfo(sender as Control);
        }

        public void UpdateSelectionInfo(string name)
        {
            Selection = name;
        }

        /// <summary>
        /// Shows the map's scale, 1 : n.
        /// </summary>
        public void UpdateMapInfo(object e)
        {
            IMap map = MapPart as IMap;
            if (map != null && _esriMap.Extent != null)
            {
                _mapViewModel.StatusBarScale = "1:" + Math.Round(map.Scale).ToString("N0", CultureInfo.CurrentCulture);
            }
        }

        public void setUnits()
        {
            IMap map = MapPart as IMap;
            if (map != null)
            {
                MapUnit = map.Unit.ToString();
            }
        }

        private void RaiseUpdated()
        {
            EventHandler<StatusBarEventArgs> handler = OnStatusBarUpdated;
            if (handler != null)
                handler(this, new StatusBarEventArgs());
        }

        #endregion

        #region IMapParts

        public IMapPart MapPart { get; set; }

        public IOverviewMapPart OverviewMapPart { get; set; }

        public ITocPart TocPart { get; set; }

        public IToolBarPart ToolBarPart { get; set; }

        public IStatusBarPart StatusBarPart { get; set; }

        public ILayoutPart LayoutPart { get; set; }

        public object Custom { get; set; }

        public object ParentControl { get; set; }

        #endregion
    }
}
