namespace Velroren.Production.Common.Visualization.Model
{
  using Velroren.Production.Common.Visualization.Primitives;
  using System;

  public sealed class Resolver<ConcreteType>
    : IResolver
  {
    /// <summary>
    /// typeTagProperty marks visuals of ConcreteType; factory rebuilds one from a context and Id.
    /// </summary>
    public Resolver(Property<bool> typeTagProperty, Func<IVisualContext, Id, ConcreteType> factory)
    {
      this.typeTagProperty = typeTagProperty;
      this.factory = factory;
    }

    /// <summary>
    /// Returns false without touching the context when ConcreteType cannot be assigned to
    /// ResolveType; otherwise checks the tag on the Id.
    /// </summary>
    public bool TryResolve<ResolveType>(IVisualContext context, Id id, out ResolveType instance) where ResolveType : class, IReadOnlyVisual
    {
      instance = null;

      // if cannot comply with this type constraint, abort
      if (!typeof(ResolveType).IsAssignableFrom(typeof(ConcreteType)))
        return false;

      // then, if not a recognized type, also abort
      if (!context.Get(id, typeTagProperty))
        return false;

      // otherwise we know what it is and how to create it :)
      instance = factory(context, id) as ResolveType;
      // True once the tag matches, even though the as-cast yields null if the factory result is
      // not a ResolveType.
      return true;
    }

    private readonly Func<IVisualContext, Id, ConcreteType> factory;
    private readonly Property<bool> typeTagProperty;
  }
}
