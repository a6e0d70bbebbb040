using System.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Services;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  /// <summary>
  /// Looks up a diagnostics trace source by its name.
  /// </summary>
  public interface ITraceSourceCatalogService
  {
    TraceSource GetTraceSource(string sourceName);
  }
}
