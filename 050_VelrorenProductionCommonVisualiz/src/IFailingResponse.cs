/*
 * A tile response that also exposes the Exception for its request.
 */
using System;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface IFailingResponse : ITileResponse
    {
        Exception Exception { get; }
    }
}
