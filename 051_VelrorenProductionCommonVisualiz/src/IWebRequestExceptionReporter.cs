using System;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// Reports web request exceptions.
    /// </summary>
    public interface IWebRequestExceptionReporter
    {
        /// <summary>
        /// Reports an exception associated with a specific tile host.
        /// </summary>
        /// <param name="id">Id of the tile host with which the exception is associated.</param>
        /// <param name="exception">Raised excpetion.</param>
        void ReportException(Id id, Exception exception);
    }
}
