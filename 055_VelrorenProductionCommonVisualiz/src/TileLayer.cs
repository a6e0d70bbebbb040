/*
 * A layer marked by its own preserved tile-layer tag, with an optional root object. Reopening an
 * Id without that tag throws InvalidOperationException, and Resolver rebuilds the layer from an
 * Id.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  using Primitives;
  using System;

  public class TileLayer
    : Layer
    , ITileLayer
  {
    public TileLayer(ITransactionContext ctxt, object root)
      : base(ctxt, Resolver)
    {
      this.SetValue(IsTileLayerProperty, true);
      Root = root;
    }

    public TileLayer(IVisualContext ctxt, Id id)
      : base(ctxt, id)
    {
      if (!this.GetValue(IsTileLayerProperty)) throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing tile layer", id));
    }

    private static readonly Property<bool> IsTileLayerProperty = new Property<bool>(isPreserved: true);

    /// <summary>
    /// Initialized after the tag field it captures, as static initialization order requires.
    /// </summary>
    internal static readonly IResolver Resolver = new Resolver<TileLayer>(IsTileLayerProperty, (x, id) => new TileLayer(x, id));
  }
}
