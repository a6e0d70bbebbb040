using System;
using System.Globalization;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Container to store information about the Version Section of Las.
	/// </summary>
	public sealed class VersionSectionInfo : SectionInfo
	{
		private readonly NamedIndexCollection<IParameter> m_Properties;
		private IParameter m_Delimiter;
		private IParameter m_Version;
		private IParameter m_Wrap;

		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		/// <param name="sectionName">Name of the Version Section. This should be ~Version|~VERSION|~V.</param>
		/// <param name="properties">The parameters present in this Version Section.</param>
		internal VersionSectionInfo(String sectionName, NamedIndexCollection<IParameter> properties)
			: base(sectionName)
		{
			if (properties == null)
				throw new ArgumentNullException(SR.VersionPropertiesIsNull);

			m_Properties = new NamedIndexCollection<IParameter>();
			SetSectionInfoProperties(properties);
		}

		/// <summary>
		/// Returns the version line in the ~VERSION section. Version: 1.2
		/// </summary>
		public IParameter Version
		{
			get { return m_Version; }
		}

		/// <summary>
		/// Returns the Wrap line in the ~VERSION section. Wrap: YES OR Wrap: NO
		/// </summary>
		public IParameter Wrap
		{
			get { return m_Wrap; }
		}

		/// <summary>
		/// Returns the Delimiter line in the ~VERSION section. DLM: COMMA|SPACE|TAB
		/// </summary>
		public IParameter Delimiter
		{
			get { return m_Delimiter; }
		}

		/// <summary>
		/// Any other paramaters present in this section.
		/// </summary>
		public NamedIndexCollection<IParameter> Properties
		{
			get { return m_Properties; }
		}

		private void SetSectionInfoProperties(NamedIndexCollection<IParameter> properties)
		{
			for (var i = 0; i < properties.Count; i++)
			{
				var property = properties[i];
				// Names are matched without regard to case. If a recognised name repeats, the last
				// one wins and the earlier ones are dropped, not added to Properties.
				switch (property.Name.ToUpper(CultureInfo.InvariantCulture))
				{
					case "VERS":
						m_Version = property;
						break;
					case "WRAP":
						m_Wrap = property;
						break;
					case "DLM":
						m_Delimiter = property;
						break;
					// Only names that are not recognised go into Properties. Version, Wrap and
					// Delimiter stay null when their line is absent.
					default:
						m_Properties.Add(property);
						break;
				}
				// Parent is set on every parameter, including those held in the named fields.
				property.Parent = this;
			}
		}
	}
}
