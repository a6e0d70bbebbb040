namespace Velroren.Ocean.Coordinates
{
  /// <summary>
  /// Represents an association of a <see cref="CoordinateReferenceSystem"/> with an <see cref="Area"/>..
  /// </summary>
  public sealed class CoordinateReferenceSystemAreaAssociation : AreaAssociation
  {
    /// <summary>
    /// Full internal constructor. Takes the <see cref="CoordinateReferenceSystem"/> identity and the <see cref="Area"/>
    /// identity as parameters.
    /// </summary>
    /// <param name="objectIdentity"> the <see cref="CoordinateReferenceSystem"/> identity</param>
    /// <param name="areaIdentity">the <see cref="Area"/> identity </param>
    internal CoordinateReferenceSystemAreaAssociation( AuthorityCode objectIdentity, AuthorityCode areaIdentity ) :
      base( objectIdentity, areaIdentity )
    {

    }

    /// <summary>
    /// Full constructor. Takes the <see cref="CoordinateReferenceSystem"/> and the <see cref="Area"/> as parameters.
    /// </summary>
    /// <param name="crs">the <see cref="CoordinateReferenceSystem"/></param>
    /// <param name="area">the <see cref="Area"/></param>
    public CoordinateReferenceSystemAreaAssociation( ICoordinateReferenceSystem crs, IArea area )
      : base( crs.AuthorityCode, area.AuthorityCode )
    {

    }
  }
}
