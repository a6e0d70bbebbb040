/*
 * Reads a chart variable from a stored database object's named attributes: its name, storage
 * location, moniker, array flag, the object it is keyed on and an optional property type. The key
 * is a one-element list, and its column is always named "Object". When no type was stored,
 * PropertyType is derived from the moniker and then cached.
 */
using System;
using System.Collections.Generic;

using NORVOTOR.Data.Display;
using NORVOTOR.Data.Storage;

using System.Linq;

namespace NORVOTOR.Data.Reporting
{
    public class TrendedVariable : IChartVariable
    {
        /// <summary>
        /// Shared by every instance and returned directly by KeyColumns, so all callers see the
        /// same array.
        /// </summary>
        private static readonly string[] _keySchema = { "Object" };

        public TrendedVariable(DbObject varObj)
        {
            // Only text values are read; attributes outside this list are ignored, and a repeated
            // attribute keeps its last value.
            string[] attrNames = { "Name", "TargetType", "DbPath", "Moniker", "IsArray", "Object", "AttributeType" };

            var dataValues = varObj.Variables
                .Where(od => attrNames.Contains(od.Attribute))
                .Select(od => new { Attribute = od.Attribute,
                                    TextValue = od.TextValue })
                .ToArray();

            string objectType = String.Empty;
            string dbPath = String.Empty;

            foreach (var dv in dataValues)
            {
                if (dv.Attribute == "Name")
                    this.Name = dv.TextValue;
                else if (dv.Attribute == "TargetType")
                    objectType = dv.TextValue;
                else if (dv.Attribute == "DbPath")
                    dbPath = dv.TextValue;
                else if (dv.Attribute == "Moniker")
                {
                    this.Moniker = dv.TextValue;
                    this.FilledMoniker = this.Moniker;
                }
                else if (dv.Attribute == "IsArray")
                {
                    bool isArray;
                    // Text that does not parse as a boolean leaves IsArray false.
                    if (bool.TryParse(dv.TextValue, out isArray))
                        this.IsArray = isArray;
                }
                else if (dv.Attribute == "Object")
                    this.Key = new[] { dv.TextValue };
                else if (dv.Attribute == "AttributeType")
                    _propertyType = PropertyType.FindTypeByName(dv.TextValue, false);
            }

            // A missing TargetType or DbPath becomes an empty string in the location.
            this.StorageLocation = new DbStorageLocation(objectType, dbPath);
        }

        public override string ToString()
        {
            return FullName;
        }

        public string Name { get; private set; }
        public string FullName { get { return this.GetDefaultFullName(); } }
        public string Moniker { get; private set; }
        public string FilledMoniker { get; private set; }
        public DbStorageLocation StorageLocation { get; private set; }

        public bool IsArray { get; private set; }
        public IList<string> KeyColumns { get { return _keySchema; } }
        public IList<string> Key { get; private set; }

        public PropertyType PropertyType
        {
            get
            {
                // The derived type is cached after the first read; assigning null makes the next
                // read derive it again from the moniker, or give Dimensionless when the moniker is
                // empty.
                if (null == _propertyType)
                    _propertyType = String.IsNullOrEmpty(Moniker)
                        ? PropertyTypes.Dimensionless
                        : ReportVariable.GetPropertyTypeFromMoniker(this.Moniker);

                return _propertyType;
            }
            set
            {
                _propertyType = value;
            }
        }

        private PropertyType _propertyType;

    }
}
