/*
 * Manages the base map layers listed in a layer gallery. Saved layer properties are loaded on a
 * background task, each one is wrapped in a view model, added to the gallery through the
 * dispatcher, and backed by a visualization layer: map services go through the layer factory into
 * the image or tile managers, and everything else goes to the shapefile service. Events from the
 * settings model drive adding map-service or shapefile layers, changing visibility and deleting
 * layers. Background work is held in two task lists that share one cancellation token. Disposal
 * cancels and awaits that work, then clears the gallery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.FeatureManagers;
using Velroren.Production.Engineering.GISNetwork.Layers;
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.GISNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Ribbon;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.GISNetwork.ShapeFiles;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    internal class BaseLayerManager : DisposableBase, IBaseLayerManager
    {
        /// <summary>
        /// Convenience constructor that supplies a new WebClientFactory for map-service requests.
        /// </summary>
        public BaseLayerManager(
            IDispatcher dispatcher,
            GalleryDefinition layersGalleryDefinition,
            ISettingsModel settingsModel,
            IViewService viewService,
            INetworkFeatureManager networkFeatureManager,
            IMapLayerFactory mapServiceFactory,
            IGISLayerPropertyManager gisLayerPropertyManager,
            IImageLayerManager imageLayerManager,
            ITileLayerManager tiledLayerManager,
            IPolygonLayerManager polygonLayerManager)
            : this(
                dispatcher, layersGalleryDefinition, settingsModel, viewService, networkFeatureManager, 
                mapServiceFactory, gisLayerPropertyManager, imageLayerManager, tiledLayerManager, polygonLayerManager, 
                new WebClientFactory())
        {
        }
        
        public BaseLayerManager(
            IDispatcher dispatcher,
            GalleryDefinition layersGalleryDefinition,
            ISettingsModel settingsModel,
            IViewService viewService,
            INetworkFeatureManager networkFeatureManager,
            IMapLayerFactory mapServiceFactory,
            IGISLayerPropertyManager gisLayerPropertyManager,
            IImageLayerManager imageLayerManager,
            ITileLayerManager tiledLayerManager,
            IPolygonLayerManager polygonLayerManager,
            IWebClientFactory webClientFactory)
        {
            this.layersGalleryDefinition = layersGalleryDefinition;

            this.settingsModel = settingsModel;
            this.viewService = viewService;
            this.networkFeatureManager = networkFeatureManager;
            this.mapServiceFactory = mapServiceFactory;
            this.gisLayerPropertyManager = gisLayerPropertyManager;
            this.imageLayerManager = imageLayerManager;
            tilesLayerManager = tiledLayerManager;
            this.webClientFactory = webClientFactory;

            this.dispatcher = dispatcher;

            // Turns the image feature on; Dispose turns it back off.
            networkFeatureManager.UpdateImageFeature(true);

            shapeFileManager = new ShapeFileLayerService(polygonLayerManager);
            
            // Subscribed last, because the handlers read the fields assigned above.
            SubscribeToEvents();
        }
        
        public void InitializeLayers()
        {
            // The task is tracked so that disposal can cancel and await it, and so that visibility
            // changes can wait for loading to finish. The token only stops GetData if cancellation
            // comes before the task starts, since GetData never checks the token itself.
            tasks.Add(Task.Factory.StartNew(GetData, tokenSource.Token));
        }

        public IEnumerable<BaseLayerViewModel> LayerMaps => layerMaps;

        protected override void Dispose(bool disposing)
        {
            // Tasks are cancelled and awaited first, so no worker is still adding items when the
            // gallery is cleared below.
            CancelAllLayerTasks();

            dispatcher.Invoke(RemoveLayerItemsFromUi);

            networkFeatureManager.UpdateImageFeature(false);

            // Disposed only after CancelAllLayerTasks has waited on every task that uses its
            // token.
            tokenSource.Dispose();
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// True when every task in both lists reports idle. Empty lists count as idle, because All
        /// returns true on an empty sequence.
        /// </summary>
        internal bool AreTasksIdle => tasks.All(x => x.IsIdle()) && startedLayerTasks.All(x => x.IsIdle());

        private void UpdateGallery(BaseLayerViewModel layer)
        {
            // Registered here so the view model is disposed together with this manager.
            RegisterDisposable(layer);
            // Runs on a worker thread, so layerMaps and the gallery are touched only through the
            // dispatcher.
            dispatcher.Invoke(() =>
            {
                layerMaps.Add(layer);
                layersGalleryDefinition.AddItemToBottom(layer);
            });
            // Runs on the calling worker thread after the dispatcher call returns, so the view
            // model is already in the gallery when its visualization layer is created.
            AddLayer(layer);
        }
        
        /// <summary>
        /// Handles a request to add a map service. The user picks a setting in a dialog, may
        /// replace a layer of the same name, and a stored property is created at the next display
        /// order. The view model and layer are then built on a worker task.
        /// </summary>
        private void ShowMapServiceListView(object sender, EventArgs e)
        {
            MapServiceListViewModel viewModel = RegisterDisposable(new MapServiceListViewModel());
            if(!viewService.ShowDialog<MapServiceListView>(viewModel)) return;
            IMapServiceSettings settings = viewModel.SelectMapServiceSettings;
            if (settings == null) return;
            
            // When a same-named layer exists and the user declines to replace it, nothing is
            // added.
            if(!PromptForExistingLayerDeletion(settings)) return;
            
            int displayOrder = GetNextDisplayOrderValue();
            GISLayerProperty layerProperty = gisLayerPropertyManager.Create(settings, displayOrder);
            if (layerProperty == null) return;
            
            tasks.Add(Task.Factory.StartNew(() => UpdateGallery(BaseLayerViewModel.Create(layerProperty)), tokenSource.Token));
        }
        
        /// <summary>
        /// Same flow as ShowMapServiceListView, but the duplicate check is on the shapefile's full
        /// path.
        /// </summary>
        private void ShapeFileFullPathChanged(object sender, Common.Events.EventArgs<string> e)
        {
            string shapeFileFullPath = e.Data;
            
            if(!PromptForExistingShapeFileDeletion(shapeFileFullPath)) return;
            
            int displayOrder = GetNextDisplayOrderValue();
            GISLayerProperty layerProperty = gisLayerPropertyManager.CreateShapeFileLayerProperty(
                shapeFileFullPath, displayOrder);
            if (layerProperty == null) return;
            
            tasks.Add(Task.Factory.StartNew(() => UpdateGallery(BaseLayerViewModel.Create(layerProperty)), tokenSource.Token));
        }
        
        private void CancelAllLayerTasks()
        {
            // Nothing to cancel when every task is already idle.
            if (AreTasksIdle) return;

            tokenSource.Cancel();

            try
            {
                // WaitAll throws an AggregateException if any awaited task faulted or was
                // cancelled.
                Task.WaitAll(tasks.Concat(startedLayerTasks).ToArray());
            }
            catch (AggregateException eg)
            {
                List<AggregateException> aggregateExceptions = new List<AggregateException>();
                // Handle swallows only TaskCanceledException. Any other exception makes Handle
                // throw a new AggregateException out of this method, and the finally block still
                // runs first.
                FlattenInnerAggregateExceptions(eg, aggregateExceptions);
                aggregateExceptions.
                    ForEach(leafAggregateException => leafAggregateException.Handle(x => x is TaskCanceledException));
            }
            finally
            {
                // Cleared in every case, so the same tasks are never awaited twice.
                tasks.Clear();
                startedLayerTasks.Clear();
            }
        }
        
        /// <summary>
        /// The change is applied only after every task in the list at this moment has completed, so
        /// it cannot run before the layer it targets has been loaded. The continuation is skipped
        /// if the token is cancelled first.
        /// </summary>
        private void UpdateLayerAccordingToVisibility(object sender, Common.Events.EventArgs<BaseLayerViewModel> e)
        {
            BaseLayerViewModel layer = e.Data;

            startedLayerTasks.Add(Task.Factory.ContinueWhenAll(tasks.ToArray(), tasks => SetLayerVisibility(layer), tokenSource.Token));
        }
        
        /// <summary>
        /// A map-service layer gets its id and tiled flag from the factory. Any other layer type is
        /// handed to the shapefile service.
        /// </summary>
        private void AddLayer(BaseLayerViewModel layer)
        {
            if (layer.LayerType == LayerTypes.MapService)
            {
                LayerResult data = mapServiceFactory.Create(imageLayerManager, tilesLayerManager, layer, webClientFactory);
                layer.VizLayerId = data.Id;
                layer.IsTiled = data.IsTiled;
                return;
            }

            layer.VizLayerId = shapeFileManager.Create(layer);
        }
        
        /// <summary>
        /// Removes the stored property first, then the view model from the list and the gallery
        /// (the gallery through the dispatcher), and finally the visualization layer.
        /// </summary>
        private void DeleteLayer(BaseLayerViewModel layer)
        {
            gisLayerPropertyManager.Delete(layer.GISLayerProperty);
            
            layerMaps.Remove(layer);

            dispatcher.Invoke(() => layersGalleryDefinition.RemoveItem(layer));
            
            RemoveLayer(layer);
        }

        /// <summary>
        /// The id is checked against the image and tile managers and deleted from whichever holds
        /// it. The shapefile service is asked to delete it in every case.
        /// </summary>
        private void DeleteLayer(Id id)
        {
            if(imageLayerManager.Contain(id)) imageLayerManager.Delete(id);
            if(tilesLayerManager.Contain(id)) tilesLayerManager.Delete(id);
            shapeFileManager.Delete(id);
        }

        private void DeleteLayer(object sender, Common.Events.EventArgs<BaseLayerViewModel> e)
        {
            BaseLayerViewModel layer = e.Data;
            // If the user does not confirm the warning, the layer is kept.
            if (!viewService.Warn(CoreStrings.Delete, string.Format(CoreStrings.DeleteLayer, layer.Name))) return;
            DeleteLayer(layer);
        }
        
        /// <summary>
        /// Collects the innermost AggregateExceptions, those with no AggregateException among their
        /// inner exceptions. Example: A holds B, and B holds a TaskCanceledException. A is not
        /// added because it holds B; B is added, giving the list [B].
        /// </summary>
        private void FlattenInnerAggregateExceptions(AggregateException eg, ICollection<AggregateException> aggregateExceptions)
        {
            eg.InnerExceptions.OfType<AggregateException>().ToList().ForEach(x =>
            {
                FlattenInnerAggregateExceptions(x, aggregateExceptions);
            });
            
            if (!eg.InnerExceptions.Any(x => x is AggregateException)) aggregateExceptions.Add(eg);
        }
        
        private int GetMaxDisplayOrderValue()
        {
            List<GISLayerProperty> layerProperties = gisLayerPropertyManager.GetAll().ToList();
            // With no stored properties the maximum is 0, so the first layer gets display order 1.
            // With orders 1 and 4 stored, the next is 5.
            if (!layerProperties.Any()) return 0;
            return layerProperties.Max(x => x.DisplayOrder);
        }
        
        private int GetNextDisplayOrderValue()
        {
            return GetMaxDisplayOrderValue() + 1;
        }
        
        /// <summary>
        /// Runs on a worker thread. Only properties that carry a WMS, ArcGIS or shapefile part are
        /// loaded, in ascending display order. Because each item is added to the bottom of the
        /// gallery, the gallery ends up in that same order.
        /// </summary>
        private void GetData()
        {
            IEnumerable<GISLayerProperty> gisLayerProperties = gisLayerPropertyManager.GetAll();
            
            IOrderedEnumerable<GISLayerProperty> layerProperties = gisLayerProperties
                .Where(x => x.GISWMSLayerProperty != null || x.GISArcGISLayerProperty != null || x.GISShapeFileLayerProperty != null)
                .OrderBy(x => x.DisplayOrder);
            
            foreach (GISLayerProperty layerProperty in layerProperties)
                UpdateGallery(BaseLayerViewModel.Create(layerProperty));
        }
        
        /// <summary>
        /// Each subscription is registered for disposal, so its remove lambda detaches the handler
        /// when the manager is disposed.
        /// </summary>
        private void SubscribeToEvents()
        {
            RegisterDisposable(new StandardEventSubscription<ISettingsModel, EventArgs>(settingsModel,
                ShowMapServiceListView, (x, y) => x.AddMapServiceLayerEvent += y, (x, y) => x.AddMapServiceLayerEvent -= y));

            RegisterDisposable(new StandardEventSubscription<ISettingsModel, Common.Events.EventArgs<string>>(settingsModel,
                ShapeFileFullPathChanged, (x, y) => x.AddShapeFileEvent += y, (x, y) => x.AddShapeFileEvent -= y));

            RegisterDisposable(new StandardEventSubscription<ISettingsModel, Common.Events.EventArgs<BaseLayerViewModel>>(settingsModel,
                UpdateLayerAccordingToVisibility, (x, y) => x.ChangeLayerVisibilityEvent += y, (x, y) => x.ChangeLayerVisibilityEvent -= y));

            RegisterDisposable(new StandardEventSubscription<ISettingsModel, Common.Events.EventArgs<BaseLayerViewModel>>(settingsModel,
                DeleteLayer, (x, y) => x.DeleteLayerEvent += y, (x, y) => x.DeleteLayerEvent -= y));
        }


        /// <summary>
        /// Returns true when the caller should go on adding the new layer. That happens only after
        /// the user confirms and the existing layer has been deleted.
        /// </summary>
        private bool PromptForExistingLayerDeletion(BaseLayerViewModel existingLayer)
        {
            if (!viewService.Warn(Properties.Resources.Text27, string.Format(Properties.Resources.LayerAlreadyExists, existingLayer.Name))) return false;
            DeleteLayer(existingLayer);
            return true;
        }
        
        private bool PromptForExistingLayerDeletion(IMapServiceSettings existingMapServiceSettings)
        {
            // Map-service layers are matched by name, ignoring case under the invariant culture.
            BaseLayerViewModel existingLayer =
                layerMaps.FirstOrDefault(x => x.LayerType == LayerTypes.MapService &&
                x.Name.Equals(existingMapServiceSettings.Name, StringComparison.InvariantCultureIgnoreCase));

            if (existingLayer == null) return true;

            return PromptForExistingLayerDeletion(existingLayer);
        }
        
        private bool PromptForExistingShapeFileDeletion(string shapeFileFullPath)
        {
            // Shapefile layers are matched by full path, ignoring case under the invariant
            // culture.
            BaseLayerViewModel existingLayer =
                layerMaps.FirstOrDefault(x => x.LayerType == LayerTypes.Shapefile &&
                    x.ShapeFileFullPath.Equals(shapeFileFullPath, StringComparison.InvariantCultureIgnoreCase));

            if (existingLayer == null) return true;

            return PromptForExistingLayerDeletion(existingLayer);
        }
        
        private void RemoveLayer(BaseLayerViewModel layer)
        {
            // A default id means no visualization layer was ever assigned, so there is nothing to
            // remove.
            if (layer.VizLayerId == default) return;
            DeleteLayer(layer.VizLayerId);
        }
        
        /// <summary>
        /// The visibility is saved first. A layer that already exists is shown or hidden. A layer
        /// with no visualization yet is created only when it becomes visible; hiding it does
        /// nothing more.
        /// </summary>
        private void SetLayerVisibility(BaseLayerViewModel layer)
        {
            gisLayerPropertyManager.SetVisibility(layer.GISLayerProperty, layer.IsVisible);

            if (layer.VizLayerId != default)
            {
                SetLayerVisibility(layer.VizLayerId, layer.IsVisible);
                return;
            }
            
            if(layer.IsVisible) AddLayer(layer);
        }
        
        /// <summary>
        /// The first manager that contains the id handles it. An id found in neither the image nor
        /// the tile manager is passed to the shapefile service.
        /// </summary>
        private void SetLayerVisibility(Id id, bool isVisible)
        {
            if (imageLayerManager.Contain(id))
            {
                imageLayerManager.SetVisibility(id, isVisible);
                return;
            }
            
            if (tilesLayerManager.Contain(id))
            {
                tilesLayerManager.SetVisibility(id, isVisible);
                return;
            }
            
            shapeFileManager.SetVisibility(id, isVisible);
        }

        /// <summary>
        /// Called through the dispatcher during disposal.
        /// </summary>
        private void RemoveLayerItemsFromUi() => layersGalleryDefinition.ClearItems();

        private readonly IDispatcher dispatcher;
        
        /// <summary>
        /// Tasks that load layers, created by InitializeLayers and the add handlers.
        /// </summary>
        private readonly List<Task> tasks = new List<Task>();
        /// <summary>
        /// Visibility continuations that wait on the load tasks, kept apart so disposal can await
        /// both groups.
        /// </summary>
        private readonly List<Task> startedLayerTasks = new List<Task>();
        private readonly CancellationTokenSource tokenSource = new CancellationTokenSource();
        
        /// <summary>
        /// View models currently shown. It is filled through the dispatcher and searched when
        /// checking for duplicates.
        /// </summary>
        private readonly List<BaseLayerViewModel> layerMaps = new List<BaseLayerViewModel>();
        
        private readonly GalleryDefinition layersGalleryDefinition;
        private readonly IGISLayerPropertyManager gisLayerPropertyManager;
        private readonly IImageLayerManager imageLayerManager;
        private readonly IMapLayerFactory mapServiceFactory;
        private readonly INetworkFeatureManager networkFeatureManager;
        private readonly ISettingsModel settingsModel;
        private readonly ShapeFileLayerService shapeFileManager;
        private readonly ITileLayerManager tilesLayerManager;
        private readonly IViewService viewService;
        private readonly IWebClientFactory webClientFactory;
    }
}
