#region Using Directives

using System.Collections.Generic;

using Velroren.Production.Gis.Data;

#endregion

namespace Velroren.Production.Gis.Shape
{
    #region IShapeFeature
    
    /// <summary>
    /// Shape holding attributes
    /// </summary>
    public class ShapeFeature : IShapeFeature
    {

        IShape _shape;

        /// <summary>
        /// Encapsulated Shape
        /// </summary>
        public IShape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        /// <summary>
        /// FieldValues starts as an empty list, but the setter accepts null.
        /// </summary>
        List<FieldValue> _fields = new List<FieldValue>();
        string _id = "Unknown";
        string _name = "UnknownName";
        string _category = "Unknown";


        public ShapeFeature()
        {
            
        }
        public ShapeFeature(IShape shape)
        {
            _shape = shape;
        }

        /// <summary>
        /// Feature field value list
        /// </summary>
        public List<FieldValue> FieldValues
        {
            get { return _fields; }
            set { _fields = value; }
        }


        /// <summary>
        /// Get the encapsulated shape type. 
        /// </summary>
        public ShapeType ShapeType
        {
            get
            {
                if (_shape != null)
                {
                    return _shape.ShapeType;
                }
                return Data.ShapeType.UNKNOWN;
            }
        }

        /// <summary>
        /// Get the encapsulated shape Coordinate System. 
        /// </summary>
        public ICoordinateSystem Crs
        {
            // Crs, IsValid and ZLevel forward to the wrapped shape and throw if no shape has been
            // set. ShapeType instead returns UNKNOWN in that case.
            get
            {
                return _shape.Crs;
            }
            set
            {
                _shape.Crs = value;
            }
        }

        /// <summary>
        /// Check validity.
        /// </summary>
        public bool IsValid()
        {
            return _shape.IsValid();
        }

        /// <summary>
        /// Z level
        /// </summary>
        public int ZLevel
        {
            get { return _shape.ZLevel; }
            set { _shape.ZLevel = value; }
        }

        /// <summary>
        /// Feature identifier.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Feature name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Used on symbolized results to specify symbol to be used from category.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
    }
    #endregion
}
