using System;
using System.Diagnostics;
using System.Linq;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.Storage;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Defines the schema of a datum that is to be queried and include in reports.
	/// </summary>
	public class ReportVariable : IReportVariable
	{

		#region Construction and Copy

		/// <summary>
		/// Internal - Initialises a report variable definition, copying information
		/// from the specified data object (storing details of a report variable).
		/// </summary>
		internal ReportVariable(DbObject varObj)
		{
			string[] attrNames = { "Name", "TargetType", "DbPath", "Moniker", "IsArray", "AttributeType" };
			// Attributes outside this list are ignored. A repeated attribute is applied once per
			// entry, so the last entry wins.
			var storedAttributes = varObj.Variables.Where((od) => attrNames.Contains(od.Attribute)).Select((od) => new { od.Attribute, od.TextValue }).ToArray();

			string targetType = string.Empty;
			string dbPath = string.Empty;

			foreach (var storedAttr in storedAttributes) {
				if (storedAttr.Attribute == "Name") {
					Name = storedAttr.TextValue;
				}
				else if (storedAttr.Attribute == "TargetType") {
					targetType = storedAttr.TextValue;
				}
				else if (storedAttr.Attribute == "DbPath") {
					dbPath = storedAttr.TextValue;
				}
				else if (storedAttr.Attribute == "Moniker") {
					Moniker = storedAttr.TextValue;
					// FilledMoniker starts out equal to the stored moniker.
					FilledMoniker = Moniker;
				}
				else if (storedAttr.Attribute == "IsArray") {
					bool isArray;
					// A value that does not parse leaves IsArray false.
					if (bool.TryParse(storedAttr.TextValue, out isArray)) {
						this.IsArray = isArray;
					}
				}
				else if (storedAttr.Attribute == "AttributeType") {
					// Filling the backing field here stops the PropertyType getter from working
					// the type out from the moniker.
					_propertyType = PropertyType.FindTypeByName(storedAttr.TextValue, false);
				}

			}
			// A missing target type or path gives an empty string rather than null.
			StorageLocation = new DbStorageLocation(targetType, dbPath);
		}

		/// <summary>
		/// Initialises a report variable definition with the name, moniker, and target data
		/// of the specified report variable.
		/// </summary>
		public ReportVariable(IReportVariable reportVar)
		{
			this.Name = reportVar.Name;
			this.Moniker = reportVar.Moniker;
			this.FilledMoniker = reportVar.FilledMoniker;
			// The storage location is shared with the source variable, not copied. IsArray and the
			// property type are not copied either.
			this.StorageLocation = reportVar.StorageLocation;
		}

		/// <summary>
		/// Initialises a report variable definition with the specified name, moniker,
		/// database query specification, and optional property type (will be calculated
		/// from the moniker if not specified).
		/// </summary>
		public ReportVariable(string name, string objectType, string dbPath, PropertyType propType = null)
		{
			this.Name = name;
			this.StorageLocation = new DbStorageLocation(objectType, dbPath);
			this.IsArray = StorageLocation.TargetsArray;
			// A null type is allowed; the getter then works it out lazily from the moniker.
			this.PropertyType = propType;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			return Name;
		}
		#endregion

		#region Properties

		#region Name

		/// <summary>Gets or sets the name or Moniker String of the property to select.</summary>
		/// <value>The name.</value>
		/// <remarks>Should be the readable part of any "EditUnitXXX|ObjDataXXX|XXXValues~Name" monikers; should be "EditUnitXXX|ObjDataXXX|XXXValues~*" and -1 row for numbered monikers.</remarks>
		public string Name { get; internal set; }

		#endregion

		#region Moniker

		/// <summary>
		/// Gets a repository moniker referencing the value tracked
		/// by this report variable.
		/// </summary>
		public string Moniker { get; private set; }

		#endregion

		#region FilledMoniker

		/// <summary>
		/// Gets a moniker referencing a value associated with this
		/// report variable. Will either be identical to the Moniker of this
		/// variable, or the expanded version (with unit ID removed) of
		/// its moniker.
		/// </summary>
		public string FilledMoniker { get; private set; }

		#endregion

		#region StorageLocation

		/// <summary>
		/// Gets the storage location (target object type, and variable path in the object's
		/// V_DataObject record) for the value selected for this variable.
		/// </summary>
		public DbStorageLocation StorageLocation { get; private set; }

		#endregion

		#region IsArray

		/// <summary>
		/// Gets the value indicating whether this variable selects multiple
		/// values per object.
		/// </summary>
		public bool IsArray { get; private set; }

		#endregion

		#region PropertyType

		/// <summary>Backing field for the Type property.</summary>
		PropertyType _propertyType;

		/// <summary>Gets the Type of data for formatting the Value.</summary>
		/// <remarks>Unit is derived from the Moniker, Unit Name only provided for cases where Moniker can't be provided (e.g. ExtraData rows).</remarks>
		public PropertyType PropertyType {
			get {
				if (null == _propertyType) {
					// Computed on the first read and then cached, so a type worked out from a null
					// or empty moniker is Dimensionless from then on.
					_propertyType = string.IsNullOrEmpty(Moniker) ? PropertyTypes.Dimensionless : GetPropertyTypeFromMoniker(Moniker);
				}
				return _propertyType;
			}
			set { _propertyType = value; }
		}

		[Conditional("DEBUG")]
		static void TestPropertyTypeFromMoniker()
		{
			GetPropertyTypeFromMoniker("HeatFlow.501.0");
			GetPropertyTypeFromMoniker(":HeatFlow.501.0");
			GetPropertyTypeFromMoniker("CorrelationObject.301.-87:ExtraData.550.0");
			GetPropertyTypeFromMoniker("ExtraData.50.2.501.0(Feed Stream)");
			GetPropertyTypeFromMoniker(":ExtraData.50.2.501.0(Feed Stream)");
			GetPropertyTypeFromMoniker("SolvableObject.300.0:ExtraData.50.2.501.0(Feed Stream)");
		}

		/// <summary>
		/// Gets the best matching <see cref="PropertyType"/> instance that maps to the
		/// specified moniker.
		/// </summary>
		/// <exception cref="ArgumentNullException"><paramref name="moniker"/> is <c>null</c>.</exception>
		public static PropertyType GetPropertyTypeFromMoniker(string moniker)
		{
			if (null == moniker) {
				throw new ArgumentNullException("moniker");
			}
			if (string.IsNullOrEmpty(moniker)) {
				return PropertyTypes.Dimensionless;
			}

			// Attempt to discern data type from moniker
			int varNameDelim = moniker.IndexOf(':');
			// The search for '.' starts after the ':' when there is one, so the variable name is
			// the text between them. For ":HeatFlow.501.0" the name is "HeatFlow".
			int varIdDelim = moniker.IndexOf('.', Math.Max(varNameDelim, 0));
			// A moniker with no '.' after its start, or one that starts with '.', falls through to
			// Unknown.
			if (varIdDelim > 0) {
				PropertyType data = null;
				int offset = varNameDelim + 1;
				int length = varIdDelim - offset;
				string varName = moniker.Substring(offset, length);

				// If returned variable is extra data, need to check the associated variable type
				if (varName == "ExtraData") {
					offset = varIdDelim + 1;
					if (moniker.Length > offset) {
						varIdDelim = moniker.IndexOf('.', offset);
						length = varIdDelim > 0 ? (varIdDelim - offset) : 0;
						// Only the "ExtraData.50." form carries a variable-type number. For
						// "ExtraData.50.2.501.0" the number read is 2.
						if (2 == length && '5' == moniker[offset] && '0' == moniker[offset + 1]) {
							offset = varIdDelim + 1;
							if (moniker.Length > offset) {
								varIdDelim = moniker.IndexOf('.', offset);
								length = varIdDelim > 0 ? (varIdDelim - offset) : 0;
								int extraDataVarType;
								if (length > 0 && int.TryParse(moniker.Substring(offset, length), out extraDataVarType)) {
									// If the number does not map to a type, this gives null, and
									// the lookup falls back to the name "ExtraData".
									data = PropertyType.FindTypeByVariableType((VariableType)extraDataVarType, false);
								}
							}
						}
					}
				}

				if (null == data) {
					data = PropertyType.FindTypeByName(varName);
				}
				if (null != data) {
					return data;
				}
			}

			return PropertyTypes.Unknown;
		}

		#endregion

		#endregion
	}
}
