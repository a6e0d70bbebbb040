/*
 * Defines a layer that carries an image and the model-space bounds it covers, stored through
 * property keys like the other visuals. A new layer is tagged and filled from its constructor
 * arguments; reopening an existing Id checks the tag and throws InvalidOperationException if it is
 * missing.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System;

namespace Velroren.Production.Common.Visualization.Model
{
    public class ImageLayer : Layer, IImageLayer, IReadOnlyImageLayer
    {
        internal static readonly Property<IBounds<Coordinates2D<ModelCT>>> BoundsProperty = new Property<IBounds<Coordinates2D<ModelCT>>>();
        private static readonly Property<bool> IsImageLayerProperty = new Property<bool>(true);

        public IImageWrapper Image { get { return GetValue(Properties.Image); } set { SetValue(Properties.Image, value); } }

        public IBounds<Coordinates2D<ModelCT>> Bounds { get { return GetValue(BoundsProperty); } set { SetValue(BoundsProperty, value); } }

        public ImageLayer(ITransactionContext ctxt, object root, IImageWrapper image = null, IBounds<Coordinates2D<ModelCT>> bounds = null)
            : base(ctxt, Resolver)
        {
            // The tag is set first so the layer is recognized when later opened by Id; image and
            // bounds may stay null because both parameters default to null.
            SetValue(IsImageLayerProperty, true);
            Image = image;
            Bounds = bounds;
            Root = root;
        }

        public ImageLayer(IVisualContext ctxt, Id id)
            : base(ctxt, id)
        {
            if (!GetValue(IsImageLayerProperty))
                throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing image layer", id));
        }

        internal static readonly IResolver Resolver = new Resolver<ImageLayer>(IsImageLayerProperty, (x, y) => new ImageLayer(x, y));
    }
}
