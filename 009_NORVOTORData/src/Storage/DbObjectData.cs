using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NORVOTOR.Utilities;
using NORVOTOR.Utilities.Numerics;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Storage
{
    /// <summary>
    /// An attribute of a host object.
    /// </summary>
    public class DbObjectData : IBulkInsertable
    {
        /// <summary>
        /// Placeholders follow the column order of _dbParamNames. {1} and {2} are also reused by
        /// updateCmd as its WHERE key.
        /// </summary>
        static private string insertCmd = @"INSERT INTO PetroSIM_ObjectData(CollectionID, ObjectID, Attribute, AttributeType,
    AttributeValue, AttributeTextValue, AttributeUOM, AttributeStatus, OwnerObject, AttachmentName, AttachmentType)
VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10})";

        /// <summary>
        /// Incremented in every constructor and never decremented, so it counts records created,
        /// not records alive.
        /// </summary>
        internal static long Counter = 0;

        public static int MaxTextValueLength = 255;

        // Properties
        /// <summary>
        /// Gets or sets the CollectionID to which this object data record belongs
        /// </summary>
        public long CollectionID { get; internal set; }

        /// <summary>
        /// Gets or sets the ObjectID of the object which owns this data record
        /// </summary>
        public long ObjectID { get; internal set; }

        /// <summary>
        /// Gets the ObjectID of the object which owns this object data, if different from ObjectID; otherwise null.
        /// </summary>
        public long? OwnerObjectID { get; internal set; }

        /// <summary>
        /// Gets or sets the name of the attribute to which this record applies
        /// </summary>
        public string Attribute { get; set; }

        /// <summary>
        /// Gets or sets the type of attribute value (PropertyType name or "String" or "Text" or "Attachment")
        /// </summary>
        public string AttributeType { get; set; }

        private double? _value;
        /// <summary>
        /// Gets or sets the attribute numeric value, or null if not applicable
        /// </summary>
        public double? Value { 
            // Setting a value only fills AttributeType when it is empty, so an explicit type such
            // as a PropertyType name is never overwritten.
            get { return _value; } 
            set {
                _value = value;
                if (_value != null) {
                    if (string.IsNullOrEmpty(AttributeType)) { AttributeType = "Value"; }
                } else { 
                    // Clearing the value while text is present switches the record to "String",
                    // even if it had a numeric type before.
                    if (!string.IsNullOrEmpty(TextValue)) { AttributeType = "String"; }
                }
            } 
        }

        private string _textValue;
        /// <summary>
        /// Gets or sets the attribute text value, or null if not applicable
        /// </summary>
        public string TextValue {
            get { return _textValue; }
            set {
                _textValue = value;
                if (!string.IsNullOrEmpty(_textValue)) {
                    if (string.IsNullOrEmpty(AttributeType)) { AttributeType = "String"; }
                } else {
                    // Empty text on a numeric record is stored as null, and the type is forced
                    // back to "Value". This undoes any PropertyType name set before.
                    if (Value != null) { _textValue = null; AttributeType = "Value"; }
                }
            } 
        }

        private string _units;
        /// <summary>
        /// Gets or sets the units associated with the attribute (null for unitless)
        /// </summary>
        public string Units { 
            get { return _units; } 
            set { 
                _units = value;
                // Units refine the type only while it is still the generic "Value". A type that is
                // already specific is kept even if the units belong to another type.
                if (!string.IsNullOrEmpty(_units) && "Value" == AttributeType) {
                    var type = PropertyType.FindTypeByUnits(_units, false);
                    if (type != null) { AttributeType = type.Name; }
                }
            } 
        }
        
        /// <summary>
        /// Gets or sets the status of the attribute
        /// </summary>
        public AttributeStatus Status { get; set; }

        /// <summary>
        /// If AttributeType is "Attachment", gets or sets the name of the attachment
        /// </summary>
        public string AttachmentName { get; set; }

        /// <summary>
        /// If AttributeType is "Attachment", gets or sets the type of the attachment
        /// </summary>
        public string AttachmentType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the value is kept in its own units rather than converted to the database's units
        /// </summary>
        public bool HasFixedUnits { get; set; }

        public DbObjectData()
        {
            this.CollectionID = -1;
            this.ObjectID = -1;
            // OwnerObjectID starts at -1, not null. Until it is assigned, inserts write -1 into
            // OwnerObject.
            this.OwnerObjectID = -1;
            DbObjectData.Counter++;
            HasFixedUnits = false;
        }

        internal DbObjectData(DataRow row) : this()
        {
            Copy(row); 
        }

        public DbObjectData(string attribute, PropertyValue numericValue, AttributeStatus status = AttributeStatus.Specified)
            : this()
        {
            Attribute = attribute;
            // The order matters: AttributeType is set first so the Value and Units setters keep
            // the PropertyType name instead of falling back to "Value".
            AttributeType = numericValue.Type.Name;
            Value = numericValue.PreferredValue;
            Units = numericValue.PreferredUnits;
            HasFixedUnits = numericValue.HasFixedUnits;
            Status = status;
        }

        public DbObjectData(string attribute, string textValue, AttributeStatus status = AttributeStatus.Specified)
            : this()
        {
            Attribute = attribute;
            // Setting the type first stops the TextValue setter from choosing it. Empty text keeps
            // "String" because Value is still null.
            AttributeType = "String";
            TextValue = textValue;
            Status = status;
        }


        internal void Copy(DbObjectData source)
        {
            // IDs and the owner are not copied, so the copy keeps its own CollectionID, ObjectID
            // and OwnerObjectID. The order of assignments can change AttributeType through the
            // setters.
            Attribute = source.Attribute;
            AttributeType = source.AttributeType;
            Value = source.Value;
            TextValue = source.TextValue;
            Units = source.Units;
            Status = source.Status;
            AttachmentName = source.AttachmentName;
            AttachmentType = source.AttachmentType;
            HasFixedUnits = source.HasFixedUnits;
        }

        public object GetBoxedValue()
        {
            object retval = null;
            // Text attributes box the string, numeric ones box a PropertyValue, and anything else,
            // such as an attachment, gives null.
            if (IsTextAttribute) {
                retval = this.TextValue; 
            } else if (Value != null) {
                var propertyValue = new PropertyValue((double)Value, Units, PropertyTypeName);
                // With the switch on, the display units are pinned to the stored units instead of
                // the user's preferred ones.
                if (CollectionStorage.ApplyDbUnitsToPropertyValues) { propertyValue.PreferredUnits = Units; }
                retval = propertyValue;
            }
            return retval;
        }

        /// <summary>
        /// Returns a PropertyValue from the attribute information in this record, if possible.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">Thrown if the record is a text attribute</exception>
        public PropertyValue GetPropertyValue()
        {
            if (IsTextAttribute) {
                throw new InvalidOperationException(string.Format("Cannot get PropertyValue for text attribute (ObjectID = {0}, Attribute = {1})", ObjectID, Attribute));
            }
            // A record with no numeric value, such as an attachment, gives PropertyValue.Empty
            // rather than throwing.
            if (Value != null) {
                var retval = new PropertyValue((double)Value, Units, PropertyTypeName);
                if (CollectionStorage.ApplyDbUnitsToPropertyValues) { retval.PreferredUnits = Units; } 
                return retval;
            }
            return PropertyValue.Empty;
        }

        /// <summary>
        /// Returns the "Value" of this database record in the database's default units for its attribute type.
        /// </summary>
        /// <param name="unitSet"></param>
        /// <param name="units"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">Thrown if the record contains a "Value" but its attribute type has not been set.</exception>
        public double GetValueInDatabaseUnits(UnitSet unitSet, out string units)
        {
            units = Units;
            if (Value != null) {
                if (string.IsNullOrEmpty(AttributeType)) {
                    throw new InvalidOperationException("AttributeType has not been set");
                }
                // These cases are stored exactly as given: the -32767 empty marker, fixed units,
                // no unit set, and text.
                if (-32767d == Value || HasFixedUnits || unitSet == null || IsTextAttribute) {
                    return (double)Value;
                } else {
                    var val = new PropertyValue((double)Value, Units, PropertyTypeName);
                    // When the unit set has no preferred units for the type, the original value
                    // and units are kept. For example, 100 in "C" stays 100 "C".
                    var status = unitSet.TryGetPreferredUnits(val.Type, out units);
                    if (status) {
                        return val.GetValueInUnits(units);
                    }
                    units = Units;
                    return (double)Value;
                }
            } else {
                // With no value, this returns the -32767 empty marker, while units stays as
                // whatever Units holds.
                return -32767d;
            }
        }

        /// <summary>
        /// Gets a value indicating if this object data record's AttributeType is either "String" or "Text", 
        /// and therefore it holds a text value (not a numeric or complex value).
        /// </summary>
        public bool IsTextAttribute
        {
            get { return (AttributeType == "String" || AttributeType == "Text"); }
        }

        // Private properties
        private string PropertyTypeName
        {
            // A generic "Value" is treated as dimensionless when a PropertyValue is built.
            get { return ("Value" == AttributeType) ? PropertyTypes.Dimensionless.Name : AttributeType; }
        }

        // Database Record Operations
        internal void Copy(DataRow row)
        {
            CollectionID = row.GetLongValue("CollectionID");
            ObjectID = row.GetLongValue("ObjectID");
            OwnerObjectID = row.GetValueOrDefault<long?>("OwnerObject");
            Attribute = row.Field<string>("Attribute");
            AttributeType = row.Field<string>("AttributeType");
            // The order matters: AttributeType is read first, so the Value, TextValue and Units
            // setters only adjust it in the cases they handle.
            Value = row.GetValueOrDefault<double?>("AttributeValue");
            TextValue = row.Field<string>("AttributeTextValue");
            Units = row.Field<string>("AttributeUOM");
            AttachmentName = row.Field<string>("AttachmentName");
            AttachmentType = row.Field<string>("AttachmentType");
            AttributeStatus status;
            // An unreadable status string is ignored and Status keeps its default, so a bad row
            // does not fail the load.
            if (Enum.TryParse<AttributeStatus>(row.Field<string>("AttributeStatus"), true, out status)) {
                Status = status;
            }
        }

        /// <summary>
        /// Returns true if all of the data in other is equivalent to this object
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsEquivalentTo(DbObjectData other)
        {
            // All string fields are compared ignoring case.
            if (0 != string.Compare(Attribute, other.Attribute, true)) { return false; }
            if (0 != string.Compare(AttributeType, other.AttributeType, true)) { return false; }
            // Both values must be present or both absent. For example, 1.0 and 1.0 + 5e-13 count
            // as equal.
            if (Value != null != (other.Value != null)) { return false; }
            if (Value != null && other.Value != null && Math.Abs((double)(Value - other.Value)) > 1e-12) { return false; }
            if (0 != string.Compare(TextValue, other.TextValue, true)) { return false; }
            if (0 != string.Compare(Units, other.Units, true)) { return false; }
            if (Status != other.Status) { return false; }
            if (0 != string.Compare(AttachmentName, other.AttachmentName, true)) { return false; }
            if (0 != string.Compare(AttachmentType, other.AttachmentType, true)) { return false; }
            return true;
        }

        /// <summary>
        /// Returns the SQL command that will insert the current DbObjectData into the database.
        /// </summary>
        /// <param name="targetCxn"></param>
        /// <returns></returns>
        internal string GetSQLInsertCommand(PSDbConnection targetCxn)
        {
            string command = string.Empty;
            // Numeric records are converted to database units before being written. The insert
            // gets the converted units, not Units.
            if (Value != null) {
                string units;
                var val = GetValueInDatabaseUnits(targetCxn.UnitSet, out units);
                command = string.Format(insertCmd,
                    CollectionID,
                    ObjectID,
                    Queries.GetSQLParameter(Attribute),
                    Queries.GetSQLParameter(AttributeType, false, "Value"),
                    targetCxn.ValidateDatum(val),
                    Queries.GetSQLParameter(TextValue),
                    Queries.GetSQLParameter(units),
                    Queries.GetSQLParameter(this.Status.ToString()),
                    OwnerObjectID.HasValue ? OwnerObjectID.Value.ToString() : "NULL",
                    Queries.GetSQLParameter(AttachmentName),
                    Queries.GetSQLParameter(AttachmentType));
            } else {
                // With no value, AttributeValue and AttributeUOM are written as NULL even if Units
                // is set.
                command = string.Format(insertCmd,
                    CollectionID,
                    ObjectID,
                    Queries.GetSQLParameter(Attribute),
                    Queries.GetSQLParameter(AttributeType, false, "String"),
                    "NULL",
                    Queries.GetSQLParameter(TextValue),
                    "NULL",
                    Queries.GetSQLParameter(this.Status.ToString()),
                    OwnerObjectID.HasValue ? OwnerObjectID.Value.ToString() : "NULL",
                    Queries.GetSQLParameter(AttachmentName),
                    Queries.GetSQLParameter(AttachmentType));
            }
            return command;
        }

        /// <summary>
        /// The update matches on ObjectID and an exact Attribute. It rewrites every column,
        /// including the key columns themselves.
        /// </summary>
        static private string updateCmd = @"UPDATE PetroSIM_ObjectData SET CollectionID={0}, ObjectID={1}, Attribute={2}, AttributeType={3},
    AttributeValue={4}, AttributeTextValue={5}, AttributeUOM={6}, AttributeStatus={7}, OwnerObject={8},
    AttachmentName={9}, AttachmentType={10}
