namespace Velroren.Petrel.Log.IO.Las
{
	using System.Collections.Generic;
	using System.Collections;
	using System;
	using System.Xml.XPath;
	using Velroren.Petrel.Log.Basics;

	/// <summary>
	/// Parameter class.
	/// </summary>
	public class Parameter : IParameter
	{
		private readonly Type m_Type;
		/// <summary>
		/// m_Parameters holds this parameter first, followed by its indexed copies; copies use
		/// their parent's list.
		/// </summary>
		internal List<List<int>> m_ArrayChannelAssIndexList;
		internal List<int> m_ArrayChannelIndexes;
		internal IList<IChannel> m_AssociatedChannels;
		internal ICollection<Parameter> m_AssociatedParameters;
		private Comments m_Comments;
		private string m_Description;
		private Parameter m_IndexedParent;
		private string m_Name;
		internal List<Parameter> m_Parameters;
		internal Section m_ParentSection;
		private string m_Unit;
		private IList m_Values;

		internal Parameter(string name, string unit, Type type)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			if (type == null)
			{
				throw new ArgumentNullException(SR.NullType);
			}

			// Take WRAP/DLM as unique exception and add them to respective parameter section.
			if (!(name.Equals("WRAP", StringComparison.OrdinalIgnoreCase) ||
				name.Equals("DLM", StringComparison.OrdinalIgnoreCase)))
			{
				if (!LasWriterHelper.IsValidType(type))
				{
					throw new ArgumentException(SR.InvalidDataType);
				}
			}

			if (!LasWriterHelper.IsValidName(name))
			{
				throw new ArgumentException(SR.InvalidParameterName);
			}

			if (!LasWriterHelper.IsValidUnit(unit))
			{
				throw new ArgumentException(SR.InvalidUnit);
			}

			m_Name = name;
			m_Type = type;
			m_Unit = unit;
			m_Values = new List<object>();
			m_Parameters = new List<Parameter>();
			// A parameter counts itself as index one of its own indexer list.
			m_Parameters.Add(this);
			m_Comments = new Comments();
		}

		internal Parameter(string name, string unit, Type type, object value)
			: this(name, unit, type)
		{
			CheckValue(value);
			if (!LasWriterHelper.IsValidValue(type, value))
			{
				throw new ArgumentException(SR.TypeMismatch);
			}

			m_Values.Add(value);
			// The comments are created again after the chained constructor, so any comments from
			// that constructor are replaced.
			m_Comments = new Comments();
		}

		internal Parameter(string name, string unit, Type type, IList values)
			: this(name, unit, type)
		{
			if (values != null)
			{
				// Checks run before assignment, so an invalid value leaves the list unchanged.
				CheckValues(values);
				foreach (object value in values)
				{
					CheckValue(value);
					if (!LasWriterHelper.IsValidValue(type, value))
					{
						throw new ArgumentException(SR.TypeMismatch);
					}
				}

				// The caller's list is stored by reference, not copied, and a null list keeps the
				// empty default.
				m_Values = values;
			}

			m_Comments = new Comments();
		}

		internal Parameter(string name, string unit, Type type, object value, LasDataFormat format)
			: this(name, unit, type, value)
		{
			DataFormat = format;
			m_Comments = new Comments();
		}

		internal Parameter(string name, string unit, Type type, IList values, LasDataFormat format)
			: this(name, unit, type, values)
		{
			DataFormat = format;
			m_Comments = new Comments();
		}

		internal Parameter(string name, string unit, Type type, object value, LasDataFormat format, string description)
			: this(name, unit, type, value, format)
		{
			if (!LasWriterHelper.IsValidDescription(description))
			{
				throw new ArgumentException(SR.InvalidDescription);
			}

			m_Description = description;
			m_Comments = new Comments();
		}

		internal Parameter(string name, string unit, Type type, IList values, LasDataFormat format, string description)
			: this(name, unit, type, values)
		{
			if (!LasWriterHelper.IsValidDescription(description))
			{
				throw new ArgumentException(SR.InvalidDescription);
			}

			m_Description = description;
			m_Comments = new Comments();
			DataFormat = format;
		}

		/// <summary>
		/// Gets the parameter associated with the corresponding index.
		/// </summary>
		/// <param name="index">The index to retrieve the parameter.</param>
		/// <returns>An instance of <see cref="Parameter"/> class.</returns>
		public Parameter this[int index]
		{
			get
			{
				if ((IndexerCount > 1) && (index <= Parameters.Count) && (index > 0))
				{
					return Parameters[index - 1];
				}

				return null;
			}
		}

		/// <summary>
		/// Gets or sets the comments for the parameter.
		/// </summary>
		/// <value>The parameter comments.</value>
		public Comments Comments 
		{
			get { return m_Comments; }
			set { m_Comments = value; }
		}

