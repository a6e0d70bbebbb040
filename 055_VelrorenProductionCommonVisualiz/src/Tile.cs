/*
 * A tile visual that stores its image, model-space bounds, level of detail and optional root in
 * the context under its Id. The creating constructor tags the element as a tile before it sets
 * those values. The reopening constructor rejects any Id that lacks the tag.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  using System;

  using Primitives;

  public sealed class Tile
    : Visual
    , ITile
  {
    public IBounds<Coordinates2D<ModelCT>> Bounds
    {
      get => GetValue(BoundsProperty);
      private set => SetValue(BoundsProperty, value);
    }

    public IImageWrapper Image
    {
      get => GetValue(Properties.Image);
      private set => SetValue(Properties.Image, value);
    }

    public int LevelOfDetail
    {
      get => GetValue(LevelOfDetailProperty);
      private set => SetValue(LevelOfDetailProperty, value);
    }

    public object Root
    {
      get => GetValue(RootProperty);
      private set => SetValue(RootProperty, value);
    }

    public Tile(ITransactionContext ctxt, IImageWrapper image, IBounds<Coordinates2D<ModelCT>> bounds, int lod, object root = null)
      : base(ctxt, Resolver)
    {
      SetValue(IsTileProperty, true);
      Image = image;
      Bounds = bounds;
      LevelOfDetail = lod;
      Root = root;
    }

    public Tile(IVisualContext ctxt, Id id)
      : base(ctxt, id)
    {
      if (!GetValue(IsTileProperty))
        throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing tile", id));
    }

    private static readonly Property<bool> IsTileProperty = new Property<bool>(isPreserved: true);
    private static readonly Property<object> RootProperty = new Property<object>();

    /// <summary>
    /// These keys are internal, so other code in this assembly can read bounds and level of detail
    /// by key; the matching setters above are private and only the creating constructor uses them.
    /// </summary>
    internal static readonly Property<IBounds<Coordinates2D<ModelCT>>> BoundsProperty = new Property<IBounds<Coordinates2D<ModelCT>>>();
    internal static readonly Property<int> LevelOfDetailProperty = new Property<int>();

    /// <summary>
    /// Must stay after IsTileProperty: static fields initialize in textual order, so moving this
    /// line above the tag would capture a null tag.
    /// </summary>
    internal static readonly IResolver Resolver = new Resolver<Tile>(IsTileProperty, (x, id) => new Tile(x, id));
  }
}
