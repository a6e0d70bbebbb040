using System;
using System.Collections.Generic;

using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Implementation of the Absent value custom class 
	/// </summary>
	internal class AbsentValue : IAbsentValue
	{
		/// <summary>
		/// value 
		/// </summary>
		private readonly object m_Value;

		/// <summary>
		/// type 
		/// </summary>
		private readonly Type m_Type;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AbsentValue"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="value">The value.</param>
		public AbsentValue(Type type, object value)
		{
			m_Type = type;
			m_Value = value;
		}

		#region IAbsentValue Members

		/// <summary>
		/// This is an explicit implementation, so callers reach the placeholder value only through
		/// the IAbsentValue interface.
		/// </summary>
		object IAbsentValue.AbsentValue
		{
			get { return m_Value; }
		}

		public Type ForType
		{
			get { return m_Type; }
		}

		public bool IsAbsentValue(object value)
		{
			// The comparison uses the stored value's Equals. A boxed 1 (int) never equals 1.0
			// (double), so the runtime type of the tested value must match ForType.
			if(object.Equals(m_Value, value))
			{
				return true;
			}
			return false;
		}

		public int TypeSize
		{
			// The size is derived from the registered type, not from the stored value.
			get { return SectionProviderHelper.GetElementSize( m_Type ); }
		}

		#endregion
	}

	/// <summary>
	/// Provides the absent value classes
	/// </summary>
	internal class AbsentValueProvider : IAbsentValueProvider
	{
		/// <summary>
		/// A collection of absent values
		/// </summary>
		private readonly Dictionary< Type, IAbsentValue > m_AbsentValues;

		/// <summary>
		/// Initializes a new instance of the <see cref="AbsentValueProvider"/> class.
		/// </summary>
		public AbsentValueProvider()
		{
			m_AbsentValues = new Dictionary< Type, IAbsentValue >();
		}

		#region IAbsentValueProvider Members

		/// <summary>
		/// Occurs when [changed].
		/// </summary>
		public event EventHandler< EventArgs > Changed;

        /// <summary>
        /// Registers the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="absentValue">The absent value.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
	    public bool Register(System.Type type, IAbsentValue absentValue)
		{
			if (type == null || absentValue == null)
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

            // The value's runtime type must be exactly the registered type. For example, a boxed
            // int registered for typeof(long) throws. A null value skips this check.
            if(absentValue.AbsentValue != null && !absentValue.AbsentValue.GetType().Equals(type))
            {
                throw new InvalidOperationException(SR.RegsiterTypeMismatch);
            }
			// Only the first registration of a type raises Changed and returns true.
			if (!m_AbsentValues.ContainsKey(type))
			{
				m_AbsentValues.Add(type, absentValue);
				if (Changed != null)
				{
					Changed(this, new EventArgs());
				}
				return true;
			}
			// Re-registering an existing type replaces its entry silently. It returns false and
			// raises no Changed event.
			m_AbsentValues[type] = absentValue;
			return false;
		}

        /// <summary>
        /// Unregisters the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public bool Unregister(System.Type type)
		{
			// Unregistering an unknown type returns false and raises no event. A null type throws
			// in the dictionary lookup.
			if (m_AbsentValues.ContainsKey(type))
			{
				m_AbsentValues.Remove(type);
				if (Changed != null)
				{
					Changed(this, new EventArgs());
				}
				return true;
			}
			return false;
		}

        /// <summary>
        /// Gets the <see cref="Velroren.Petrel.Log.Basics.IAbsentValue"/> with the specified type.
        /// </summary>
        /// <value></value>
	    public IAbsentValue this[System.Type type]
	    {
	        get
	        {
	            // An unregistered type yields null instead of throwing, so callers must check for
	            // null.
	            if(m_AbsentValues.ContainsKey(type))
	            {
	                return m_AbsentValues[type];
	            }
	            return null;
	        }
	    }
	    #endregion
	}

	/// <summary>
	/// Event argement class to handle data type missing info
	/// </summary>
	public class DataTypeMissingEventArgs : EventArgs
	{
		/// <summary>
		/// Channel code
		/// </summary>
		private readonly string m_Code;
		/// <summary>
		/// Channel Unit
		/// </summary>
		private readonly string m_Unit;
		/// <summary>
		/// Initializes a new instance of the <see cref="DataTypeMissingEventArgs"/> class.
		/// </summary>
		/// <param name="code">The code.</param>
		/// <param name="unit">The unit.</param>
		public DataTypeMissingEventArgs(string code, string unit)
		{
			m_Code = code;
			m_Unit = unit;
		}

		/// <summary>
		/// Gets the code.
		/// </summary>
		/// <value>The code.</value>
		public string Code
		{
			get { return m_Code; }
		}

		/// <summary>
		/// Gets the unit.
		/// </summary>
		/// <value>The unit.</value>
		public string Unit
		{
			get { return m_Unit; }
		}

		/// <summary>
		/// Gets or sets the type of the data.
		/// </summary>
		/// <value>The type of the data.</value>
		public TypeCode DataType { get; set; }
	}
}
