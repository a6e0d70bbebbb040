/*
 * Declares an identified point shape with settable X, Y and Z coordinates and a HasZ query.
 */
using System;
using Velroren.Production.Engineering.GISNetwork.Data;

namespace Velroren.Production.Engineering.GISNetwork.Shape
{
    public interface IPoint : IIdentifiedShape, IShape, ICloneable, IIdentifier
    {
        double X { get; set; }

        double Y { get; set; }

        double Z { get; set; }

        bool HasZ();
    }
}
