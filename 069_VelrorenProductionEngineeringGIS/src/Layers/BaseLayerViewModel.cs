using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Layers
{
    /// <summary>
    /// One layer of the layers gallery: a stored map service or shapefile layer of the model
    /// (its <see cref="GISLayerProperty"/>) and the map layer that shows it.
    /// </summary>
    public class BaseLayerViewModel : ViewModel
    {
        private bool isVisible;

        private BaseLayerViewModel(GISLayerProperty layerProperty)
        {
            GISLayerProperty = layerProperty;
            isVisible = layerProperty.IsVisible;
            var shapeFile = layerProperty.GISShapeFileLayerProperty;
            LayerType = shapeFile != null ? LayerTypes.Shapefile : LayerTypes.MapService;
            ShapeFileFullPath = shapeFile?.ShapeFilePath;
        }

        public static BaseLayerViewModel Create(GISLayerProperty layerProperty)
        {
            return new BaseLayerViewModel(layerProperty);
        }

        public GISLayerProperty GISLayerProperty { get; }

        public LayerTypes LayerType { get; }

        public string Name => GISLayerProperty.Name;

        public string ShapeFileFullPath { get; }

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                if (isVisible == value) return;
                isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        /// <summary>The id of the map layer that shows this layer; default while none is shown.</summary>
        public Id VizLayerId { get; set; }

        public bool IsTiled { get; set; }
    }
}