		/// <summary>
		/// Gets the number of parameter indexes in indexers collection.
		/// </summary>
		public int IndexerCount
		{
			get
			{
				// If Parameter has only one parameter,
				// return zero count as indexer collection is empty. 
				if (Parameters.Count == 1)
				{
					return Parameters.Count - 1;
				}

				return Parameters.Count;
			}
		}

		/// <summary>
		/// Gets the current index of this parameter. 
		/// </summary>
		public int CurrentIndex
		{
			get
			{
				if (Parameters.Count == 1)
				{
					return 0;
				}

				return Parameters.IndexOf(this) + 1;
			}
		}
			
		/// <summary>
		/// Gets or sets for numerical values the formatting.
		/// </summary>
		/// <value>The format.</value>
		public LasDataFormat DataFormat { get; set; }

		/// <summary>
		/// Gets the name of the parameter.
		/// </summary>
		/// <value>The name of the parameter.</value>
		public string Name
		{
			get
			{
				// Indexed copies share name, unit and type with the first parameter, so reads and
				// writes go to that parameter.
				if (m_IndexedParent != null)
				{
					return m_IndexedParent.m_Name;
				}

				return m_Name;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(SR.ArgumentNull);
				}

				if (!LasWriterHelper.IsValidName(value))
				{
					throw new ArgumentException(SR.InvalidParameterName);
				}

				if (m_ParentSection != null)
				{
					XPathNavigator reservedKeywordNavigator = LasWriterHelper.GetReservedKeywordNavigator();

					// Predefined keywords cannot be renamed while the parameter belongs to a
					// section.
					if (LasWriterHelper.IsPreDefinedKeyWord(reservedKeywordNavigator, Name))
					{
						throw new ArgumentException(SR.PredefinedNameChangeException);
					}

					if (LasWriterHelper.IsReservedKeyWord(reservedKeywordNavigator, m_ParentSection.Name, value))
					{
						throw new ArgumentException(SR.ReservedKeyWordException);
					}

					ParameterSectionBase parameterSection = m_ParentSection as ParameterSectionBase;
					if (parameterSection != null)
					{
						// The section's name lookup is updated under the old name before the name
						// itself changes.
						parameterSection.UpdateMultiMapDictionary(m_Name, value, this);
					}
				}

				if (m_IndexedParent != null)
				{
					m_IndexedParent.m_Name = value;
				}
				else
				{
					m_Name = value;
				}
			}
		}

		/// <summary>
		/// Gets the unit of the parameter.
		/// </summary>
		/// <value>The parameter unit.</value>
		public string Unit
		{
			get
			{
				if (m_IndexedParent != null)
				{
					return m_IndexedParent.m_Unit;
				}

				return m_Unit;
			}

			set
			{
				if (!LasWriterHelper.IsValidUnit(value))
				{
					throw new ArgumentException(SR.InvalidUnit);
				}

				XPathNavigator reservedKeywordNavigator = LasWriterHelper.GetReservedKeywordNavigator();
				if (value != null && LasWriterHelper.IsReservedKeyWord(reservedKeywordNavigator, null, value))
				{
					throw new ArgumentException(SR.ReservedKeyWordException);
				}

				if (m_IndexedParent != null)
				{
					m_IndexedParent.m_Unit = value;
				}
				else
				{
					m_Unit = value;
				}
			}
		}

		/// <summary>
		/// Gets the description of the parameter.
		/// </summary>
		/// <value>The parameter description.</value>
		public string Description
		{
			get
			{
				return m_Description;
			}

			set
			{
				if (value != null && !LasWriterHelper.IsValidDescription(value))
				{
					throw new ArgumentException(SR.InvalidDescription);
				}

				m_Description = value;
			}
		}

		/// <summary>
		/// Gets the type of the data contained in the parameter.
		/// </summary>
		/// <value>The data type.</value>
		public Type DataType
		{
			get
			{
				if (m_IndexedParent != null)
				{
					return m_IndexedParent.m_Type;
				}

				return m_Type;
			}
		}

		/// <summary>
		/// Determines whether this instance has values.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if this instance has values; otherwise, <c>false</c>.
		/// </returns>
		public bool HasValues()
		{
			// Returns true only for two or more values; a single value counts as no values here.
			if (m_Values != null && m_Values.Count > 1)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the value of the parameter.
		/// </summary>
		/// <value>The parameter value.</value>
		public object Value
		{
			get
			{
				if (m_Values != null && m_Values.Count > 0)
				{
					return m_Values[0];
				}

				return null;
			}

			set
			{
				if (Name.Equals("VERS"))
				{
					throw new InvalidOperationException(SR.VersionValueChangeException);
				}

				if (Name.Equals("NULL"))
				{
					throw new InvalidOperationException(SR.NullReferenceValueChangeException);
				}

				// A fixed-size list given through Values cannot be cleared, so it cannot be
				// replaced one value at a time.
				if (m_Values != null && m_Values.IsFixedSize)
				{
					throw new InvalidOperationException(SR.FixedSizeCollectionException);
				}

				CheckValue(value);

				if (value != null && !LasWriterHelper.IsValidValue(value.ToString()))
				{
					throw new ArgumentException(SR.InvalidValue);
				}

				// STRT, STOP and STEP skip the type check; they still go through the null and text
				// checks above.
				if (!Name.Equals("STRT") && !Name.Equals("STOP") && !Name.Equals("STEP"))
				{
					if (value != null && !LasWriterHelper.IsValidValue(DataType, value))
					{
						throw new ArgumentException(SR.TypeMismatch);
					}
				}

				// A true WRAP is rejected in 3.0 files; the cast expects WRAP values to be bool.
				if (this.Name.Equals("WRAP"))
				{
					LasFile lasFile = this.ParentSection.ServiceProvider.GetService(typeof(LasFile)) as LasFile;
					if (lasFile != null && lasFile.Version.Equals(SR.Version3point0) && (bool)value)
					{
						throw new System.IO.InvalidDataException(SR.InvalidWrapvalueException);
					}
				}

				m_Values.Clear();
				m_Values.Add(value);
			}
		}

		/// <summary>
		/// Gets or sets the values in parameter.
		/// </summary>
		/// <value>The array of parameter values.</value>
		public IList Values
		{
			get
			{
				return m_Values;
			}

			set
			{
				if (Name.Equals("VERS"))
				{
					throw new InvalidOperationException(SR.VersionValueChangeException);
				}

				if (Name.Equals("NULL"))
				{
					throw new InvalidOperationException(SR.NullReferenceValueChangeException);
				}

				CheckValues(value);

				// Setting null is allowed except for the names checked in CheckValues, and it
				// leaves the current values unchanged.
				if (value != null)
				{
					foreach (object fieldValue in value)
					{
						CheckValue(fieldValue);

						if (Name.Equals("WRAP"))
						{
							LasFile lasFile = this.ParentSection.ServiceProvider.GetService(typeof(LasFile)) as LasFile;
							if (lasFile != null && lasFile.Version.Equals(SR.Version3point0) && (bool)fieldValue)
							{
								throw new System.IO.InvalidDataException(SR.InvalidWrapvalueException);
							}
						}

						if (fieldValue != null && !LasWriterHelper.IsValidValue(fieldValue.ToString()))
						{
							throw new ArgumentException(SR.InvalidValue);
						}

						if (!Name.Equals("STRT") && !Name.Equals("STOP") && !Name.Equals("STEP"))
						{
							if (fieldValue != null && !LasWriterHelper.IsValidValue(DataType, fieldValue))
							{
								throw new ArgumentException(SR.TypeMismatch);
							}
						}
					}

					m_Values = value;
				}
			}
		}

		/// <summary>
		/// Creates the indexer for the parameter.
		/// </summary>
		/// <param name="parameter">The parameter to create indexer of.</param>
		/// <returns>An instance of <see cref="Parameter"/> class.</returns>
		public static Parameter CreateIndexer(Parameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			XPathNavigator reservedKeyWordNavigator;
			if (parameter.m_ParentSection != null)
			{
				// Predefined or reserved parameters in the version and well sections cannot be
				// indexed.
				if (parameter.m_ParentSection.Name.Equals(SR.VersionSection) ||
					parameter.m_ParentSection.Name.Equals(SR.WellSection))
				{
					reservedKeyWordNavigator = LasWriterHelper.GetReservedKeywordNavigator();

					if (LasWriterHelper.IsPreDefinedKeyWord(reservedKeyWordNavigator, parameter.Name))
					{
						throw new InvalidOperationException(SR.CannotAddIndexedParameter);
					}

					if (LasWriterHelper.IsReservedKeyWord(reservedKeyWordNavigator, null, parameter.Name))
					{
						throw new InvalidOperationException(SR.CannotAddIndexedParameter);
					}
				}
			}

			Parameter indexedParameter;
			if (parameter is Parameter30)
			{
				// The copy keeps the 3.0 subclass so that indexed 3.0 parameters stay 3.0
				// parameters.
				indexedParameter = new Parameter30(parameter.Name, parameter.Unit, parameter.DataType);
			}
			else
			{
				indexedParameter = new Parameter(parameter.Name, parameter.Unit, parameter.DataType);
			}

			// Every copy points at the first parameter, so all copies share one list and one name,
			// unit and type.
			if (parameter.m_IndexedParent == null)
			{
				indexedParameter.m_IndexedParent = parameter;
			}
			else
			{
				indexedParameter.m_IndexedParent = parameter.m_IndexedParent;
			}

			indexedParameter.ParentSection = parameter.ParentSection;
			parameter.Parameters.Add(indexedParameter);

			return indexedParameter;
		}

		/// <summary>
		/// Removes the parameter at given index location in the indexer collection.
		/// </summary>
		/// <param name="index">The index location of the parameter
		/// to remove from indexer collection.</param>
		public void RemoveParameter(int index)
		{
			if (IndexerCount <= 1)
			{
				throw new InvalidOperationException(SR.InvalidOperationOnIndexedParameter);
			}

			if ((index <= 0) || (index > Parameters.Count))
			{
				throw new ArgumentException(SR.IndexOutOfRangeException);
			}

			// The first entry owns the shared list, so it takes the second entry's content and the
			// second entry is dropped.
			if (index == 1) // move the next parameter value to current parameter as the current parameter is null
			{
				CopyParameter(Parameters[1], Parameters[0]);
				Parameters.RemoveAt(index);
				// The owner must not point at a parent, or Parameters and Name would not resolve
				// to itself.
				Parameters[0].m_IndexedParent = null;
				return;
			}

			Parameters.RemoveAt(index - 1);
		}

		private static void CopyParameter(Parameter source, Parameter target)
		{
			target.m_Comments = source.Comments;
			target.m_Description = source.m_Description;
			target.m_AssociatedParameters = source.m_AssociatedParameters;
			target.m_AssociatedChannels = source.m_AssociatedChannels;
			// Values, comments and associations are shared by reference with the source, not
			// cloned.
			target.m_Values = source.m_Values;
			target.DataFormat = source.DataFormat;
		}

		private void CheckValue(object value)
		{
			// These names require a value: null is rejected, and CheckValues limits them to at
			// most one value.
			if (Name.Equals("VERS", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("WRAP", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("STRT", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("STOP", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("STEP", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("DLM", StringComparison.OrdinalIgnoreCase))
			{
				if (value == null)
				{
					throw new ArgumentNullException(SR.ValueNullException);
				}
			}
		}

		private void CheckValues(IList values)
		{
			if (Name.Equals("VERS", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("WRAP", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("STRT", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("STOP", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("STEP", StringComparison.OrdinalIgnoreCase) ||
				Name.Equals("DLM", StringComparison.OrdinalIgnoreCase))
			{
				if (values == null)
				{
					throw new ArgumentNullException(SR.ValueNullException);
				}

				if (values.Count > 1)
				{
					throw new ArgumentException(SR.MoreThanOneValueException);
				}
			}
		}
		#region IParameter Members

		/// <summary>
		/// Gets the name used for display in Petrel UI.
		/// Should return the same as <see cref="IParameter.Name"/> unless the parameter is
		/// an indexer in which case the name matches <see cref="IParameter.Name"/>
		/// plus the index.
		/// </summary>
		/// <value>The name for display.</value>
		string IParameter.DisplayName
		{
			get { return Name; }
		}

		/// <summary>
		/// Gets or sets the logical parent of the parameter in the logical hierarchy of a Petrel data source.
		/// </summary>
		/// <value>The parent.</value>	
		object IParameter.Parent
		{
			// The parent is always null here, and assigning it has no effect.
			get { return null; }
			set { }
		}

		/// <summary>
		/// Gets the index. This value should be <c>-1</c> if <see cref="IParameter.IsIndexer"/> is false.
		/// </summary>
		/// <value>The index.</value>
		int IParameter.Index
		{
			get {  return CurrentIndex; }
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <typeparam name="T">The type to cast the value in.</typeparam>
		/// <returns>The value</returns>
		T IParameter.GetValue<T>()
		{
			return (T)((IParameter)this).GetValue();
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <returns>The value</returns>
		object IParameter.GetValue()
		{
			return Value;
		}

		/// <summary>
		/// Gets the associated Petrel elements.
		/// </summary>
		/// <value>The associated elements.</value>
		NamedIndexCollection<IParameter> IParameter.AssociatedParameters
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the associated Petrel elements.
		/// </summary>
		/// <value>The associated elements.</value>
		NamedIndexCollection<IChannel> IParameter.AssociatedChannels
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the unidentified associated strings.
		/// </summary>
		/// <value>The unidentified associated strings.</value>
		NamedIndexCollection<string> IParameter.UnidentifiedAssociations
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the format.
		/// </summary>
		/// <value>The format.</value>
		string IParameter.Format
		{
			// Throws if DataFormat is null, assuming LasDataFormat is a reference type.
			get { return DataFormat.ToString(); }
		}
		#endregion

		internal IList<Parameter> Parameters
		{
			get
			{
				if (m_IndexedParent != null)
				{
					return m_IndexedParent.m_Parameters;
				}

				return m_Parameters;
			}
		}

		internal Section ParentSection
		{
			get { return m_ParentSection; }
			set { m_ParentSection = value; }
		}
	}
}
