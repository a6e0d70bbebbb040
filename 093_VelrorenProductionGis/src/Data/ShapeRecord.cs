using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Shape;


namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Generic Record.
    /// </summary>
    public class ShapeRecord : Record, IShapeRecord, IExtent , ICloneable
    {
        #region >> Class Level Variables <<
        /// <summary>
        /// Underlying field that links to shape.
        /// </summary>
        IField _shapeField = null;

        /// <summary>
        /// Coordinate system.
        /// </summary>
        ICoordinateSystem _crs = null;

        /// <summary>
        /// Singaure name.
        /// </summary>
        private static string _theSignature = "ShapeRecord: ";

        /// <summary>
        /// Points, lines etc. type of record.
        /// </summary>
        ShapeType _shapeTypeRecord;

        /// <summary>
        /// Does it have z info.
        /// </summary>
        bool _zaware = false;

        /// <summary>
        /// Does it have measurement.
        /// </summary>
        bool _maware = false;

        /// <summary>
        /// Maximum value on x axis.
        /// </summary>
        double _maxx = MAXDEFAULT;

        /// <summary>
        /// Minimum value on x axis.
        /// </summary>
        double _minx = MINDEFAULT;

        /// <summary>
        /// Maximum y starts at negative infinity, so the first point replaces it.
        /// </summary>
        double _maxy = MAXDEFAULT;

        /// <summary>
        /// Min value on y axis.
        /// </summary>
        double _miny = MINDEFAULT;

        /// <summary>
        /// Extent.
        /// </summary>
        IExtent _extent = new Extent();
        #endregion

        /// <summary>
        /// Point, Line or Polygon type ShapeType
        /// </summary>
        ShapeType _shapeType = ShapeType.POINT;

        /// <summary>
        /// Reference to default Minx value.
        /// </summary>
        public static double MINDEFAULT = Double.PositiveInfinity;

        /// <summary>
        /// Reference to default Maxx value.
        /// </summary>
        public static double MAXDEFAULT = Double.NegativeInfinity;


        /// <summary>
        /// Default constructor.
        /// </summary>       
        public ShapeRecord()
        {            
        }

        
        /// <summary>
        /// Default constructor.
        /// </summary>       
        public ShapeRecord(ShapeType shapeType, bool measured)
        {
            // This is only the requested type. The reported ShapeType is set when a shape value is
            // stored.
            this._shapeTypeRecord = shapeType;
            this._maware = measured;
        }

        /// <summary>
        /// Add field.
        /// </summary>
        /// <param name="field"></param>
        public void AddField(Field field)
        {
            // This overload takes Field and is not an override. Calls made through an IField
            // reference reach Record.AddField and skip shape-field tracking.
            base.AddField(field);
            // If several SHAPE fields are added, the last one becomes the shape field.
            if (field.Type == FieldType.SHAPE)
            {
                this._shapeField = field;
            }
        }




    
        /// <summary>
        /// Set the provided value for the given field in this record.        
        /// </summary>
        /// <param name="field">Field where value needs to be set.</param>
        /// <param name="value">Value for the field.</param>
        public  void SetValue(IField field, object value)
        {
            if (field != null)
            {
                // This hides Record.SetValue rather than overriding it. Calls through a Record or
                // IRecord reference store the value but leave the extent and shape type unchanged.
                base.SetValue(field, value);                
                
                if (field.Type == FieldType.SHAPE)
                {
                    this._shapeField = field;              
                    // A value that is not an IShape is stored without touching the extent,
                    // coordinate system or shape type.
                    IShape s = value as IShape;
                    if (s != null)
                    {
                        // The first shape's coordinate system is kept, but the point branch below
                        // overwrites it with each point's own.
                        if (this._crs == null)
                        {
                            this._crs = s.Crs;
                        }

                        if (s is Point)
                        {
                            Point p = s as Point;
                            if (p != null)
                            {
                                double x = p.X;
                                double y = p.Y;
                                double z = p.Z;
                                this._crs = p.Crs;

                                // The reset comes first, so the extent covers only this point and
                                // not a union with the previous shape. For example, (2, 7) gives x
                                // 2..2 and y 7..7.
                                this.ResetExtent();
                                this.UpdateExtent(x, y, z);

                                // Check if point is requested as 3d
                                if (_shapeTypeRecord == ShapeType.POINT3D)
                                {
                                    _shapeType = ShapeType.POINT3D;
                                    _zaware = true;
                                    if (!p.HasZ())
                                    {
                                        // This changes the point object that was passed in, not a
                                        // copy made here.
                                        p.Z = 0;
                                    }

                                    if (this._maware)
                                    {
                                        if (!p.HasM())
                                        {
                                            p.M = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a POINT3D request, a point with Z is still typed
                                    // POINT3D, but ZAware is not set on this path.
                                    _shapeType = ShapeType.POINT;
                                    if (p.HasZ())
                                    {
                                        _shapeType = ShapeType.POINT3D;
                                    }
                                }
                            }
                        }
                        else if (s is PolyLine)
                        {
                            PolyLine line = s as PolyLine;
                            // The line's own extent replaces the record's extent.
                            this.ResetExtent();
                            this.UpdateExtent(line.Extent);

                            _shapeType = ShapeType.POLYLINE;
                            if (line.HasZ())
                            {
                                _shapeType = ShapeType.POLYLINE3D;
                                _zaware = true;
                                 
                            }
                        }
                        else if (s is Polygon)
                        {
                            Polygon polygon = s as Polygon;
                            this.ResetExtent();
                            this.UpdateExtent(polygon.Extent);

                            _shapeType = ShapeType.POLYGON;
                            if (polygon.HasZ())
                            {
                                _shapeType = ShapeType.POLYGON3D;
                                _zaware = true;
                            }

                        }
                        else
                        {

                            // Shape Type not found
                            throw new Exception(_theSignature + " Geometry not implemented!");
                        }
                    }
                }
            }
        }
        
        #region Z/M Attributes
        /// <summary>
        /// Does it have measurement.
        /// </summary>
        public bool Measured
        {
            get
            {
                return this._maware;
            }
            set
            {
                this._maware = value;
            }
        }
      
        /// <summary>
        /// Does it have Z
        /// </summary>
        public bool ZAware
        {
            get
            {
                return this._zaware;
            }
            set
            {
                this._zaware = value;
            }
        }
        #endregion
        #region << Shape >>

        public bool isPoint()
        {
            bool retvalue = false;
            // Only POINT counts. A POINT3D record returns false.
            if (_shapeType == ShapeType.POINT)
            {
                retvalue = true;
            }
            return retvalue;
        }

        
        /// <summary>
        /// Gets the extent of the shape.
        /// </summary>        
        public IExtent Extent
        {
            get
            {
                return _extent;
            }

        }
        
          /// <summary>
        /// Update the extent for the provided extent.
        /// </summary>
        /// <param name="extent">Extent used to update the extent.</param>
        private void UpdateExtent(IExtent extent)
        {
            if (extent != null)
            {
                if (extent.Maxx > _maxx)
                {
                    _maxx = extent.Maxx;
                }

                if (extent.Minx < _minx)
                {
                    _minx = extent.Minx;
                }

                if (extent.Maxy > _maxy)
                {
                    _maxy = extent.Maxy;
                }

                if (extent.Miny < _miny)
                {
                    _miny = extent.Miny;
                }

                setExtent();
            }
        }

        private void setExtent()
        {
            // This uses the coordinate system held at the moment of the call.
            _extent = new Extent(_crs, _minx, _miny, _maxx, _maxy);
        }

        private void UpdateExtent(double x, double y, double z)
        {

            if (x > _maxx)
            {
                _maxx = x;
            }

            if (x < _minx)
            {
                _minx = x;
            }

            if (y > _maxy)
            {
                _maxy = y;
            }

            if (y < _miny)
            {
                _miny = y;
            }
            setExtent();
        }

        /// <summary>
        /// Reset the extent values.
        /// </summary>
        private void ResetExtent()
        {
            _maxx = MAXDEFAULT;
            _minx = MINDEFAULT;
            _maxy = MAXDEFAULT;
            _miny = MINDEFAULT;
            setExtent();
        }
        #endregion

        #region << IShapeRecord >>

        /// <summary>
        /// Underlying field that links to shape.
        /// </summary>
        public IField ShapeField
        {
            get
            {
                return _shapeField;
            }
        }

        /// <summary>
        /// Set the value for the shape in shape record.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static ShapeRecord UpdateShapeRecord(ShapeRecord result
            ,ShapeRecord first, ShapeRecord second)
        {
            IField field = first.ShapeField;
            // Both records must hold point shapes in their shape fields. A missing shape value
            // makes the ShapeType read throw NullReferenceException.
            object s1 = first.GetValue(field) as IShape;            
            IShape shape1 = s1 as IShape;            
            if ((shape1.ShapeType == ShapeType.POINT) || (shape1.ShapeType == ShapeType.POINT3D))
            {
                Point p1 = (Point)s1;
                

                // The second record is read through its own shape field, which may be a different
                // field from the first record's.
                field = second.ShapeField;
                object s2 = second.GetValue(field) as IShape;
                IShape shape2 = s2 as IShape;
                
                if ((shape2.ShapeType == ShapeType.POINT) || (shape2.ShapeType == ShapeType.POINT3D))
                {
                    Point p2 = (Point)s2;

                    // Create a new PolyLine.
                    PolyLine line = new PolyLine();
                    line.AddPoint(p1);
                    line.AddPoint(p2);

                    // Update the result.
                    result.SetValue(result._shapeField,
                        line);
                    // If result has no shape field, SetValue skips the null field and result comes
                    // back unchanged.
                    return result;
 
                    
                }
                else
                {
                    throw new Exception(ShapeRecord._theSignature + "--> UpdateShapeRecord ... [To Point] Cannot create a line with shape type as " + shape1.ShapeType);
                }
            }
            else
            {
                throw new Exception(ShapeRecord._theSignature + "--> UpdateShapeRecord ... [From Point] Cannot create a line with shape type as " + shape1.ShapeType);
            }
            
        }

        #endregion << IShapeRecord >>

        #region << Shape >>


        /// <summary>
        /// Gets or sets the lower left corrdinate of the Line.
        /// </summary>
        public IPoint LowerLeft
        {
            get
            {
                return _extent.LowerLeft;
            }
            set
            {
                _extent.LowerLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets the lower right corrdinate of the Line.
        /// </summary>
        public IPoint LowerRight
        {
            get
            {
                return _extent.LowerRight;
            }
            set
            {
                _extent.LowerRight = value;
            }
        }

        /// <summary>
        /// Gets or sets the upper right corrdinate of the Line.
        /// </summary>
        public IPoint UpperRight
        {
            get
            {
                return _extent.UpperRight;
            }
            set
            {
                _extent.UpperRight = value;
            }
        }


        /// <summary>
        /// Gets or sets the upper left corrdinate of the Line.
        /// </summary>
        public IPoint UpperLeft
        {
            get
            {
                return _extent.UpperLeft;
            }
            set
            {
                _extent.UpperLeft = value;
            }
        }

        /// <summary>
        /// Get the shape type.
        /// </summary>
        public ShapeType ShapeType
        {
            get
            {
                return  _shapeType;
            }
            set
            {
                // Setting this changes only how the next point value is classified. The getter
                // keeps reporting the last detected type.
                _shapeTypeRecord = value;
            }
        }

        /// <summary>
        /// Coordinate system definition for the shape.
        /// </summary>
        public ICoordinateSystem Crs
        {
            get
            {
                return _crs;
            }
            set
            {
                _crs = value;
            }
        }

        /// <summary>
        /// Check to see if the extent is a valid extent.        
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            bool retval = true;
            IExtent extent = this.Extent;
            if(extent == null)
            {
                retval = false;
            }
            else
            {
                retval = extent.IsValid();
            }

            return retval;
        }

        /// <summary>
        /// Get a valid extent.        
        /// </summary>
        public IExtent ValidExtent
        {
            get
            {
                if (IsValid())
                {
                    return this.Extent;
                }
                else
                {
                    return Utilities.GeneralMapUtilities.AdjustExtent(Extent);                         
                }
            }
        }
        #endregion << Shape >>

        /// <summary>
        /// Field collection.
        /// </summary>
        public  List<IField> Fields
        {
            get { return _fields; }
        }

        #region << ICloneable Members >>

        /// <summary>
        /// Clone this record.
        /// </summary>
        /// <returns>Returns a cloned copy of this record.</returns>
        public Object Clone()
        {
            // Copy the fields from this record into a new record.
            ShapeRecord newRecord = new ShapeRecord(_shapeTypeRecord, _maware);
            // Fields are cloned first so values attach to the new field objects. The requested
            // type, measured flag, coordinate system, Z state, shape type and ZLevel are carried
            // over as well.
            foreach (Field f in _fields)
			{
                Field fc = f.Clone() as Field;
                newRecord.AddField(fc);
			}

            foreach (IField f in _fields)
            {
                //Copy all the field , deep clone for shape
                object value = GetValue(f);

                // The cloned field is found by name in the new record.
                IField fnew = newRecord.FindField(f.Name);
                if (f.Type == FieldType.SHAPE)
                {
                    // A cloneable shape is copied, and storing it recomputes the copy's extent.
                    // Other values are shared by reference.
                    System.ICloneable c = (object)value as ICloneable;
                    if (c != null)
                    {
                        object cnew = c.Clone();
                        newRecord.SetValue(fnew, cnew);
                    }
                    else 
                    {
                        newRecord.SetValue(fnew, value);
                    }
                }
                else
                {
                    newRecord.SetValue(fnew, value);
                }
            }
            newRecord._crs = _crs;
            newRecord._zaware = _zaware;
            newRecord._shapeType = _shapeType;
            newRecord._zLevel = _zLevel;
            return newRecord;
        }

        #endregion << ICloneable Members >>

        /// <summary>
        /// Minimum x boundary.
        /// </summary>
        public double Minx
        {
            // The bound setters do not rebuild Extent.
            get { return _minx; }
            set { _minx = value; }
            
        }
        
        /// <summary>
        /// Minimum y boundary.
        /// </summary>
        public double Miny
        {
            get { return _miny; }
            set { _miny = value; }
        }

		/// <summary>
        /// Maximum x boundary.
        /// </summary>
        public double Maxx
        {
            get { return _maxx; }
            set { _maxx = value; }
            
        }
        
        /// <summary>
        /// Maximum  y boundary.
        /// </summary>
        public double Maxy
        {
            get { return _maxy; }
            set { _maxy = value; }
        }

        #region >> z level <<
        /// <summary>
        /// Z Level.
        /// </summary>
        int _zLevel = -1;
        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }
        #endregion << z level

    }
}
