using System;
using System.Collections.Generic;
using System.Data;
using NORVOTOR.Data.Display;
using NORVOTOR.Utilities.Numerics;

namespace NORVOTOR.Data.Storage
{
	#region DbCollectionData class
	/// <summary>
	/// Represents a single collection data entry
	/// </summary>
	public class DbCollectionData : IBulkInsertable
	{
		private double? _value;
		private string _textValue;

		#region Public properties, simple

		/// <summary>
		/// Gets the unique identifier of a collection to which the data belongs, or -1 if the collection ID has not been set.
		/// </summary>
		public long CollectionID { get; internal set; }

		/// <summary>
		/// Gets or sets the name of the attribute.
		/// </summary>
		public String Attribute { get; set; }

		/// <summary>
		/// Gets or sets the name of the attribute type/
		/// </summary>
		public String AttributeType { get; set; }

		/// <summary>
		/// Gets numeric value for this collection data (may be null).  The numeric value is for a
		/// numeric attribute (i.e. one with type "Value" or a matching type, such as "MolecularWeight").
		/// </summary>
		public double? Value
		{
			get { return _value; }
			set
			{
				_value = value;
				// Assigning a number only fills in "Value" when no type has been set yet, so an
				// explicit type such as a property type name is kept.
				if (_value != null && String.IsNullOrEmpty(AttributeType))
				{
					AttributeType = "Value";
				}
				else if (_value == null && !String.IsNullOrEmpty(TextValue))
				{
					AttributeType = "String";
				}
			}
		}

		/// <summary>
		/// Gets or sets the text value of this collection data (may be null or empty).  Intended to be used together with
		/// attribute type "String" or "Text", however, the numeric value will override the text value. I.e. if the Value is set,
		/// then the TextValue will be set to null.
		/// </summary>
		public string TextValue
		{
			get { return _textValue; }
			set
			{
				_textValue = value;
				if (!String.IsNullOrEmpty(_textValue) && String.IsNullOrEmpty(AttributeType))
				{
					AttributeType = "String";
				}
				else if ((String.IsNullOrEmpty(_textValue) && Value != null))
				{
					_textValue = null;
					AttributeType = "Value";
				}
			}
		}

		/// <summary>
		/// Gets or sets the database units for this datum, which is not necessarily the same as the display units (in UI).
		/// Typically, would not need to use the DbUnits, however, can be useful with importing data from an external file via a steady
		/// conversion factor.
		/// </summary>
		public string Units { get; set; }

		/// <summary>
		/// Gets or sets an enumeration describing the status of the attribute, specified, calculated, or unknown.
		/// </summary>
		public AttributeStatus Status { get; set; }

