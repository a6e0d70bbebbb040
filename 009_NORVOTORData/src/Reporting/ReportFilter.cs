/*
 * Builds a report filter from a stored database object's named attributes, by copying another
 * filter, or from explicit arguments. The attribute-reading constructor gathers text and numeric
 * values in one pass. It then turns the comparison bound into a PropertyValue whose type comes
 * from the stored type name or, failing that, from the moniker. PropertyType is worked out lazily
 * and cached in _propertyType whenever nothing has set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NORVOTOR.Data.Display;
using NORVOTOR.Data.Storage;

namespace NORVOTOR.Data.Reporting
{
    public class ReportFilter : IReportFilter
    {
        /// <summary>
        /// Sentinel meaning no numeric bound was read; a stored bound equal to this value is also
        /// treated as absent, so no BoundValue is built.
        /// </summary>
        private const double NotANumber = -32767d;

        public ReportFilter(DbObject filterObj)
        {
            // Only these attributes are read and any others on the object are ignored; if one
            // appears more than once, the later value in the loop overwrites the earlier one.
            string[] attrNames = { "Name", "TargetType", "DbPath", "Moniker", "Comparison", "BoundValue", "AttributeType" };

            var dataValues = filterObj.Variables
                .Where(od => attrNames.Contains(od.Attribute))
                .Select(od => new { Attribute = od.Attribute,
                                    TextValue = od.TextValue,
                                    NumericValue = od.Value,
                                    Type = od.AttributeType,
                                    Units = od.Units })
                .ToArray();

            string objectType = String.Empty;
            string dbPath = String.Empty;
            double compareValue = NotANumber;
            string valueUnits = String.Empty;
            string valueType = String.Empty;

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
                else if (dv.Attribute == "Comparison")
                    this.CompareType = (CompareType)Convert.ToInt32(dv.NumericValue.GetValueOrDefault());
                else if (dv.Attribute == "BoundValue")
                {
                    compareValue = (null != dv.NumericValue) ? (double)dv.NumericValue : NotANumber;
                    valueUnits = dv.Units;
					valueType = dv.Type;
                }
                else if (dv.Attribute == "AttributeType")
                    _propertyType = PropertyType.FindTypeByName(dv.TextValue, false);
            }

            // This runs after the loop so Moniker is known whatever order the attributes came in;
            // for example, a bound of 5 with an unknown type name takes its type from the moniker.
            if (NotANumber != compareValue)
            {
                var propType = PropertyType.FindTypeByName(valueType, false);
                if (PropertyType.IsNullOrUnknown(propType))
                    propType = ReportVariable.GetPropertyTypeFromMoniker(this.Moniker);

                this.BoundValue = new PropertyValue(compareValue, valueUnits, propType);
            }

            // The location is built even when TargetType or DbPath are absent, in which case both
            // parts are empty strings.
            this.StorageLocation = new DbStorageLocation(objectType, dbPath);
        }

        public ReportFilter(IReportFilter filter)
        {
            this.Name = filter.Name;
            this.Moniker = filter.Moniker;
            this.FilledMoniker = filter.FilledMoniker;
            this.StorageLocation = filter.StorageLocation;
            this.CompareType = filter.CompareType;
            // Only a ReportFilter exposes its cached type; for any other IReportFilter source
            // _propertyType stays null, and the getter later derives it from the copied Moniker.
            var sourceFilter = filter as ReportFilter;
            if (null != sourceFilter)
                _propertyType = sourceFilter._propertyType;
            // A copy of the bound value is taken, so the two filters do not share it. A source
            // with a null BoundValue leaves the copy's BoundValue null.
            this.BoundValue = (null != filter.BoundValue) ? new PropertyValue(filter.BoundValue) : null;
        }

        /// <summary>
        /// Leaves Moniker, FilledMoniker and BoundValue null and CompareType at its default; with
        /// no propType given, PropertyType reads back as Dimensionless because the moniker is
        /// empty.
        /// </summary>
        public ReportFilter(string name, string objectType, string dbPath, PropertyType propType = null)
        {
            this.Name = name;
            this.StorageLocation = new DbStorageLocation(objectType, dbPath);
            this.PropertyType = propType;
        }

        public override string ToString()
        {
            return Name;
        }

        public string Name { get; private set; }
        public string Moniker { get; private set; }
        public string FilledMoniker { get; private set; }

        public DbStorageLocation StorageLocation { get; private set; }
        public CompareType CompareType { get; private set; }
        public PropertyValue BoundValue { get; private set; }

        public PropertyType PropertyType
        {
            get
            {
                // The derived type is cached, so it is computed only once; setting the property to
                // null makes the next read derive it again.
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
