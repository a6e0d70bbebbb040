/*
 * Extends Point with a replaceable list of attribute values, so one object carries both the point
 * geometry and its fields.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using Velroren.Production.Gis.Data;

#endregion

namespace Velroren.Production.Gis.Shape
{
    #region PointFeature

    /// <summary>
    /// PointFeature: Feature with point geometry and attributes
    /// </summary>
    public class PointFeature : Point, IShapeFeature
    {
        /// <summary>
        /// Starts as an empty list rather than null; the setter can replace it with any list.
        /// </summary>
        private List<FieldValue> _fields = new List<FieldValue>();

        public PointFeature()
        {
            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="point"></param>
        public PointFeature(Point point)
        {
            // Copies the listed Point properties one by one onto this new instance; the attribute
            // list stays empty.
            Category = point.Category;
            Crs = point.Crs;
            Id = point.Id;
            M = point.M;
            Name = point.Name;
            ShapeType = point.ShapeType;
            Type = point.Type;
            X = point.X;
            Y = point.Y;
            Z = point.Z;
            ZLevel = point.ZLevel;
            ZUnit = point.ZUnit;
        }

        public List<FieldValue> FieldValues
        {
            get { return _fields; }
            set { _fields = value; }
        }
    }

    #endregion
}