		/// <summary>
		/// Gets or sets a flag that specifies whether the value is converted when user changes the unit set.
		/// </summary>
		public bool HasFixedUnits { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs an empty DbCollectionData object.
		/// </summary>
		public DbCollectionData()
		{
			// -1 marks an entry not yet attached to a collection.
			CollectionID = -1;
			HasFixedUnits = false;
		}

		/// <summary>
		/// Constructs a DbCollection datum from an attribute, PropertyValue, and a status property.
		/// </summary>
		/// <param name="attribute"></param>
		/// <param name="numericValue"></param>
		/// <param name="status"></param>
		public DbCollectionData(string attribute, PropertyValue numericValue, AttributeStatus status = AttributeStatus.Specified) :
			this()
		{
			Attribute = attribute;
			// AttributeType is set before Value so the Value setter does not overwrite it with
			// "Value".
			AttributeType = numericValue.Type.Name;
			Value = numericValue.PreferredValue;
			Units = numericValue.PreferredUnits;
			HasFixedUnits = numericValue.HasFixedUnits;
			Status = status;
		}

		/// <summary>
		/// Constructs a DbCollectionData object to describe a text based attribute.
		/// </summary>
		/// <param name="attribute"></param>
		/// <param name="textValue"></param>
		/// <param name="status"></param>
		public DbCollectionData(string attribute, string textValue, AttributeStatus status = AttributeStatus.Specified):
			this()
		{
			Attribute = attribute;
			// Set before TextValue so the setter keeps "String" rather than deciding the type
			// itself.
			AttributeType = "String";
			TextValue = textValue;
			Status = status;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns a boxed value of the collection data.  If the attribute is a text attribute, then retruns either the 
		/// TextValue, or null if TextValue is empty/null.  If the attribute is a numeric attribute, then in case where Value does not have
		/// a numeric value, null is returned.  Otherwise a boxed PropertyValue object is returned.  In that case, as DbCollectionData does not
		/// record any information about units, the PreferredUnits property of the PropertyValue object is set to null, unless 
		/// CollectionStorage.ApplyDbUnitsToPropertyValues is true, in which case the PreferredUnits is set to DbCollectionData.Units.
		/// </summary>
		/// <returns></returns>
		public object GetBoxedValue()
		{
			object outObj = null;

			// Check for text attributes
			if (IsTextAttribute)
			{
				outObj = TextValue;
			}
			else if (Value != null)
			{
				PropertyValue pv = new PropertyValue(Value.Value, Units, PropertyTypeName);
				if (CollectionStorage.ApplyDbUnitsToPropertyValues)
				{
					pv.PreferredUnits = Units;
				}
				outObj = pv;
			}

			return outObj;
		}

		/// <summary>
		/// Returns the attribute value as a PropertyValue object.  If the attribute is a text attribute, an InvalidOperationException is thrown.
		/// If the attribute value is empty, then an empty PropertyValue object is returned.
		/// Otherwise, as DbCollectionData does not record any information about units, the PreferredUnits property of the 
		/// PropertyValue object is set to null, unless CollectionStorage.ApplyDbUnitsToPropertyValues is true, in which case the 
		/// PreferredUnits is set to DbCollectionData.Units.
		/// </summary>
		/// <returns></returns>
		public PropertyValue GetPropertyValue()
		{
			if (IsTextAttribute)
			{
				throw new InvalidOperationException(String.Format("Cannot get PropertyValue for text attribute (CollectionID = {0}, Attribute = {1})", CollectionID, Attribute));
			}

			if (Value != null)
			{
				PropertyValue pv = new PropertyValue(Value.Value, Units, PropertyTypeName);
				if (CollectionStorage.ApplyDbUnitsToPropertyValues)
				{
					pv.PreferredUnits = Units;
				}
				return pv;
			}
 
			return PropertyValue.Empty;
		}

		/// <summary>
		/// For numeric attributes, returns a double value for this collection datum in the database units (Units).  If the database units are not found in <code>UnitSet</code>, then
		/// the original database units are used, and the original database unit value for the value is returned.  If the UnitSet is null, then the database units are used.
		/// </summary>
		/// <param name="unitSet">(Optional) the unit set used to get the database values, or null if the original database units should be used</param>
		/// <param name="units">The units corresponding to the numeric value in formatted database units.</param>
		/// <returns></returns>
		public double GetValueInDatabaseUnits(UnitSet unitSet, out string units)
		{
			units = Units;

			if (Value != null)
			{
				if (String.IsNullOrEmpty(AttributeType))
				{
					throw new InvalidOperationException("AttributeType has not been set");
				}

				// If this attribute is an attribute without units, text based, or if the null,
				// just return the stored value and stored units
				if (-32767d == Value.Value || HasFixedUnits || unitSet == null || IsTextAttribute)
				{
					return Value.Value;
				}
									 
				// Do the conversion, if necessary.
				PropertyValue val = new PropertyValue(Value.Value, Units, PropertyTypeName);
				if (unitSet.TryGetPreferredUnits(val.Type, out units))
				{
					// For example, a value stored in one unit of the type is converted to the unit
					// set's preferred unit, and units now names that preferred unit.
					return val.GetValueInUnits(units);
				}
				else
				{
					// The out parameter may have been overwritten by the failed lookup, so it is
					// reset to the stored units to keep value and units consistent.
					units = Units;
					return Value.Value;
				}
			}

			// No numeric value: callers get the -32767 sentinel rather than an exception, with
			// units left as the stored Units.
			return -32767d;
		}

		/// <summary>
		/// True iff the AttributeType corresponds to type "String".  Should use this method to determine if the attribute is 
		/// a text attribute.  If so, the attribute property (i.e. the property used in ExcelReport templates) is bound to the 
		/// TextValue property of the DbCollectionData object, rather than the PropertyValue object.
		/// </summary>
		public bool IsTextAttribute { get { return AttributeType == "String" || AttributeType == "Text"; } }

		#endregion

		#region Private methods, properties

		/// <summary>
		/// Gets the internal property type name for the value attribute
		/// </summary>
		private string PropertyTypeName { get { return "Value".Equals(AttributeType) ? PropertyTypes.Dimensionless.Name : AttributeType; } }

		#region Verify methods

		/// <summary>
		/// Returns true if this has the same data as <code>other</code>, or false otherwise.
		/// </summary>
		public bool IsEquivalentTo(DbCollectionData other)
		{
			// Attribute, type, text and units compare case-insensitively; Status must match
			// exactly.
			if (String.Compare(Attribute, other.Attribute, true) != 0) return false;
			if (String.Compare(AttributeType, other.AttributeType, true) != 0) return false;

			// Both must be null or both non-null; the tolerance check below only runs when both
			// hold numbers.
			if (Value != null != (other.Value != null)) return false;
			if (Value != null && other.Value != null)
			{
				// Absolute tolerance of 1e-12, so large stored values need to match almost
				// exactly.
				if (Math.Abs(Value.Value - other.Value.Value) > 1.0e-12) return false;
			}

			if (String.Compare(TextValue, other.TextValue, true) != 0) return false;
			if (String.Compare(Units, other.Units, true) != 0) return false;
			if (Status != other.Status) return false;

			return true;
		}


		#endregion

		#endregion

		#region SQL stuff

		/// <summary>
		/// Generates an SQL query that inserts this collection data entry into PetroSIM_CollectionData table in specified database.
		/// </summary>
		/// <param name="targetCxn"></param>
		/// <returns></returns>
		internal string GetSQLInsertCommand(PSDbConnection targetCxn)
		{
			string cmd = String.Empty;

			// Numeric entries are converted into the target connection's unit set, so the stored
			// value and AttributeUOM follow that set, and the formatted units argument names the
			// converted units.
			if (Value != null)
			{
				// Get the database units version of the value
				string units;
				double values = GetValueInDatabaseUnits(targetCxn.UnitSet, out units);

				cmd = String.Format(insertCmd, CollectionID, Queries.GetSQLParameter(Attribute),
					Queries.GetSQLParameter(AttributeType, false, "Value"), targetCxn.ValidateDatum(values), Queries.GetSQLParameter(TextValue),
					Queries.GetSQLParameter(units), Queries.GetSQLParameter(Status.ToString()));
			}
			else
			{
				// Text entries write NULL for both the numeric value and the unit columns.
				cmd = String.Format(insertCmd, CollectionID, Queries.GetSQLParameter(Attribute),
					Queries.GetSQLParameter(AttributeType, false, "String"), "NULL", Queries.GetSQLParameter(TextValue, false),
					"NULL", Queries.GetSQLParameter(Status.ToString()));
			}

			return cmd;
		}

		#endregion

		#region IBulkInsertable interface implementation

		/// <summary>
		/// Gets the name of the database table into which bulk inserts will occur
		/// </summary>
		public string DbTableName
		{
			get { return "PetroSIM_CollectionData"; }
		}

		private static string insertCmd =
			"INSERT INTO PetroSIM_CollectionData(CollectionID, Attribute, AttributeType,"+Environment.NewLine+
			"    AttributeValue, AttributeTextValue, AttributeUOM, AttributeStatus)"+Environment.NewLine+
			"VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6})";

		/// <summary>
		/// Index i here pairs with _dbParamTypes[i] and with paramValues[i] in
		/// CollectDbParamValues, so reordering one array means reordering all three.
		/// </summary>
		private static string[] _dbParamNames = new string[]
				{
					"CollectionID", "Attribute", "AttributeType", "AttributeValue", "AttributeTextValue", "AttributeUOM", "AttributeStatus"
				};

		private static DbType[] _dbParamTypes = new DbType[]
				{
					DbType.Int64, DbType.String, DbType.String, DbType.Double, DbType.String, DbType.String, DbType.String
				};

		/// <summary>
		/// Gets the names of database parameters in the order in which the corresponding values should appear in the array 
		/// when <code>CollectDbParamValues</code> is called.
		/// </summary>
		public string[] DbParamNames { get { return _dbParamNames; } }

		/// <summary>
		/// Gets the database types corresponding to the entries in <code>DbParamNames</code>.  The database type must correspond to the data type required
		/// by the database, on a row by row basis.
		/// </summary>
		public DbType[] DbParamTypes { get { return _dbParamTypes; } }

		/// <summary>
		/// Collects values for database parameters in the order in which they are returned by <code>DbParamNames</code>.  The parameter
		/// object inserted into the array at any given position is required to correspond to the type specified in <code>DbParamTypes</code>.
		/// </summary>
		/// <param name="unitSet">The unit set used for retrieving the internal values.  May be null, in which case, the internal values are returned in the database units.</param>
		public void CollectDbParamValues(object[] paramValues, UnitSet unitSet)
		{
			// Guards the pairing of parameter names and types, which must have equal length for
			// bulk loading.
			if (_dbParamNames.Length != _dbParamTypes.Length)
			{
				throw new InvalidOperationException("DbParamNames array does not have same length as DbParamTypes array.");
			}

			// The caller owns the array and reuses it per row; it must have exactly one slot per
			// parameter.
			if (paramValues == null || paramValues.Length != _dbParamNames.Length)
			{
				throw new ArgumentException("Array must have size of " + _dbParamNames.Length, "paramValues");
			}

			// Missing types are defaulted locally for the row only; the entry's own AttributeType
			// is left unchanged.
			String attrType = AttributeType;
			object value = null;
			string units = Units;
			if (Value != null)
			{
				// The converted value and its matching units are written together so the row stays
				// self-consistent.
				value = GetValueInDatabaseUnits(unitSet, out units);
				if (String.IsNullOrEmpty(attrType)) attrType = "Value";
			}
			else
			{
				if (String.IsNullOrEmpty(attrType)) attrType = "String";
			}

			paramValues[0] = CollectionID;
			paramValues[1] = Attribute;
			paramValues[2] = attrType;
			// Stays null for text entries so the numeric column receives a null.
			paramValues[3] = value;
			paramValues[4] = TextValue;
			paramValues[5] = units;
			paramValues[6] = Status.ToString();
		}

		#endregion

		#region Random

		internal static DbCollectionData Random(Dictionary<String, string> unitsMap)
		{
			DbCollectionData d = new DbCollectionData();
			PropertyType pType = null;
			d.Attribute = StorageRandomizer.NextAttribute(out pType);

			if (pType == null)
			{
				d.AttributeType = "Value";
				d.Value = Randomizer.NextDouble(0, 100);
			}
			else if (PropertyTypes.Text == pType)
			{
				d.AttributeType = "String";
				d.TextValue = Randomizer.NextString();
			}
			else
			{
				d.AttributeType = pType.Name;
				// Type bounds at or beyond ±1e30 are treated as unbounded and replaced with 0 and
				// 500 to keep random values finite.
				double min = pType.MinValue > -1.0e+30 ? pType.MinValue : 0;
				double max = pType.MaxValue < 1.0e+30 ? pType.MaxValue : 500;
				double val = Randomizer.NextDouble(min, max);
                string newUnits = null;
				// When a unit is mapped for this type, the internal value is converted into that
				// unit and stored with it; otherwise it is stored in the type's internal units.
				if (unitsMap != null && unitsMap.TryGetValue(d.AttributeType, out newUnits))
				{
					d.Value = pType.InternalToDisplay(val, newUnits);
				    d.Units = newUnits;
				}
				else
				{
				    d.Value = val;
				    d.Units = pType.InternalUnits;
				}
			}

		    d.Status = Randomizer.NextBoolean() ? AttributeStatus.Calculated : AttributeStatus.Specified;
			return d;
		}

		#endregion

		/// <summary>
		/// Returns a description of the data.
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			if (IsTextAttribute)
			{
				return string.Format("{0} = {1}", Attribute, String.IsNullOrEmpty(TextValue) ? "<empty>" : TextValue);
			}
			else
			{
				// The -32767 sentinel prints as empty like a null value.
				if (Value == null || Value.Value == -32767d)
				{
					return string.Format("{0} = {1}", Attribute, "<empty>");
				}

				if (String.IsNullOrEmpty(Units))
				{
					return string.Format("{0} = {1}", Attribute, Value.Value);
				}
				else
				{
					return string.Format("{0} = {1} {2}", Attribute, Value.Value, Units);
				}
			}
		}
	}
	#endregion
}
