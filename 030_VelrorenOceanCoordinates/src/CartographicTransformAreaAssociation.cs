namespace Velroren.Ocean.Coordinates
{
  /// <summary>
  /// Represents an association of a <see cref="CartographicTransform"/> with an <see cref="Area"/>.
  /// </summary>
  public sealed class CartographicTransformAreaAssociation : AreaAssociation
  {
    /// <summary>
    /// Full internal constructor. Takes the <see cref="CartographicTransform"/> identity and the <see cref="Area"/>
    /// identity as parameters.
    /// </summary>
    /// <param name="objectIdentity"> the <see cref="CartographicTransform"/> identity</param>
    /// <param name="areaIdentity">the <see cref="Area"/> identity </param>
    internal CartographicTransformAreaAssociation( AuthorityCode objectIdentity, AuthorityCode areaIdentity ) :
      base( objectIdentity, areaIdentity )
    {

    }

    /// <summary>
    /// Full constructor. Takes the <see cref="CartographicTransform"/> and the <see cref="Area"/> as parameters.
    /// </summary>
    /// <param name="transform">the <see cref="CartographicTransform"/></param>
    /// <param name="area">the <see cref="Area"/></param>
    public CartographicTransformAreaAssociation( ICartographicTransform transform, IArea area )
      : base( transform.AuthorityCode, area.AuthorityCode )
    {

    }
  }
}
