using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// A point in the plane given by its distance from the origin and its angle from the X axis.
    /// </summary>
    [Serializable]
    public sealed class PolarPoint
    {
        public PolarPoint(double rho, Angle theta)
        {
            ArgumentValidation.CheckForNullReference(theta, "theta");
            Rho = rho;
            Theta = theta;
        }

        public PolarPoint(Point2 point)
        {
            ArgumentValidation.CheckForNullReference(point, "point");
            Rho = Algorithm.Hypotenuse(point.X, point.Y);
            Theta = new Angle(point.Y, point.X);
        }

        public double Rho { get; }
        public Angle Theta { get; }
    }
}
