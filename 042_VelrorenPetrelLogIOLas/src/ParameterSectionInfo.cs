using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Container to store information about a Las Parameter Section.
	/// </summary>
	public sealed class ParameterSectionInfo : SectionInfo, IEnumerable<IParameter>
	{
		private NamedIndexCollection<IParameter> m_Parameters;

		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		/// <param name="sectionName">Name of the Section.</param>
		/// <param name="properties">The parameters contained in this section.</param>
		internal ParameterSectionInfo(String sectionName, NamedIndexCollection<IParameter> properties)
			: base(sectionName)
		{
			// A null collection is rejected before any parameter is given this section as Parent.
			if (properties == null)
				throw new ArgumentNullException(SR.ParameterPropertiesIsNull);

			SetSectionInfoProperties(properties);
		}

		/// <summary>
		/// Parameter Section associated with any section in the Las file - other than version, well or A (Data) sections.
		/// </summary>
		public NamedIndexCollection<IParameter> Parameters
		{
			get { return m_Parameters; }
		}

		#region IEnumerable<IParameter> Members

		/// <summary>
		/// To iterate over the Parameter properties.
		/// </summary>
		/// <returns></returns>
		public IEnumerator<IParameter> GetEnumerator()
		{
			return m_Parameters.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// To iterate over the Parameter properties.
		/// </summary>
		/// <returns></returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_Parameters.GetEnumerator();
		}

		#endregion

		private void SetSectionInfoProperties(NamedIndexCollection<IParameter> properties)
		{
			foreach (IParameter propertyInfo in properties)
			{
				// Every parameter is given this section as Parent. The association properties need
				// this to reach the LasFileInfo through ServiceProvider.
				propertyInfo.Parent = this;
			}
			// The caller's collection is kept, not copied, so later changes to it show through
			// Parameters.
			m_Parameters = properties;
		}
	}
}
