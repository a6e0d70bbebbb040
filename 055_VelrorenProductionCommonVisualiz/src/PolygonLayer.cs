/*
 * Marks a layer as a polygon layer with a preserved type tag and stores the Id of its polygon. A
 * new layer sets the tag in the creating transaction. Reopening an Id checks the tag and throws if
 * it is absent. Resolver pairs that tag with the reopening constructor.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  using Primitives;

  public class PolygonLayer
    : Layer
    , IPolygonLayer
  {
    public PolygonLayer(ITransactionContext ctxt, object root)
      : base(ctxt, Resolver)
    {
      this.SetValue(IsPolygonLayerProperty, true);
      Root = root;
    }

    public PolygonLayer(IVisualContext ctxt, Id id)
      : base(ctxt, id)
    {
      if (!this.GetValue(IsPolygonLayerProperty)) throw new System.InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing polygon layer", id));
    }

    private static readonly Property<bool> IsPolygonLayerProperty = new Property<bool>(isPreserved: true);
    private static readonly Property<Id> PolygonIdProperty = new Property<Id>();

    public Id PolygonId { get => this.GetValue(PolygonIdProperty); set => this.SetValue(PolygonIdProperty, value); }

    internal static readonly IResolver Resolver = new Resolver<PolygonLayer>(IsPolygonLayerProperty, (ctxt, id) => new PolygonLayer(ctxt, id));
  }
}
