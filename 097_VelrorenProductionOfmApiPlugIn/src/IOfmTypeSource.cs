using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// An object that supplies the OFM type (its member collection) that describes it to the OFM UI.
  /// </summary>
  public interface IOfmTypeSource : IObjectSource<OfmTypeMemberCollection>
  {
  }
}
