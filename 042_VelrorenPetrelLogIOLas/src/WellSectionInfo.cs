using System;
using System.Globalization;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Container to store information about the Well Section of Las.
	/// </summary>
	public sealed class WellSectionInfo : SectionInfo
	{
		private readonly NamedIndexCollection<IParameter> m_Properties;
		private IParameter m_NullReference;
		private IParameter m_Start;
		private IParameter m_Step;
		private IParameter m_Stop;
		private IParameter m_Well;

		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		/// <param name="sectionName">Name of the Section. ~W|~Well.</param>
		/// <param name="properties">The parameters that are present in this section of the Las file.</param>
		internal WellSectionInfo(string sectionName, NamedIndexCollection<IParameter> properties)
			: base(sectionName)
		{
			if (properties == null)
				throw new ArgumentNullException(SR.WellPropertiesIsNull);

			m_Properties = new NamedIndexCollection<IParameter>();
			SetSectionInfoProperties(properties);
		}

		/// <summary>
		/// Well line in the ~Well section.
		/// </summary>
		public IParameter Well
		{
			get { return m_Well; }
		}

		/// <summary>
		/// Start line in the ~Well Section. STRT.unit value: description
		/// </summary>
		public IParameter Start
		{
			get { return m_Start; }
		}

		/// <summary>
		/// Stop line in the ~Well Section. STOP.unit value: description
		/// </summary>
		public IParameter Stop
		{
			get { return m_Stop; }
		}

		/// <summary>
		/// Step line in the ~Well Section. STEP.unit value: description
		/// </summary>
		public IParameter Step
		{
			get { return m_Step; }
		}

		/// <summary>
		/// Null line in the ~Well Section. NULL.unit value: description. Used to denote missing value.
		/// </summary>
		public IParameter NullReference
		{
			get { return m_NullReference; }
		}

		/// <summary>
		/// Any other parameter present in the ~Well section bar STRT,STOP,STEP, NULL and Well.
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
				// Names are matched without regard to case. When STRT, STOP, STEP, NULL or WELL
				// repeats, the last one wins and the earlier ones are dropped.
				switch (property.Name.ToUpper(CultureInfo.InvariantCulture))
				{
					case "STRT":
						m_Start = property;
						break;
					case "STOP":
						m_Stop = property;
						break;
					case "STEP":
						m_Step = property;
						break;
					case "NULL":
						m_NullReference = property;
						break;
					case "WELL":
						m_Well = property;
						break;
					// Only names that are not recognised go here. Each named property stays null
					// when its line is absent.
					default:
						m_Properties.Add(property);
						break;
				}
				// Parent is set on every parameter, so the named ones can also resolve their
				// associations.
				property.Parent = this;
			}
		}
	}
}
