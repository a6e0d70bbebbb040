/*
 * A curve that exposes a persistable model and a string key, plus a default-style flag.
 */
using System;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IPersistableCurve
    {
        bool IsDefaultCurveStyle { get; set; }
        IPersistableCurveModel CurveModel { get; }
        String Key { get; }
    }
}