WHERE ObjectID={1} AND Attribute={2}";

        /// <summary>
        /// Returns the SQL command that will update the existing DbObjectData (exact match on Attribute) in the database
        /// </summary>
        /// <param name="targetCxn"></param>
        /// <returns></returns>
        internal string GetSQLUpdateCommand(PSDbConnection targetCxn)
        {
            string command = string.Empty;
            if (Value != null) {
                string units;
                var val = GetValueInDatabaseUnits(targetCxn.UnitSet, out units);
                command = string.Format(updateCmd,
                    CollectionID,
                    ObjectID,
                    Queries.GetSQLParameter(Attribute),
                    Queries.GetSQLParameter(AttributeType, false, "Value"),
                    targetCxn.ValidateDatum(val),
                    Queries.GetSQLParameter(TextValue),
                    Queries.GetSQLParameter(units),
                    Queries.GetSQLParameter(this.Status.ToString()),
                    OwnerObjectID.HasValue ? OwnerObjectID.Value.ToString() : "NULL",
                    Queries.GetSQLParameter(AttachmentName),
                    Queries.GetSQLParameter(AttachmentType));
            } else {
                command = string.Format(updateCmd,
                    CollectionID,
                    ObjectID,
                    Queries.GetSQLParameter(Attribute),
                    Queries.GetSQLParameter(AttributeType, false, "String"),
                    "NULL",
                    Queries.GetSQLParameter(TextValue),
                    "NULL",
                    Queries.GetSQLParameter(this.Status.ToString()),
                    OwnerObjectID.HasValue ? OwnerObjectID.Value.ToString() : "NULL",
                    Queries.GetSQLParameter(AttachmentName),
                    Queries.GetSQLParameter(AttachmentType));
            }
            return command;
        }

        /// <summary>
        /// The order must match _dbParamTypes and the indexes filled in CollectionDbParamValues;
        /// the two arrays are paired by position.
        /// </summary>
        private static string[] _dbParamNames = {
            // CollectionID, ObjectID, Attribute, AttributeType, AttributeValue, AttributeTextValue, AttributeUOM, AttributeStatus, OwnerObject, AttachmentName, AttachmentType
            "CollectionID", "ObjectID", "Attribute", "AttributeType", "AttributeValue", "AttributeTextValue", "AttributeUOM", "AttributeStatus", "OwnerObject", "AttachmentName", "AttachmentType"
        };

        private static DbType[] _dbParamTypes = {
            DbType.Int64, DbType.Int64, DbType.String, DbType.String, DbType.Double, DbType.String, DbType.String, DbType.String, DbType.Int64, DbType.String, DbType.String
        };

        #region Overrides

        public string DbTableName
        {
            get { return "PetroSIM_ObjectData"; }
        }

        public string[] DbParamNames { get { return _dbParamNames; } }

        public DbType[] DbParamTypes { get { return _dbParamTypes; } }

        public void CollectDbParamValues(object[] paramValues, UnitSet unitSet)
        {
            // This guards against the parallel name and type arrays drifting apart.
            if (_dbParamNames.Length != _dbParamTypes.Length) {
                throw new InvalidOperationException("DbParamNames array does not have same length as DbParamTypes array.");
            }
            if (paramValues == null || paramValues.Length != _dbParamNames.Length) {
                throw new ArgumentException("Array must have size of " + _dbParamNames.Length, "paramValues");
            }
            string parameterAttributeType = AttributeType;

            object parameterValue = null;
            // A numeric value is sent in database units. Without a value, Units is sent as it is,
            // which differs from the SQL path where units become NULL.
            string parameterUnits = Units;
            if (Value != null) {
                parameterValue = GetValueInDatabaseUnits(unitSet, out parameterUnits);
                if (string.IsNullOrEmpty(parameterAttributeType)) { parameterAttributeType = "Value"; }
            } else {
                if (string.IsNullOrEmpty(parameterAttributeType)) { parameterAttributeType = "String"; }
            }
            paramValues[0] = this.CollectionID;
            paramValues[1] = this.ObjectID;
            paramValues[2] = this.Attribute;
            paramValues[3] = parameterAttributeType;
            paramValues[4] = parameterValue;
            paramValues[5] = this.TextValue;
            paramValues[6] = parameterUnits;
            paramValues[7] = this.Status.ToString();
            // A nullable owner is boxed as null or a long, so a null owner gives a null parameter.
            paramValues[8] = this.OwnerObjectID;
            paramValues[9] = this.AttachmentName;
            paramValues[10] = this.AttachmentType;
        }

        internal static string[] GetDbParamNames()
        {
            return _dbParamNames;
        }

        // Factory methods

        internal static DbObjectData Random(Dictionary<string, string> unitsMap)
        {
            var obj = new DbObjectData();
            PropertyType type = null;
            obj.Attribute = StorageRandomizer.NextAttribute(out type);
            if (type == null) {
                obj.AttributeType = "Value";
                obj.Value = Randomizer.NextDouble(0.0, 100.0);
            } else if (PropertyTypes.Text == type) {
                obj.AttributeType = "String";
                obj.TextValue = Randomizer.NextString();
            } else {
                obj.AttributeType = type.Name;
                // Open-ended type ranges, past ±1e30, are clamped to 0 and 500 so the random draw
                // stays finite.
                double t1 = (type.MinValue > -1e30) ? type.MinValue : 0.0;
                double t2 = (type.MaxValue < 1e30) ? type.MaxValue : 500.0;
                var t = Randomizer.NextDouble(t1, t2);
                string units = null;
                // Map may not exist (it won't if not running the database editor) or type may not be in the map
                if (unitsMap != null && unitsMap.TryGetValue(obj.AttributeType, out units)) {
                    // Check that the units are valid for this propertyw type
                    if (type.ValidateUnits(units)) {
                        // The value is converted from internal units into the mapped units so that
                        // Value and Units agree. Invalid or unmapped units keep the internal
                        // units.
                        obj.Value = type.InternalToDisplay(t, units);
                        obj.Units = units;
                    } else {
                        obj.Value = t;
                        obj.Units = type.InternalUnits;
                    }
                } else {
                    obj.Value = t;
                    obj.Units = type.InternalUnits;
                }
            }
            obj.Status = Randomizer.NextBoolean() ? AttributeStatus.Calculated : AttributeStatus.Specified;
            return obj;
        }

        public override string ToString()
        {
            if (IsTextAttribute) {
                return (string.IsNullOrEmpty(TextValue)) ? Attribute + " = <empty>" : Attribute + " = " + TextValue; 
            } else if (AttributeType == "Attachment") {
                if (string.IsNullOrEmpty(AttachmentName)) { return Attribute + " = <null>"; }
                return (string.IsNullOrEmpty(AttachmentType)) ? Attribute + " = " + AttachmentName : Attribute + " = " + AttachmentName + " (" + AttachmentType + ")";
            } else {
                // -32767 is shown as empty, in the same way as a missing value.
                if (!Value.HasValue || Value.Value == -32767d) { return Attribute + " = <empty>"; }
                return (string.IsNullOrEmpty(Units)) ? Attribute + " = " + Value.Value : Attribute + " = " + Value.Value + " " + Units;
            }
        }

        #endregion
    }
}
