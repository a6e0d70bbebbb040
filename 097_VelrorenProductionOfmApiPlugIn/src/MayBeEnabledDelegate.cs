namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// A callback used by a Command (see <see cref="OfmTypeCommand"/> and <see cref="OfmTypeBuilder.AddCommand"/>).
  /// </summary>
  public delegate bool MayBeEnabledDelegate();
}
