using System;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.GISNetwork.ShapeFiles;

namespace Velroren.Production.Engineering.GISNetwork.Shape
{
  /// <summary>
  /// A shape of type Point
  /// </summary>
  /// <remarks>
  /// If the coordinate system is geodetic, then the values of X and Y are longitude and latitude respectively.
  ///  
  /// If the Z value is not specified in the constructor or by using the "Z" setter, it will be given the value of NaN.
  /// </remarks>
  public class Point : IPoint
  {
    private Velroren.Production.Engineering.GISNetwork.Data.ICoordinateSystem m_Crs;    
    private string m_Id;    
    private double m_Z;    
    private double m_X;    
    private double m_Y;    
    private string m_Category = string.Empty;
    private string m_Name = string.Empty;
    private ShapeType m_ShapeType = ShapeType.POINT;
    private PointType m_Type = PointType.UNKNOWN;
    private int m_ZLevel = -1;    
    private Unit m_ZUnit = Unit.UNKNOWN;


    /// <summary>
    /// Default constructor
    /// </summary>
    public Point()
    {
      X = double.NaN;
      Y = double.NaN;
      Z = double.NaN;
    }


    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="x">X value or Longitude in a geodetic coordinate system.</param>
    /// <param name="y">Y value or Latitude in a geodetic coordinate system.</param>
    public Point(double x, double y)
    {
      X = x;
      Y = y;
      Z = double.NaN;
      Check();
    }


    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="x">X value or Longitude in a geodetic coordinate system.</param>
    /// <param name="y">Y value or Latitude in a geodetic coordinate system.</param>
    /// <param name="type">The type of the point</param>
    public Point(double x, double y, PointType type)
    {
      X = x;
      Y = y;
      Z = double.NaN;
      m_Type = type;
      Check();
    }
    

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="x">X value or Longitude in a geodetic coordinate system.</param>
    /// <param name="y">Y value or Latitude in a geodetic coordinate system.</param>
    /// <param name="crs">The coordinate system.</param>
    public Point(double x, double y, ICoordinateSystem crs)
    {
      X = x;
      Y = y;
      Z = double.NaN;
      m_Crs = crs;
      if (crs == null)
      {
        Check();
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="x">X value or Longitude in a geodetic coordinate system.</param>
    /// <param name="y">Y value or Latitude in a geodetic coordinate system.</param>
    /// <param name="z">Z value or Height/Depth below T0.</param>
    public Point(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
      Check();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="x">X value or Longitude in a geodetic coordinate system.</param>
    /// <param name="y">Y value or Latitude in a geodetic coordinate system.</param>
    /// <param name="z">Z value or Height/Depth below T0.</param>
    /// <param name="crs">The coordinate system.</param>
    public Point(double x, double y, double z, ICoordinateSystem crs)
    {
      X = x;
      Y = y;
      Z = z;
      m_Crs = crs;
      if (crs == null)
      {
        Check();
      }
    }



    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="x">X value or Longitude in a geodetic coordinate system.</param>
    /// <param name="y">Y value or Latitude in a geodetic coordinate system.</param>
    /// <param name="z">Z value or Height/Depth below T0.</param>
    /// <param name="crs">The coordinate system.</param>
    /// <param name="pointType">Type of point</param>
    public Point(double x, double y, double z, ICoordinateSystem crs, PointType pointType)
    {
      X = x;
      Y = y;
      Z = z;
      m_Crs = crs;
      if (crs == null)
      {
        Check();
      }
      Type = pointType;
    }
    

    /// <summary>
    /// Get or set the type of point. Use UNKNOWN if not defined.
    /// </summary>
    public PointType Type
    {
      get { return m_Type; }
      set { m_Type = value; }
    }


    /// <summary>
    /// Z unit
    /// </summary>
    public Unit ZUnit
    {
      get { return m_ZUnit; }
      set { m_ZUnit = value; }
    }

    /// <summary>
    /// Get or set the point category.
    /// </summary>
    /// <remarks>If unspecified, it is an empty string.</remarks>
    public string Category
    {
      get { return m_Category; }
      set { m_Category = value; }
    }

    
    /// <summary>
    /// Gets or sets the coordinate system of this data.
    /// </summary>
    public ICoordinateSystem Crs
    {
      get { return m_Crs; }
      set { m_Crs = value; }
    }

    /// <summary>
    /// Gets or sets the ID of this object.
    /// </summary>
    public string Id
    {
      get { return m_Id; }
      set { m_Id = value; }
    }

    /// <summary>
    /// Gets or sets the Name of this object.
    /// </summary>
    public string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }



    /// <summary>
    /// Gets the shape type.
    /// </summary>
    /// <value>
    /// Always <see cref="Velroren.Production.Engineering.GISNetwork.ShapeType.POINT"/>.
    /// </value>
    public ShapeType ShapeType
    {
      get { return m_ShapeType; }
      internal set { m_ShapeType = value; }
    }

    /// <summary>
    /// Gets the z value.
    /// </summary>    
    public double Z
    {
      get { return m_Z; }
      set { m_Z = value; }
    }

    /// <summary>
    /// Gets the X value.
    /// </summary>
    public double X
    {
      get { return m_X; }
      set { m_X = value; }
    }

    /// <summary>
    /// Gets the Y value.
    /// </summary>
    public double Y
    {
      get { return m_Y; }
      set { m_Y = value; }
    }


    /// <summary>
    /// Gets or sets the z level.
    /// </summary>    
    public int ZLevel
    {
      get { return m_ZLevel; }
      set { m_ZLevel = value; }
    }



    /// <summary>
    /// Clone the object.
    /// </summary>    
    public object Clone()
    {
      var newPoint = new Point();
      newPoint.Category = Category;
      newPoint.Crs = Crs;
      newPoint.Id = Id;
      newPoint.ShapeType = ShapeType;
      newPoint.X = X;
      newPoint.Y = Y;
      newPoint.Z = Z;
      newPoint.Type = Type;
      newPoint.ZLevel = ZLevel;
      newPoint.ZUnit = ZUnit;
      newPoint.Name = Name;
      return newPoint;
    }

    /// <summary>
    /// Returns true if the point has a Z value.
    /// </summary>
    /// <returns>True if has a Z value.</returns>
    /// <remarks>If the Z value is NaN, then returns false.</remarks>
    public bool HasZ()
    {
      return !double.IsNaN(Z);
    }

    /// <summary>
    /// Determine if the point is valid.
    /// </summary>
    /// <returns>True if valid.</returns>
    /// <remarks>A point is considered valid if the X and Y values aren't NaN.
    /// If the CrS is geodetic, the X value must be between -180 and 180 and the Y value between -90 and 90.
    /// The X and Y values cannot equal Double.MaxValue.
    /// The X and Y values cannot equal Double.MinValue.
    /// </remarks>
    public bool IsValid()
    {
      var isValid = true;
      if (double.IsNaN(X) || double.IsNaN(Y))
      {
        isValid = false;
      }
      else if (Velroren.Production.Engineering.Model.StandardDomain.DataHelper.AlmostEqual(X, double.MaxValue) ||
        Velroren.Production.Engineering.Model.StandardDomain.DataHelper.AlmostEqual(Y, double.MaxValue))
      {
        isValid = false;
      }
      else if (Velroren.Production.Engineering.Model.StandardDomain.DataHelper.AlmostEqual(X, double.MinValue) ||
        Velroren.Production.Engineering.Model.StandardDomain.DataHelper.AlmostEqual(Y, double.MinValue))
      {
        isValid = false;
      }

      if (m_Crs != null && m_Crs.IsGeodetic())
      {
        if (X < -180 || X > 180)
        {
          isValid = false;
        }
        if (Y < -90 || Y > 90)
        {
          isValid = false;
        }
      }

      return isValid;
    }   


    /// <summary>
    /// Is this object considered equal to the supplied one?
    /// </summary>
    /// <param name="obj">Object to check</param>
    /// <returns>True if the objects have the same X Y and Z coordinate</returns>
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      var p = obj as Point;

      if (p == null)
      {
        return false;
      }
      else
      {
        return IsPointEqual(p);
      }
    }

    /// <summary>
    /// Is this object considered equal to the supplied one?
    /// </summary>
    /// <param name="p">Object to check</param>
    /// <returns>True if the objects have the same X Y and Z coordinate</returns>
    public bool Equals(Point p)
    {
      if (p == null)
      {
        return false;
      }
      else
      {
        return IsPointEqual(p);
      }
    }

    /// <summary>
    /// Produce a hash code for this object.
    /// </summary>
    /// <returns>A hash code</returns>
    public override int GetHashCode()
    {
      // Equals takes coordinates within a relative tolerance as the same, which keeps only their signs
      var value = X.CompareTo(0d) ^ Y.CompareTo(0d) << 2;
      if (HasZ())
      {
        value = X.CompareTo(0d) ^ Y.CompareTo(0d) << 2 ^ Z.CompareTo(0d) << 4;
      }
      return value;
    }

    /// <summary>
    /// A string representation of this object suitable for display.
    /// </summary>
    /// <returns>A string object</returns>
    public override string ToString()
    {
      return "PointID:" + m_Id + " X:" + X.ToString() + " Y:" + Y.ToString() + " Z:" + Z.ToString() + " Crs:" + m_Crs?.ToString();
    }


    /// <summary>
    /// Compares the number to this instance using the given parameters.
    /// </summary>
    /// <param name="p">A point</param>    
    /// <returns>True if they are equal; false otherwise.</returns>
    private bool IsPointEqual(IPoint p)
    {
      if (!Velroren.Production.Engineering.Model.StandardDomain.DataHelper.AlmostEqual(X, p.X))
      {
        return false;
      }
      if (!Velroren.Production.Engineering.Model.StandardDomain.DataHelper.AlmostEqual(Y, p.Y))
      {
        return false;
      }
      if (!Velroren.Production.Engineering.Model.StandardDomain.DataHelper.AlmostEqual(Z, p.Z))
      {
        return false;
      }
      return true;
    }


    private void Check()
    {
      // Default CrS is WGS84
      m_Crs = CoordinateSystem.GetWgs84();
    }

  } // class
} // namespace
