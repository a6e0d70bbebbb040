/*
 * Declares the base contract every shape shares (coordinate system, shape type, Z level and a
 * validity check) and an identified variant that adds an identifier.
 */
using System;
using Velroren.Production.Engineering.GISNetwork.Data;

namespace Velroren.Production.Engineering.GISNetwork.Shape
{
    public interface IShape : ICloneable
    {
        ICoordinateSystem Crs { get; set; }

        ShapeType ShapeType { get; }

        int ZLevel { get; set; }

        bool IsValid();
    }
}

namespace Velroren.Production.Engineering.GISNetwork.Shape
{
    /// <summary>A shape with an identity.</summary>
    public interface IIdentifiedShape : IShape, IIdentifier
    {
    }
}
