// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: the vector and
// colour value types.
namespace OIV.Inventor
{
    public struct SbVec2f
    {
        public float X, Y;

        public SbVec2f(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct SbVec2s
    {
        public short X, Y;

        public SbVec2s(short x, short y)
        {
            X = x;
            Y = y;
        }
    }

    public struct SbVec2i32
    {
        public int X, Y;

        public SbVec2i32(int value)
        {
            X = value;
            Y = value;
        }

        public SbVec2i32(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct SbVec3f
    {
        public float X, Y, Z;

        public SbVec3f(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public void GetValue(out float x, out float y, out float z)
        {
            x = X;
            y = Y;
            z = Z;
        }

        public float Length()
        {
            return (float)System.Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>Scales to length 1 and returns the former length.</summary>
        public float Normalize()
        {
            var length = Length();
            if (length > 0)
            {
                X /= length;
                Y /= length;
                Z /= length;
            }
            return length;
        }

        public static SbVec3f operator -(SbVec3f v)
        {
            return new SbVec3f(-v.X, -v.Y, -v.Z);
        }

        public static SbVec3f operator *(float factor, SbVec3f v)
        {
            return new SbVec3f(factor * v.X, factor * v.Y, factor * v.Z);
        }
    }

    public struct SbVec3d
    {
        public double X, Y, Z;

        public SbVec3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public struct SbColor
    {
        public float R, G, B;

        public SbColor(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
        }
    }

    public struct SbRotation
    {
        public SbVec3f Axis;
        public float Angle;

        public SbRotation(SbVec3f axis, float angle)
        {
            Axis = axis;
            Angle = angle;
        }

        /// <summary>The rotation that turns direction from onto direction to.</summary>
        public SbRotation(SbVec3f from, SbVec3f to)
        {
            Axis = new SbVec3f(from.Y * to.Z - from.Z * to.Y, from.Z * to.X - from.X * to.Z, from.X * to.Y - from.Y * to.X);
            var lengths = from.Length() * to.Length();
            Angle = lengths > 0 ? (float)System.Math.Acos(System.Math.Max(-1, System.Math.Min(1, (from.X * to.X + from.Y * to.Y + from.Z * to.Z) / lengths))) : 0;
        }
    }
}

namespace OIV.Inventor
{
    /// <summary>A viewport of a given size in pixels.</summary>
    public class SbViewportRegion
    {
        public SbViewportRegion(SbVec2i32 size)
        {
            Size = size;
        }

        public SbVec2i32 Size { get; private set; }
    }

    /// <summary>An orthographic view: scale and offset per axis, mapping scene to -1..1.</summary>
    public struct SbMatrix
    {
        public float ScaleX, ScaleY, OffsetX, OffsetY;
    }

    public class SbMatrixd
    {
        private double _scaleX = 1, _scaleY = 1, _offsetX, _offsetY;

        public void SetValue(SbMatrix m)
        {
            _scaleX = m.ScaleX;
            _scaleY = m.ScaleY;
            _offsetX = m.OffsetX;
            _offsetY = m.OffsetY;
        }

        public SbMatrixd Inverse()
        {
            return new SbMatrixd { _scaleX = 1 / _scaleX, _scaleY = 1 / _scaleY, _offsetX = -_offsetX / _scaleX, _offsetY = -_offsetY / _scaleY };
        }

        public void MultVecMatrix(SbVec3d src, out SbVec3d dst)
        {
            dst = new SbVec3d(src.X * _scaleX + _offsetX, src.Y * _scaleY + _offsetY, src.Z);
        }
    }

    /// <summary>The volume an orthographic camera sees.</summary>
    public class SbViewVolume
    {
        private readonly SbMatrix _matrix;

        public SbViewVolume(SbVec3f center, float height, float aspectRatio)
        {
            var halfHeight = height / 2;
            var halfWidth = halfHeight * aspectRatio;
            _matrix = new SbMatrix { ScaleX = 1 / halfWidth, ScaleY = 1 / halfHeight, OffsetX = -center.X / halfWidth, OffsetY = -center.Y / halfHeight };
        }

        public SbMatrix GetMatrix()
        {
            return _matrix;
        }
    }
}

namespace OIV.Inventor.SbLinear
{
    /// <summary>An axis-aligned box; empty (Min = Max = 0) until extended.</summary>
    public class SbBox3f
    {
        private bool _isEmpty = true;

        public SbVec3f Min;
        public SbVec3f Max;

        public void ExtendBy(SbVec3f p)
        {
            if (_isEmpty)
            {
                Min = Max = p;
                _isEmpty = false;
                return;
            }
            Min = new SbVec3f(System.Math.Min(Min.X, p.X), System.Math.Min(Min.Y, p.Y), System.Math.Min(Min.Z, p.Z));
            Max = new SbVec3f(System.Math.Max(Max.X, p.X), System.Math.Max(Max.Y, p.Y), System.Math.Max(Max.Z, p.Z));
        }
    }
}
