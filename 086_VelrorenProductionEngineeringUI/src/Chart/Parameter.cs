using System;
using System.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Chart
{
	/// <summary>
	/// Well parameter that can be used for chart data and plot
	/// </summary>
	[DebuggerDisplay("Name = {Name}, UnitMeasurement = {UnitMeasurement},  EngineKey = {EngineKey}")]
	public struct Parameter: IComparable<Parameter>
	{
		/// <summary>
		/// No parameter
		/// </summary>
		public static Parameter NONE;

		#region Constructor(s)

		/// <summary>
		/// Initializes the <see cref="Parameter"/> struct.
		/// </summary>
		static Parameter()
		{
			// NONE has an empty unit and no EngineKey. Blank names and units elsewhere fall back
			// to its values.
			NONE = new Parameter(CoreStrings.UnspecifiedParameter, string.Empty);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Parameter" /> struct.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="unitmeasurement">The unitmeasurement.</param>
		public Parameter(string name, string unitmeasurement)
			: this()
		{
			Name = name;
			UnitMeasurement = unitmeasurement;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Parameter" /> struct.
		/// </summary>
		/// <param name="engineKey">The engine key used to find the parameter in the collection of parameters</param>
		/// <param name="unitmeasurement">The unit of measurement.</param>
		/// <param name="nameResourceKey">The resource key of the display name. The resource file and Id will be used to retrieve parameter name.</param>
		/// <param name="isExplicitName">if set to <c>true</c> [is explicit name].</param>
		public Parameter(string engineKey, string unitmeasurement, string nameResourceKey, bool isExplicitName  = false)
            :this()
		{
			EngineKey = engineKey;

			string parameterName = null;

			UnitMeasurement = unitmeasurement;

			// With isExplicitName the key text itself is the display name; otherwise it is looked
			// up as a resource.
			if (!string.IsNullOrWhiteSpace(nameResourceKey) && !isExplicitName)
				parameterName = Velroren.Production.Engineering.Model.StandardDomain.CoreResourceStrings.ResourceManager.GetString(nameResourceKey);
			else if(!string.IsNullOrWhiteSpace(nameResourceKey) & isExplicitName)
				parameterName = nameResourceKey;

			// A missing or blank resource falls back to EngineKey. If that is also blank, Name
			// reads as NONE's name.
			Name = string.IsNullOrWhiteSpace(parameterName) ? EngineKey : parameterName;
		}

		/// <summary>
		/// Gets the name of parameter.
		/// Ex: Pressure.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
            get
            {
                // Blank names, including those of default(Parameter) or from SetParameterName, are
                // replaced lazily with NONE's name.
                if (string.IsNullOrWhiteSpace(_name))
                    _name = NONE.Name;

                return _name;
            }
            private set
            {
                _name = value;
            }
		}

        private string _name;

        /// <summary>
        /// Sets the name of the parameter.
        /// </summary>
        /// <param name="name"></param>
        public void SetParameterName(string name)
        {
            _name = name;
        }

		/// <summary>
		/// Gets the unit measurement of the parameter
		/// These parameter will be used to draw the multiple Axes on the Chart
		/// Hence axes having the same measurement unit will be first grouped together
		/// </summary>
		/// <value>The measurement unit.</value>
		public string UnitMeasurement
		{
			get
			{
				// Null or whitespace units become NONE's empty unit, so the getter never returns
				// null.
				if(string.IsNullOrWhiteSpace(_unitMeasurement) && _unitMeasurement != string.Empty)
					_unitMeasurement = NONE.UnitMeasurement;

				return _unitMeasurement;
			}

			private set
			{
				_unitMeasurement = value;
			}
		}

		private string _unitMeasurement;

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Parameter"/> is hidden from any user selections.
		/// </summary>
		/// <value><c>true</c> if hide from selection; otherwise, <c>false</c>.</value>
		public bool HideFromSelection {get; set; }

		/// <summary>
		/// Set only by the engine-key constructor, so it is null for NONE and for name/unit
		/// parameters.
		/// </summary>
		public string EngineKey { get; private set; }

		#endregion

		#region Override(s)

		/// <summary>
		/// Compares two Parameters for equality
		/// </summary>
		/// <param name="p1">First Parameter to compare with</param>
		/// <param name="p2">Second Parameter to compare with</param>
		/// <returns>true if two Parameters are equal</returns>
		public static bool operator ==(Parameter p1, Parameter p2)
		{
			return p1.Equals(p2);
		}

		/// <summary>
		/// Compares two Parameters for inequality
		/// </summary>
		/// <param name="p1">First Parameter</param>
		/// <param name="p2">Second Parameter</param>
		/// <returns> true if two Parameters are different</returns>
		public static bool operator !=(Parameter p1, Parameter p2)
		{
			return !(p1 == p2);
		}


		public override int GetHashCode()
		{
			// Built from the same two fields as Equals, so equal parameters hash alike.
			return Name.GetHashCode() + (UnitMeasurement == null ? string.Empty.GetHashCode() : UnitMeasurement.GetHashCode());
		}

		/// <summary>
		/// Determines whether the specified object is equal to this instance
		/// </summary>
		/// <param name="obj">the parameter instance to compare with</param>
		/// <returns>true if two instances are equal</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (!(obj is Parameter))
				return false;

			Parameter parameter = (Parameter)obj;

			// EngineKey and HideFromSelection are ignored, so parameters with different keys but
			// the same name and unit are equal.
			return parameter.Name == Name && parameter.UnitMeasurement == UnitMeasurement;
		}

		#endregion
		/// <summary>
		/// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows or occurs in the same position in the sort order as the other object.
		/// </summary>
		/// <param name="other">An object to compare with this instance.</param>
		/// <returns>
		/// A value that indicates the relative order of the objects being compared. The return value has these meanings:Value Meaning Less than zero This instance precedes <paramref name="other"/> in the sort order.  Zero This instance occurs in the same position in the sort order as <paramref name="other"/>. Greater than zero This instance follows <paramref name="other"/> in the sort order.
		/// </returns>
		public int CompareTo(Parameter other)
		{
			// Any parameter other than NONE sorts before NONE.
			if (other == NONE)
			{
				if (this == other)
					return 0;
				else
					return -1;
			}

			if (this == NONE)
				return 1;

			// This is a culture-sensitive string comparison on Name only, so the unit does not
			// affect order.
			return Name.CompareTo(other.Name);
		}
	}
}
