using System;
using System.Globalization;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Contains information about a Parameter in the Las file.
	/// </summary>
	public class ParameterInfo : IParameter
	{
		#region Private Member Variables
		private readonly String m_Description;
		private readonly String m_DisplayName;
		private readonly String m_Format;
		private readonly Int32 m_Index;
		private readonly NamedIndexCollection<String> m_UnidentifiedParameters;
		private readonly String m_Unit;
		private readonly Object m_Value;
		/// <summary>
		/// Both association lists start as null and are built on the first read of
		/// AssociatedChannels or AssociatedParameters.
		/// </summary>
		private NamedIndexCollection<IChannel> m_Channels;
		private String m_Name;
		private NamedIndexCollection<IParameter> m_Parameters;
		#endregion

		#region Constructor Methods
		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		/// <param name="parameterName">Parameter mnemonic.</param>
		/// <param name="fullName">Parameter display name.</param>
		/// <param name="unit">Unit for the parameter value.</param>
		/// <param name="value">Value.</param>
		/// <param name="format">Value format.</param>
		/// <param name="description">Value description.</param>
		/// <param name="index">Index of te parameter line.</param>
		internal ParameterInfo(String parameterName, String fullName, String unit, Object value, String format, String description, Int32 index)
			: this(parameterName, fullName, unit, value, format, description)
		{
			// The shorter constructor runs first and sets every other field. Instances created
			// through it alone keep Index at 0.
			m_Index = index;
		}

		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		/// <param name="parameterName">Parameter mnemonic.</param>
		/// <param name="displayName">Parameter display name.</param>
		/// <param name="unit">Unit for the parameter value.</param>
		/// <param name="value">Value.</param>
		/// <param name="format">Value format.</param>
		/// <param name="description">Value description.</param>
		internal ParameterInfo(String parameterName, String displayName, String unit, Object value, String format, String description)
		{
			m_Name = parameterName;
			m_DisplayName = displayName;
			m_Unit = unit;
			m_Value = value;
			m_Format = format;
			m_Description = description;
			m_UnidentifiedParameters = new NamedIndexCollection<String>();
		}
		#endregion

		#region IParameter Members

		/// <summary>
		/// Returns the name of the Parameter. This is the to be referred for accessing the parameter.
		/// </summary>
		public String Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// Returns the display name of the Parameter - which is the neumonic.
		/// </summary>
		public String DisplayName
		{
			get { return m_DisplayName; }
		}

		/// <summary>
		/// Returns the parent of this Parameter. Each parameter is attached to a parent. 
		/// This will return the section to which this parameter belongs to.
		/// </summary>
		public Object Parent { get; set; }

		/// <summary>
		/// Returns the unit for this Parameter. This is attached to the parameter 
		/// within the dash separator "--" in the Las file.
		/// </summary>
		public String Unit
		{
			get { return m_Unit; }
		}

		/// <summary>
		/// Returns the description of the Parameter.
		/// </summary>
		public String Description
		{
			get { return m_Description; }
		}

		/// <summary>
		/// Returns the datatype of the value of the parameter.
		/// </summary>
		public Type DataType
		{
			// A null value makes this throw, because GetType is called on it.
			get { return m_Value.GetType(); }
		}

		/// <summary>
		/// Returns the format of the value of the parameter.
		/// </summary>
		public String Format
		{
			get { return m_Format; }
		}

		/// <summary>
		/// Returns the index of this parameter line in the Las file.
		/// </summary>
		public Int32 Index
		{
			get { return m_Index; }
		}

		/// <summary>
		/// Returns only the Parameter Value.
		/// </summary>
		/// <typeparam name="TElementType"></typeparam>
		/// <returns></returns>
		public TElementType GetValue<TElementType>()
		{
			// The value is returned only when its runtime type is exactly TElementType; otherwise
			// the default is returned, with no conversion. For example, an Int32 value read as
			// Double gives 0.0.
			return m_Value.GetType().Equals(typeof(TElementType)) ? (TElementType)Convert.ChangeType(m_Value, typeof(TElementType), CultureInfo.InvariantCulture) : default(TElementType);
		}

		/// <summary>
		/// Returns only the Parameter Value.
		/// <returns></returns>
		/// </summary>
		public Object GetValue()
		{
			return m_Value;
		}

		/// <summary>
		/// Parameter can be identified with one or more channels or parameters. E.g.; RD.meter , ZONE.A,B,C
		/// This returns the associated parameters of this parameter.
		/// </summary>
		public NamedIndexCollection<IParameter> AssociatedParameters
		{
			get
			{
				// The list is built only once. Parents or file content added after the first read
				// are never picked up.
				if (m_Parameters == null)
				{
					m_Parameters = new NamedIndexCollection<IParameter>();
					// Without a Parent, the list stays empty and is still cached as empty.
					if (Parent != null)
					{
						// Parent must be a SectionInfo; any other type fails through the as cast.
						LasFileInfo fileInfo = (Parent as SectionInfo).ServiceProvider.GetService(typeof(LasFileInfo)) as LasFileInfo;
						// A copy is iterated because resolved names are removed from
						// m_UnidentifiedParameters inside the loop.
						var unassociatedParameters = new String[m_UnidentifiedParameters.Count];
						m_UnidentifiedParameters.CopyTo(unassociatedParameters, 0);
						if (fileInfo != null)
						{
							Object associatedItem;
							foreach (String unassociatedParameter in unassociatedParameters)
							{
								associatedItem = LasReaderHelper.GetAssociatedItem(unassociatedParameter, fileInfo);
								if (associatedItem is IParameter)
								{
									m_Parameters.Add(associatedItem as IParameter);
									// A resolved name leaves the unidentified list. Whichever of
									// the two association properties is read first therefore takes
									// only its own kind, and the other property still sees the
									// names left over.
									m_UnidentifiedParameters.Remove(unassociatedParameter);
								}
							}
						}
					}
				}
				return m_Parameters;
			}
		}

		/// <summary>
		/// Parameter can be identified with one or more channels or parameters. E.g.; RD.meter , ZONE.A,B,C
		/// This returns the associated channels of this parameter.
		/// </summary>
		public NamedIndexCollection<IChannel> AssociatedChannels
		{
			get
			{
				if (m_Channels == null)
				{
					m_Channels = new NamedIndexCollection<IChannel>();
					if (Parent != null)
					{
						LasFileInfo fileInfo = (Parent as SectionInfo).ServiceProvider.GetService(typeof(LasFileInfo)) as LasFileInfo;
						var unassociatedParameters = new String[m_UnidentifiedParameters.Count];
						m_UnidentifiedParameters.CopyTo(unassociatedParameters, 0);
						if (fileInfo != null)
						{
							Object associatedItem;
							foreach (String unassociatedParameter in unassociatedParameters)
							{
								associatedItem = LasReaderHelper.GetAssociatedItem(unassociatedParameter, fileInfo);
								if (associatedItem is IChannel)
								{
									m_Channels.Add(associatedItem as IChannel);
									m_UnidentifiedParameters.Remove(unassociatedParameter);
								}
							}
						}
					}
				}
				return m_Channels;
			}
		}

		/// <summary>
		/// This returns a list of channel or parameter names which are not 
		/// matched in the Las file and could not be resolved.
		/// </summary>
		public NamedIndexCollection<String> UnidentifiedAssociations
		{
			get { return m_UnidentifiedParameters; }
		}

		/// <summary>
		/// Only used in Version 1.2 when the parameter info is parsed before all the section headers have been evaluated.
		/// </summary>
		/// <param name="name"></param>
		internal void setName(String name)
		{
			// Apart from Parent, this is the only way to change an existing parameter.
			m_Name = name;
		}
		#endregion
	}
}
