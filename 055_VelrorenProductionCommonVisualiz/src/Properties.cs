/*
 * Shared Property keys for values that several visual types store in their context under an
 * element's Id. Property equality is by reference, so each static instance is its own key and the
 * name strings only label it.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  using Primitives;
  using System.Collections.Immutable;

  public static class Properties
  {
    /// <summary>
    /// Every named key here passes false for isPreserved; the only preserved keys are the unnamed
    /// IsDeleted, IsPin and Resolver.
    /// </summary>
    public static readonly Property<Id> ClusterAnchorId = new Property<Id>("Anchor", false);
    public static readonly Property<int> ClusterCount = new Property<int>("ClusterCount", false);
    public static readonly Property<IConnectionEndpoint> ConnectionStart = new Property<IConnectionEndpoint>("Start", false);
    public static readonly Property<IConnectionEndpoint> ConnectionEnd = new Property<IConnectionEndpoint>("End", false);
    public static readonly Property<IImmutableList<Coordinates2D<ModelCT>>> ElevationPointCollection = new Property<IImmutableList<Coordinates2D<ModelCT>>>("ElevationPoints", false);
    public static readonly Property<IImageWrapper> Image = new Property<IImageWrapper>("Image", false);
    /// <summary>
    /// Read by Visual.IsDeleted and set by Visual.Delete.
    /// </summary>
    public static readonly Property<bool> IsDeleted = new Property<bool>(isPreserved: true);
    public static readonly Property<bool> IsPin = new Property<bool>(isPreserved: true);
    /// <summary>
    /// IsSelected, IsCut, RFStatus and PointPosition use the no-argument constructor, so they have
    /// no name and are not preserved.
    /// </summary>
    public static readonly Property<bool> IsSelected = new Property<bool>();
    public static readonly Property<bool> IsCut = new Property<bool>();
    public static readonly Property<NodeRotationFlipStatus> RFStatus = new Property<NodeRotationFlipStatus>();
    public static readonly Property<string> Label = new Property<string>("Label", false);
    public static readonly Property<IImmutableList<Coordinates2D<ModelCT>>> PointCollection = new Property<IImmutableList<Coordinates2D<ModelCT>>>("Points", false);
    public static readonly Property<Coordinates2D<ModelCT>> PointPosition = new Property<Coordinates2D<ModelCT>>();
    public static readonly Property<IImmutableList<Port>> Ports = new Property<IImmutableList<Port>>("Ports", false);
    public static readonly Property<IImmutableList<PortPosition>> PortPositions = new Property<IImmutableList<PortPosition>>("PortPositions", false);
    public static readonly Property<Coordinates2D<ScreenCT>> ScreenDimensions = new Property<Coordinates2D<ScreenCT>>("ScreenDimensions", false);
    /// <summary>
    /// For each new element, Visual's creating constructor writes the subclass's IResolver under
    /// this key.
    /// </summary>
    public static readonly Property<IResolver> Resolver = new Property<IResolver>(isPreserved: true);
  }
}
