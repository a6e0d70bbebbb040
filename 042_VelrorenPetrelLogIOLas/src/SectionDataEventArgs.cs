using System;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Container for information about a Las Section.
	/// </summary>
	internal class SectionDataEventArgs : EventArgs
	{
		/// <summary>
		/// These fields are fixed at construction. Cancel, DefinitionSectionName, ChannelCount and
		/// IndexValueType are the only members a handler can change.
		/// </summary>
		private readonly Int64 m_FramePosition;
		private readonly Boolean m_IndexMappingOn;
		private readonly String m_SectionData;
		private readonly String m_SectionHeaderLine;
		private readonly String m_SectionTitle;

		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		/// <param name="sectionTitle">Title of the section.</param>
		/// <param name="sectionHeaderLine">The Section Header Line.</param>
		/// <param name="sectionData">Section Data.</param>
		/// <param name="framePosition">Position of this section in the Las file.</param>
		public SectionDataEventArgs(String sectionTitle, String sectionHeaderLine, String sectionData, Int64 framePosition)
		{
			// Note the order of the arguments: the header line is the second argument and the data
			// is the third.
			m_SectionTitle = sectionTitle;
			m_SectionData = sectionData;
			m_SectionHeaderLine = sectionHeaderLine;
			m_FramePosition = framePosition;
		}

		/// <summary>
		/// Another constructor.
		/// </summary>
		/// <param name="sectionTitle">Title of the section.</param>
		/// <param name="sectionHeaderLine">The Section Header Line.</param>
		/// <param name="sectionData">Section Data.</param>
		/// <param name="isIndexMappingOn">Is the event being generated where secondary index values are being mapped for resampling in Secondary Index Las.</param>
		/// <param name="framePosition">Position of this section in the Las file.</param>
		public SectionDataEventArgs(String sectionTitle, String sectionHeaderLine, String sectionData, Boolean isIndexMappingOn, Int64 framePosition)
			: this(sectionTitle, sectionHeaderLine, sectionData, framePosition)
		{
			// Only this constructor can set IndexMappingOn. Events built with the four-argument
			// constructor always report false.
			m_IndexMappingOn = isIndexMappingOn;
		}

		/// <summary>
		/// Title of the section. For E.g.; Version, Well, Parameter, Other sections.
		/// </summary>
		public String SectionTitle
		{
			get { return m_SectionTitle; }
		}

		/// <summary>
		/// The Section Header Line - the line in the Las file containing the section header.
		/// </summary>
		public String SectionHeaderLine
		{
			get { return m_SectionHeaderLine; }
		}

		/// <summary>
		/// Returns whether the generation of the event should be cancelled. By default, it is false.
		/// </summary>
		public Boolean Cancel { get; set; }

		/// <summary>
		/// Name of the Definition Section. - for ~A/~Curve/~OtherSection. This information is available while the DataLoadingEvent. 
		/// This will be accessible while the ~A section header has been processed, definitions sections have been processed. The Data Section will still not have been read.
		/// </summary>
		public String DefinitionSectionName { get; set; }

		/// <summary>
		/// Number of Channels contained in the data for this section. This will be populated along with the DefinitionSectionName event.
		/// </summary>
		public Int32 ChannelCount { get; set; }

		/// <summary>
		/// Data type (using TypeCode as a proxy for Type, which has to be in the .Net Framework Assemblies) for the index value. This will be populated along with the DefinitionSectionName event.
		/// </summary>
		public TypeCode IndexValueType { get; set; }

		/// <summary>
		/// Section data - just populated for the ~Version,~Well and Parameter Sections.
		/// </summary>
		public String SectionData
		{
			get { return m_SectionData; }
		}

		/// <summary>
		/// Is the Event being raised where secondary index values are being mapped against primary indexvalue. 
		/// This event will be raised on the miniLas file which is being populated for SeondaryIndexLas resampling.
		/// </summary>
		public Boolean IsIndexMappingOn
		{
			get { return m_IndexMappingOn; }
		}

		/// <summary>
		/// The position of this section in the Las file.
		/// </summary>
		public Int64 FramePosition
		{
			get { return m_FramePosition; }
		}
	}
}
