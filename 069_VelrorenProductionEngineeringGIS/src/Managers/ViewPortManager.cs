/*
 * Keeps a map canvas's visible region in step with settings-model and layout-sync events, and
 * zooms it onto chosen network items. The constructor wires five event subscriptions into one
 * CompositeDisposable registry, and disposal releases them together. Selection zooming resolves
 * ids to model items, collects positions of equipment, connection ends and flowline vertices, then
 * recentres and, if needed, widens the current view without ever shrinking it. Whole-network
 * zooming asks the presentation service for the geographic extent and pads it by an eighth on each
 * side. The cluster setting, read at each call, picks physical or schematic positions.
 */
namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using System.Windows;
    using Velroren.Production.Common.Visualization.Drawing;
    using Velroren.Production.Common.Visualization.Integration;
    using Velroren.Production.Common.Visualization.Primitives;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Common.Events;
    using Velroren.Production.Engineering.Common.Extension;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.GISNetwork.Shape;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Holds no view state of its own beyond the disposed flag; every zoom reads the canvas or
    /// settings model afresh and writes the result back through the canvas's SetBoundingBox.
    /// </summary>
    public class ViewPortManager : IViewPortManager, IZoomToFitStrategy, IDisposable
    {
        private readonly ICanvas canvas;
        private readonly Network network;
        private readonly IPresentationService presentationService;
        private readonly IWellLayoutSyncService wellLayoutSyncService;
        private readonly ISettingsModel settingsModel;
        /// <summary>
        /// Guards Dispose(bool) so the registry is released at most once.
        /// </summary>
        private bool disposed;
        private readonly IStateService stateSvc;
        /// <summary>
        /// Owns every event subscription made in RegisterWidgetEvents; disposing it ends them all.
        /// </summary>
        private readonly CompositeDisposable registry = new CompositeDisposable();

        /// <summary>
        /// Fills the presentation, layout-sync and state services from ServiceDirectory and passes
        /// them to the full constructor.
        /// </summary>
        public ViewPortManager(Network network, ICanvas canvas, ISettingsModel settingsModel)
            : this(
                network,
                canvas,
                settingsModel,
                ServiceDirectory.GetService<IPresentationService>(),
                ServiceDirectory.GetService<IWellLayoutSyncService>(),
                ServiceDirectory.GetService<IStateService>())
        {
        }

        public ViewPortManager(Network network, ICanvas canvas, ISettingsModel settingsModel, IPresentationService presentationService, IWellLayoutSyncService wellLayoutSyncService, IStateService stateService)
        {
            this.network = network;
            this.canvas = canvas;
            this.settingsModel = settingsModel;
            this.presentationService = presentationService;
            this.wellLayoutSyncService = wellLayoutSyncService;
            this.stateSvc = stateService;
            // Runs after every field is assigned, because the handlers it attaches use the canvas,
            // settings model and state service as soon as an event fires.
            this.RegisterWidgetEvents();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets view port to passed items
        /// </summary>
        /// <param name="itemIds">Items</param>
        public void SetViewPortToItems(IEnumerable<DurableId> itemIds)
        {
            // Every id is resolved; items that are neither Equipment nor Connection contribute
            // nothing below.
            var items = itemIds.Select(id => id.Resolve<ModelItem>()).ToList();

            var equipments = items.OfType<Equipment>().ToList();
            var flowlines = equipments.OfType<Flowline>().ToList();
            // Flowlines are taken out here so they go through their own overload, which adds
            // vertices, instead of the single surface-location lookup.
            var nonFlowlineEquipments = equipments.Except(flowlines).ToList();
            var coordinates = new List<Coordinates>();
            foreach (var equipment in nonFlowlineEquipments)
            {
                // Equipment without a SurfaceLocation, or with any NaN latitude or longitude,
                // gives null and is skipped.
                Coordinates? coords = this.GetCoordinates(equipment);
                if (coords.HasValue)
                {
                    coordinates.Add(coords.Value);
                }
            }

            // Generate coordinates for FlowLines
            foreach (var flowline in flowlines)
            {
                // Adds the flowline's start and end positions and its interior vertices.
                coordinates.AddRange(GetCoordinates(flowline));
            }

            var connections = items.OfType<Connection>().ToList();
            foreach (var connection in connections)
            {
                // Adds the positions of both end equipments, skipping any that cannot be located.
                coordinates.AddRange(GetCoordinates(connection));
            }
            // Don't zoom to an extent if there are no items on the canvas
            if (coordinates.Count == 0)
            {
                // Returning here keeps the double.MaxValue and double.MinValue starting bounds of
                // ZoomToFit(List) from ever reaching the canvas.
                return;
            }

            // Zoom to selected items
            this.ZoomToFit(coordinates);
        }

        /// <summary>
        /// Zooms to extent of canvas
        /// </summary>
        public void ZoomToFit()
        {
            // Whether the extent uses physical or schematic positions follows the cluster flag
            // passed here.
            this.presentationService.GetGeographicExtent(this.network, this.settingsModel.IsClusterChecked, out var minPoint, out var maxPoint);
            if (!minPoint.IsValid() || !maxPoint.IsValid())
            {
                return;
            }

            var extent = new Extent(minPoint.X, minPoint.Y, maxPoint.X, maxPoint.Y);

            // Named buffers, these start as the full width and height and become the padding
            // below.
            var bufferX = (extent.Maxx - extent.Minx);
            var bufferY = (extent.Maxy - extent.Miny);

            // A NaN or infinite size leaves the current view as it is.
            if (bufferX.IsNaNOrInfinity() || bufferY.IsNaNOrInfinity())
            {
                return;
            }

            // Pads each side by one eighth of the size: an extent from 0 to 80 on X gives a buffer
            // of 10 and a box from -10 to 90.
            bufferX = bufferX / 8;
            bufferY = bufferY / 8;

            // A zero-width extent, such as a single item, would otherwise give a zero-size box, so
            // it gets a buffer of 1 on each side instead.
            bufferX = bufferX.AlmostEqual(0)
                ? 1 : bufferX;
            bufferY = bufferY.AlmostEqual(0)
                ? 1 : bufferY;

            var minx = extent.Minx - bufferX;
            var miny = extent.Miny - bufferY;
            var maxx = extent.Maxx + bufferX;
            var maxy = extent.Maxy + bufferY;
            var min = new Coordinates2D<ModelCT>(minx, miny);
            var max = new Coordinates2D<ModelCT>(maxx, maxy);
            this.canvas.SetBoundingBox(min, max);
            // Only the whole-network zoom makes this call; selection zooms and extent events set
            // the box alone.
            this.canvas.ToggleIconification(true);
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            // The flag is set before releasing so that a second or nested call returns at the
            // check above.
            this.disposed = true;

            if (disposing)
            {
                // CompositeDisposable disposes each subscription it holds; this runs only on the
                // explicit Dispose path.
                this.registry.Dispose();
            }
        }

        /// <summary>
        /// Occurs when extent model changed.
        /// </summary>
        private void OnSettingsModelOnExtentChanged(object sender, EventArgs<IExtent> extent)
        {
            // Applies the incoming extent exactly, with no padding and no containment check,
            // unlike the two zoom paths.
            var min = new Coordinates2D<ModelCT>(extent.Data.Minx, extent.Data.Miny);
            var max = new Coordinates2D<ModelCT>(extent.Data.Maxx, extent.Data.Maxy);
            // The stored extent is tagged as Web Mercator, whatever coordinate system the event's
            // extent carried.
            this.settingsModel.CurrentExtent = new Extent(
                Data.CoordinateSystem.GetWebMercator(),
                extent.Data.Minx,
                extent.Data.Miny,
                extent.Data.Maxx,
                extent.Data.Maxy);
            this.canvas.SetBoundingBox(min, max);
        }

        /// <summary>
        /// Get connection coordinates
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <returns>List of connection coordinates</returns>
        private IEnumerable<Coordinates> GetCoordinates(Connection connection)
        {
            // Gives up to two coordinates, start end first; an end whose equipment has no usable
            // location is left out.
            var startEquipmentId = connection.StartEquipment.DurableId;
            var endEquipmentId = connection.EndEquipment.DurableId;
            var result = new List<Coordinates>();
            Coordinates? coordinate = this.GetCoordinates(startEquipmentId);
            if (coordinate.HasValue)
            {
                result.Add(coordinate.Value);
            }

            Coordinates? endCoordinate = this.GetCoordinates(endEquipmentId);
            if (endCoordinate.HasValue)
            {
                result.Add(endCoordinate.Value);
            }

            return result;
        }

        /// <summary>
        /// returns all flowLine geographic survey coordinate
        /// </summary>
        /// <param name="flowline">Flowline</param>
        /// <returns>List of geographic survey coordinate</returns>
        private List<Coordinates> GetCoordinates(Flowline flowline)
        {
            // The first & last geographic survey location is set as the start and end points respectively
            var geographicSurveys = flowline.SimpleGeographicSurveys.Where(x => x.IsVertex).ToList();
            // Only vertex surveys are kept; each becomes a point with longitude as X, latitude as
            // Y and zero height.
            var waypoints = new List<Coordinates>();

            if (geographicSurveys.Any())
            {
                waypoints = geographicSurveys.Select(x => new Coordinates(x.Longitude, x.Latitude, 0)).ToList();
            }

            // The start equipment comes from the first incoming connection and the end equipment
            // from the first outgoing one; with no such connection the id is null and the lookup
            // below returns null.
            var startEquipmentId = flowline.ConnectionsTo.Any() ? flowline.ConnectionsTo.First().StartEquipment.DurableId : null;
            var endEquipmentId = flowline.ConnectionsFrom.Any() ? flowline.ConnectionsFrom.First().EndEquipment.DurableId : null;
            var result = new List<Coordinates>();
            Coordinates? startCoordinate = this.GetCoordinates(startEquipmentId);
            if (startCoordinate.HasValue)
            {
                result.Add(startCoordinate.Value);
            }
            else
            {
                // With no locatable start equipment, the first vertex stands in as the start
                // point.
                if (waypoints.Any()) // pull coordinates from the vertices if they are available
                {
                    result.Add(waypoints.First());
                }
            }

            Coordinates? endCoordinate = this.GetCoordinates(endEquipmentId);
            if (endCoordinate.HasValue)
            {
                result.Add(endCoordinate.Value);
            }
            else
            {
                // Likewise the last vertex stands in for a missing end equipment.
                if (waypoints.Any()) // pull coordinates from the vertices if they are available
                {
                    result.Add(waypoints.Last());
                }
            }

            // Interior vertices are appended after both ends; order is irrelevant to the bounding
            // box. Example: four vertices w0..w3, start equipment found, end not: the result is
            // start, w3, w1, w2, so w0 is not used.
            if (waypoints.Count > 2)
            {
                for (var i = 1; i < waypoints.Count - 1; i++)
                {
                    result.Add(waypoints[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Get equipment coordinates
        /// </summary>
        /// <param name="equipmentId">Equipment</param>
        /// <returns>Equipment coordinate</returns>
        private Coordinates? GetCoordinates(DurableId equipmentId)
        {
            // A null or empty id gives null rather than trying to resolve it.
            if (equipmentId == null || equipmentId.IsEmpty)
            {
                return null;
            }

            var equipment = equipmentId.Resolve<Equipment>();
            return this.GetCoordinates(equipment);
        }

        /// <summary>
        /// Get equipment coordinates
        /// </summary>
        /// <param name="equipment">Equipment</param>
        /// <returns>Equipment coordinate</returns>
        private Coordinates? GetCoordinates(Equipment equipment)
        {
            // Only surface locations carry the latitude and longitude used here; any other
            // location type gives null.
            if (!(equipment.Location is SurfaceLocation sl))
            {
                return null;
            }

            // All four values must be numbers, even though only one pair is returned.
            if (sl.PhysicalLatitude.IsNaN() || sl.PhysicalLongitude.IsNaN() || sl.SchematicLatitude.IsNaN() ||
                sl.SchematicLongitude.IsNaN())
            {
                return null;
            }

            // Cluster mode uses physical positions, otherwise schematic ones; X is longitude and Y
            // is latitude in both cases.
            return this.settingsModel.IsClusterChecked
                ? new Coordinates(sl.PhysicalLongitude, sl.PhysicalLatitude, 0)
                : new Coordinates(sl.SchematicLongitude, sl.SchematicLatitude, 0);
        }

        private void OnWellLayoutLocationChanged(object sender, EventArgs<IEnumerable<DurableId>> e)
        {
            // Re-zooms only when some reset item is in the current input context, and then fits
            // the whole input context, not just the overlapping items.
            if (stateSvc.InputContext.Intersect(e.Data).Any())
            {
                this.SetViewPortToItems(stateSvc.InputContext);
            }
        }

        private void AddSubscription(IDisposable subscription)
        {
            this.registry.Add(subscription);
        }

        private void RegisterWidgetEvents()
        {
            // Each subscription takes its source, the handler and a pair of lambdas that attach
            // and detach it; all are kept in the registry for disposal.
            this.AddSubscription(new StandardEventSubscription<ISettingsModel, EventArgs<double>>(this.settingsModel,
                this.OnSettingsModelZoomInChanged, (x, y) => x.ZoomInChanged += y, (x, y) => x.ZoomInChanged -= y,
                false));
            this.AddSubscription(new StandardEventSubscription<ISettingsModel, EventArgs<double>>(this.settingsModel,
                this.OnSettingsModelOnZoomOutChanged, (x, y) => x.ZoomOutChanged += y, (x, y) => x.ZoomOutChanged -= y,
                false));
            this.AddSubscription(new StandardEventSubscription<ISettingsModel, EventArgs<IExtent>>(this.settingsModel,
                this.OnSettingsModelOnExtentChanged, (x, y) => x.ExtentChanged += y,
                (x, y) => x.ExtentChanged -= y, false));
            this.AddSubscription(new StandardEventSubscription<ISettingsModel, EventArgs<IExtent>>(this.settingsModel,
                this.OnSettingsModelOnZoomToFitEvent, (x, y) => x.ZoomToFitEvent += y,
                (x, y) => x.ZoomToFitEvent -= y, false));
            // Layout resets from the sync service feed OnWellLayoutLocationChanged, which may move
            // the view onto the input context.
            this.AddSubscription(
                new StandardEventSubscription<IWellLayoutSyncService, EventArgs<IEnumerable<DurableId>>>(
                    this.wellLayoutSyncService, this.OnWellLayoutLocationChanged,
                    (x, y) => x.ImportedObjectsGeographicalLocationReset += y,
                    (x, y) => x.ImportedObjectsGeographicalLocationReset -= y, false));
        }
        /// <summary>
        /// Occurs when zoom in model changed.
        /// </summary>
        private void OnSettingsModelZoomInChanged(object sender, EventArgs<double> e)
        {
            // Passes the event's factor straight to the canvas.
            this.canvas.ZoomIn(e.Data);
        }

        /// <summary>
        /// Occurs when zoom out model changed.
        /// </summary>
        private void OnSettingsModelOnZoomOutChanged(object sender, EventArgs<double> e)
        {
            // Passes the event's factor straight to the canvas.
            this.canvas.ZoomOut(e.Data);
        }

        /// <summary>
        /// Occurs when zoom to fit is requested.
        /// </summary>
        private void OnSettingsModelOnZoomToFitEvent(object sender, EventArgs<IExtent> e)
        {
            // The extent in the event is not used; the extent is recomputed from the network.
            this.ZoomToFit();
        }

        private void ZoomToFit(List<Coordinates> coords)
        {
            // Start inverted so the first coordinate sets all four bounds; the caller never passes
            // an empty list.
            double minx = double.MaxValue;
            double miny = double.MaxValue;
            double maxx = double.MinValue;
            double maxy = double.MinValue;
            foreach (var coord in coords)
            {
                if (minx > coord.X)
                {
                    minx = coord.X;
                }

                if (miny > coord.Y)
                {
                    miny = coord.Y;
                }

                if (maxx < coord.X)
                {
                    maxx = coord.X;
                }

                if (maxy < coord.Y)
                {
                    maxy = coord.Y;
                }
            }

            var selectedBounds = new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(minx, miny),
                new Coordinates2D<ModelCT>(maxx, maxy));
            var viewBounds = this.canvas.GetViewBounds();

            // When both corners of the selection already lie inside the view, nothing changes, so
            // a small visible selection is not zoomed in on.
            if (selectedBounds.Min.X >= viewBounds.Min.X && selectedBounds.Min.X <= viewBounds.Max.X &&
                selectedBounds.Min.Y >= viewBounds.Min.Y && selectedBounds.Min.Y <= viewBounds.Max.Y &&
                selectedBounds.Max.X >= viewBounds.Min.X && selectedBounds.Max.X <= viewBounds.Max.X &&
                selectedBounds.Max.Y >= viewBounds.Min.Y && selectedBounds.Max.Y <= viewBounds.Max.Y)
            {
                // selected objects is within viewbound
                // not zooming
                return;
            }

            // add a 10% buffer
            var selectedCenterPointX = (selectedBounds.Min.X + selectedBounds.Max.X) / 2;
            var selectedCenterPointY = (selectedBounds.Min.Y + selectedBounds.Max.Y) / 2;
            // The 1.1 factor widens the selection by 10 percent in total, 5 percent on each side:
            // a width of 200 becomes 220.
            var selectedWidth = (selectedBounds.Max.X - selectedBounds.Min.X) * 1.1;
            var selectedHeight = (selectedBounds.Max.Y - selectedBounds.Min.Y) * 1.1;

            // if selection is larger than viewBounds, then need to expand current View
            double newWidth = viewBounds.Max.X - viewBounds.Min.X;
            double newHeight = viewBounds.Max.Y - viewBounds.Min.Y;
            // The view never shrinks: with a view 100 wide and a selection needing 220, the new
            // width is 220; with a selection needing 50, it stays 100.
            newWidth = Math.Max(newWidth, selectedWidth);
            newHeight = Math.Max(newHeight, selectedHeight);

            // The resulting box is centred on the selection's centre, so a selection outside the
            // view pans it even when no widening is needed.
            var newMinX = selectedCenterPointX - newWidth / 2;
            var newMinY = selectedCenterPointY - newHeight / 2;
            var newMaxX = selectedCenterPointX + newWidth / 2;
            var newMaxY = selectedCenterPointY + newHeight / 2;
            var min = new Coordinates2D<ModelCT>(newMinX, newMinY);
            var max = new Coordinates2D<ModelCT>(newMaxX, newMaxY);
            this.canvas.SetBoundingBox(min, max);
        }
    }
}
