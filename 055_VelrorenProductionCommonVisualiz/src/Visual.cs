/*
 * Visual is the base for model elements such as Tile. It holds no state of its own beyond an Id
 * and a context, and each property read or write goes through the context, keyed by that Id and a
 * Property object. A new element is created through an ITransactionContext, which issues the Id
 * and receives the resolver. An existing element is reopened from any IVisualContext and its Id,
 * and subclasses check their type tag. The interfaces that follow split each element kind into a
 * read-only view, a writable view and feed events that carry changed values to observers.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  using Primitives;
  using System;
  using System.Collections.Immutable;

  public abstract class Visual
    : IVisual
    , IReadOnlyVisual
  {
    /// <summary>
    /// The Id is fixed at construction and is the only key for this element's values in the
    /// context, so two wrappers with the same Id and context read and write the same data.
    /// </summary>
    public Id Id => _id;

    /// <summary>
    /// Reports the flag that Delete sets; the element's other values stay in the context.
    /// </summary>
    public bool IsDeleted => GetValue(Properties.IsDeleted);

    /// <summary>
    /// On the creation path the chained constructor runs first, so the new Id and the context are
    /// assigned before the resolver is written under that Id. Passing the transaction context to a
    /// constructor that takes IVisualContext compiles only because ITransactionContext converts to
    /// IVisualContext.
    /// </summary>
    protected Visual(ITransactionContext transactionContext, IResolver resolver)
      : this(transactionContext, transactionContext.CreateId())
    {
      // Keeps the subclass's resolver with the element's values under the Resolver key, which
      // Properties marks as preserved.
      SetValue(Properties.Resolver, resolver);
    }

    /// <summary>
    /// The reopen path only binds the Id and the context; it writes and checks nothing. Subclasses
    /// such as Tile and TileLayer check their own type tag and throw when it is missing.
    /// </summary>
    protected Visual(IVisualContext transactionContext, Id id)
    {
      _id = id;
      _context = transactionContext;
    }

    /// <summary>
    /// Nothing is cached in the wrapper: each SetValue and GetValue call goes to the context under
    /// this element's Id.
    /// </summary>
    protected internal void SetValue<T>(Property<T> property, T value)
    {
      _context.Set(_id, property, value);
    }

    protected internal T GetValue<T>(Property<T> property)
    {
      return _context.Get(_id, property);
    }

    /// <summary>
    /// Deletion is a soft flag. It only sets IsDeleted and leaves the Id and all other values in
    /// place.
    /// </summary>
    public void Delete()
    {
      SetValue(Properties.IsDeleted, true);
    }

    private readonly Id _id;
    private readonly IVisualContext _context;
  }

  /// <summary>
  /// Backed by short. Undefined is 0, which is also the value of a default or zero-initialized
  /// field.
  /// </summary>
  public enum EndPointPosition : short
  {
    Undefined,
    Start,
    End,
    /// <summary>
    /// NotDefined has the same value as Undefined, so the two compare equal and cannot both appear
    /// as case labels in one switch; converting that value to text may give either name.
    /// </summary>
    NotDefined = Undefined, // as the GIS network view (069) names it
  }

  /// <summary>
  /// Also backed by short, with Undefined as the zero default and Forward and Backward as 1 and 2.
  /// </summary>
  public enum FlowDirection : short
  {
    Undefined,
    Forward,
    Backward
  }

  /// <summary>
  /// Writable annotation view that adds setters for AnnotationEntries and NodeId, which the
  /// read-only view exposes as get-only.
  /// </summary>
  public interface IAnnotation
    : IReadOnlyAnnotation
    , IReadOnlyVisual
    , IVisual
  {
    IImmutableList<AnnotationEntry> AnnotationEntries { get; set; }

    Id NodeId { get; set; }

    bool Collapse { get; set; }

    Coordinates2D<ModelCT> MovementOffset { get; set; }

    bool IsMoving { get; set; }
  }

  public interface IAnnotationUpdated
    : IAnnotationFeedEvent
    , IFeedEvent
  {
    IImmutableList<AnnotationEntry> AnnotationEntries { get; }

    Id NodeId { get; }

    string Name { get; }

    bool Collapse { get; }

    bool IsMoving { get; }

    Coordinates2D<ModelCT> MovementOffset { get; }

    Coordinates2D<ModelCT> SchematicLocation { get; }

    Coordinates2D<ModelCT> PhysicalLocation { get; }
  }

  /// <summary>
  /// A cluster update is a node update plus MemberCount. A consumer that tests for INodeUpdated
  /// before IClusterUpdated will handle cluster updates as plain node updates.
  /// </summary>
  public interface IClusterUpdated
    : INodeUpdated
    , INodeFeedEvent
    , IFeedEvent
    , IClusterFeedEvent
  {
    int MemberCount { get; }
  }

  public interface IComment
    : IReadOnlyComment
    , IReadOnlyVisual
    , IMovableVisual
    , IVisual
  {
    CommentEntry CommentEntry { get; set; }

    bool IsSelected { get; set; }

    bool IsInteracting { get; set; }

    Coordinates2D<ModelCT> PhysicalLocation { get; set; }

    Coordinates2D<ModelCT> SchematicLocation { get; set; }
  }

  public interface ICommentUpdated
    : ICommentFeedEvent
    , IFeedEvent
  {
    CommentEntry CommentEntry { get; }

    bool IsSelected { get; }

    bool IsCut { get; }

    Coordinates2D<ModelCT> SchematicLocation { get; }

    Coordinates2D<ModelCT> PhysicalLocation { get; }
  }

  public interface IConnection
     : IReadOnlyConnection
     , IReadOnlyVisual
     , IVisual
  {
    string Label { get; set; }

    IConnectionEndpoint Start { get; set; }

    IConnectionEndpoint End { get; set; }

    IImmutableList<Coordinates2D<ModelCT>> Points { get; set; }

    IImmutableList<Coordinates2D<ModelCT>> ElevationPoints { get; set; }

    bool IsSelected { get; set; }

    bool IsValid { get; set; }

    bool IsFlipped { get; set; }

    bool AreElevationPointsValid { get; set; }

    System.Drawing.Color Color { get; set; }

    bool IsDashed { get; set; }

    bool IsCut { get; set; }

    IImmutableList<IProfileSegment> Profile { get; set; }

    Id ProfileLegend { get; set; }

    EndPointPosition EndPointMarkerPosition { get; set; }

    FlowDirection FlowDirection { get; set; }

    IFluidMarker FluidMarker { get; set; }
  }

  /// <summary>
  /// Builds the events sent to connection observers: an update carries the rendered points, profile
  /// segments and legend passed in with the connection, and a deletion carries only the Id.
  /// </summary>
  public interface IConnectionChangeFactory
  {
    IConnectionFeedEvent CreateConnectionUpdated(IReadOnlyConnection connection, IImmutableList<Coordinates2D<ModelCT>> renderedPoints, IImmutableList<IProfileSegment> profileSegments, IReadOnlyLegend legend);

    IConnectionFeedEvent CreateConnectionDeleted(Id id);
  }

  /// <summary>
  /// Pairs a node Id with a Port. Because Port equality ignores IsHighlighted, two endpoints whose
  /// ports differ only in highlight have equal ports.
  /// </summary>
  public interface IConnectionEndpoint
  {
    Id Node { get; }

    Port Port { get; }
  }

  public interface IConnectionFeedEvent
  {
    Id Id { get; }
  }

  public interface IConnectionUpdated
    : IConnectionFeedEvent
  {
    string Label { get; }

    IImmutableList<Coordinates2D<ModelCT>> Points { get; }

    bool IsSelected { get; }

    bool IsValid { get; }

    bool IsFlipped { get; }

    System.Drawing.Color Color { get; }

    bool IsDashed { get; }

    bool IsCut { get; }

    IImmutableList<IProfileSegment> Profile { get; }

    IReadOnlyLegend Legend { get; }

    EndPointPosition EndPointMarkerPosition { get; }

    FlowDirection FlowDirection { get; }

    IFluidMarker FluidMarker { get; }
  }

  /// <summary>
  /// The two methods map in opposite directions between ModelCT and T, where T must be
  /// CoordinatesType or derive from it.
  /// </summary>
  public interface ICoordinateConverter2D<T>
      where T : CoordinatesType
  {
    Coordinates2D<T> ConvertFromModelToTarget(Coordinates2D<ModelCT> coords);

    Coordinates2D<ModelCT> ConvertFromTargetToModel(Coordinates2D<T> coords);
  }

  public interface ICuttableVisual
  {
    void Cut();

    void Uncut();
  }

  /// <summary>
  /// A feed is told about one element at a time: Update receives the changed element's Id and a
  /// read-only model to query its current values.
  /// </summary>
  public interface IFeed
  {
    void Update(Id id, IReadOnlyModel queryable);
  }

  public interface IFeedEvent
  {
    Id Id { get; }
  }

  public interface IFeedHost
  {
    IDisposable InstallAsync(IFeed feed);

    System.Threading.Tasks.Task InterrogateAsync(IFeed feed);
  }

  /// <summary>
  /// TUpdate is covariant, so an IFeed&lt;INodeUpdated&gt; can be used where an
  /// IFeed&lt;IFeedEvent&gt; is expected; Outlet is the observable stream of those updates.
  /// </summary>
  public interface IFeed<out TUpdate>
    : IFeed
  {
    IObservable<TUpdate> Outlet { get; }
  }

  public interface IFluidMarker
  {
    bool IsContinuous { get; }

    System.Drawing.Color Color { get; }

    EndPointPosition Position { get; }
  }

  public interface IImageFeedEvent
  {
    Id Id { get; }
  }

  public interface IImageLayer
    : ILayer
    , IReadOnlyLayer
    , IReadOnlyVisual
    , IVisual
    , IReadOnlyImageLayer
  {
    IImageWrapper Image { get; set; }

    IBounds<Coordinates2D<ModelCT>> Bounds { get; set; }
  }

  public interface IImageUpdated
    : IImageFeedEvent
  {
    IImageWrapper Image { get; }

    IBounds<Coordinates2D<ModelCT>> Bounds { get; }

    object Root { get; }
  }

  public interface ILayer
    : IReadOnlyLayer
    , IReadOnlyVisual
    , IVisual
  {
    /// <summary>
    /// Identifies whether to display the layer view.
    /// </summary>
    bool IsVisible { get; set; }

    object Root { get; set; }
  }

  public interface ILegend
    : IReadOnlyLegend
    , IReadOnlyVisual
    , IVisual
  {
    double Min { get; set; }

    double Max { get; set; }

    string Title { get; set; }

    LegendStyle Style { get; set; }

    ImmutableArray<System.Drawing.Color> Colors { get; set; }

    ImmutableDictionary<int, System.Drawing.Color> ColorDictionary { get; set; }
  }

  public interface ILegendUpdated
    : ILegendFeedEvent
    , IFeedEvent
  {
    string Title { get; }

    double Max { get; }

    double Min { get; }

    LegendStyle Style { get; }

    ImmutableArray<System.Drawing.Color> Colors { get; }

    ImmutableDictionary<int, System.Drawing.Color> ColorDictionary { get; }
  }

  /// <summary>Encapsulates a visual resource that uses <see cref="Coordinates2D{T}"/> instances to indicate its whereabouts.
  /// </summary>
  public interface IMovableVisual
    : IVisual
    , IReadOnlyVisual
  {
    Coordinates2D<ModelCT> PhysicalLocation { get; set; }

    Coordinates2D<ModelCT> SchematicLocation { get; set; }

    bool IsInteracting { get; set; }
  }

  /// <summary>
  /// Redeclares PhysicalLocation, SchematicLocation and IsInteracting, which IMovableVisual also
  /// declares; one public property in an implementing class satisfies both declarations.
  /// </summary>
  public interface INode
    : IReadOnlyNode
    , IReadOnlyVisual
    , IMovableVisual
    , IVisual
  {
    string Label { get; set; }

    IImageWrapper Image { get; set; }

    Coordinates2D<ModelCT> PhysicalLocation { get; set; }

    Coordinates2D<ModelCT> SchematicLocation { get; set; }

    Coordinates2D<ScreenCT> Dimensions { get; set; }

    Id ClusterAnchorId { get; set; }

    int ClusterCount { get; set; }

    IImmutableList<Port> Ports { get; set; }

    bool IsInteracting { get; set; }

    bool IsSelected { get; set; }

    bool IsCut { get; set; }

    NodeRotationFlipStatus RFStatus { get; set; }

    Id AnnotationId { get; set; }

    IImmutableList<PortPosition> PortMarkerPositions { get; set; }
  }

  public interface INodeFeed
    : IFeed
  {
    IObservable<INodeFeedEvent> Outlet { get; }
  }

  public interface INodeUpdated
    : INodeFeedEvent
    , IFeedEvent
  {
    string Label { get; }

    IImageWrapper Image { get; }

    Coordinates2D<ModelCT> Position { get; }

    IImmutableList<Port> Ports { get; }

    bool IsSelected { get; }

    bool IsCut { get; }

    IImmutableList<PortPosition> PortMarkerPositions { get; }
    double Angle { get; }
    bool Flipped { get; }
  }

  public interface IPinAdded
  {
    Coordinates2D<ModelCT> Position { get; }

    string Label { get; }
  }

  public interface IPinChangeFactory
  {
    IPinAdded CreateAddedPin(IReadOnlyPin addedPinProperties);
  }

  public interface IPointsFeedEvent
  {
    Id VisualId { get; }
  }

  public interface IPointsUpdated
    : IPointsFeedEvent
  {
    IImmutableList<Coordinates2D<ModelCT>> Points { get; }

    System.Drawing.Color Color { get; }
  }

  public interface IPolygon
    : IReadOnlyPolygon
    , IReadOnlyVisual
    , IVisual
  {
    /// <summary>
    /// Nested lists: each inner ImmutableList is one sequence of model points, and the outer list
    /// holds any number of them.
    /// </summary>
    IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> Lines { get; set; }

    PolygonStyle Style { get; set; }

    bool IsVisible { get; set; }

    System.Drawing.Color Color { get; set; }

    bool IsDashed { get; set; }

    object Root { get; set; }
  }

  public interface IPolygonFeedEvent
  {
    Id VisualId { get; }
  }

  /// <summary>
  /// Adds PolygonId, which PolygonLayer stores under its own PolygonIdProperty key.
  /// </summary>
  public interface IPolygonLayer
    : ILayer
    , IReadOnlyLayer
    , IReadOnlyVisual
    , IVisual
    , IReadonlyPolygonLayer
  {
    Id PolygonId { get; set; }
  }

  public interface IPolygonUpdated
    : IPolygonFeedEvent
  {
    IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> Lines { get; }

    System.Drawing.Color Color { get; }

    bool IsDashed { get; }

    object Root { get; }
  }

  /// <summary>
  /// Implemented by ProfileSegment, whose three values are set once in its constructor.
  /// </summary>
  public interface IProfileSegment
  {
    double EndValue { get; }

    double Length { get; }

    double StartValue { get; }
  }

  /// <summary>
  /// Property&lt;T&gt; implements this equality by reference, so two distinct Property instances
  /// never compare equal, even with the same Name and T.
  /// </summary>
  public interface IProperty
    : IEquatable<IProperty>
  {
    string Name { get; }

    bool IsPreserved { get; }
  }

  public interface IReadOnlyAnnotation
    : IReadOnlyVisual
  {
    IImmutableList<AnnotationEntry> AnnotationEntries { get; }

    Id NodeId { get; }

    bool Collapse { get; set; }

    Coordinates2D<ModelCT> MovementOffset { get; set; }

    bool IsMoving { get; set; }
  }

  public interface IReadOnlyComment
    : IReadOnlyVisual
  {
    CommentEntry CommentEntry { get; }

    bool IsSelected { get; set; }

    bool IsCut { get; set; }

    bool IsInteracting { get; set; }

    Coordinates2D<ModelCT> PhysicalLocation { get; set; }

    Coordinates2D<ModelCT> SchematicLocation { get; set; }
  }
}
