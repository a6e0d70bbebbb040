/*
 * Looks up a System.Diagnostics TraceSource by its source name.
 */
using System.Diagnostics;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public interface ITraceSourceCatalogService
  {
    TraceSource GetTraceSource(string sourceName);
  }
}
