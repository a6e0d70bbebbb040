using System;
using System.Collections.ObjectModel;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Container for information about Las.
	/// </summary>
	public sealed class LasFileInfo : DataFileInfo
	{
		private readonly NamedIndexCollection<ChannelSectionInfo>	m_ChannelSections;
		private readonly Comments									m_Comments;
		private readonly Guid										m_Guid;
		private readonly Collection<Exception>						m_LoadErrors;
		private readonly NamedIndexCollection<SectionInfo>			m_OtherSections;
		private readonly NamedIndexCollection<ParameterSectionInfo> m_ParameterSections;
		private readonly ValidationResult							m_ValidationResult;

		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		internal LasFileInfo(ValidationResult result)
		{
			// Each instance gets a new identifier, so two loads of the same file have different
			// InstanceId values.
			m_Guid = System.Guid.NewGuid();
			// The collections are created once and exposed without setters, so callers fill them
			// in place and can never replace them.
			m_ParameterSections = new NamedIndexCollection<ParameterSectionInfo>();
			m_ChannelSections = new NamedIndexCollection<ChannelSectionInfo>();
			m_OtherSections = new NamedIndexCollection<SectionInfo>();
			m_LoadErrors = new Collection<Exception>();
			// The result is stored exactly as passed.
			m_ValidationResult = result;
			m_Comments = new Comments();
		}

		/// <summary>
		/// Returns the Instance ID of the Las File Info Object. This is used for availing the services of the Las Add-in.
		/// </summary>
		public Guid InstanceId
		{
			get { return m_Guid; }
		}

		/// <summary>
		/// Returns information about the ~V Section.
		/// </summary>
		public VersionSectionInfo VersionSectionInfo { get; set; }

		/// <summary>
		/// Returns information about the ~W Section.
		/// </summary>
		public WellSectionInfo WellSectionInfo { get; set; }

		/// <summary>
		/// Returns a collection of parameter sections in the Las File. 
		/// </summary>
		public NamedIndexCollection<ParameterSectionInfo> ParameterSections
		{
			get { return m_ParameterSections; }
		}

		/// <summary>
		/// Returns a collection of other sections in the Las File. The non IEnumerable<IChannel,IParamater> types are stored in this collection.
		/// </summary>
		public NamedIndexCollection<SectionInfo> OtherSections
		{
			get { return m_OtherSections; }
		}

		/// <summary>
		/// Returns a collection of channel sections in the Las File. This is the A Section.
		/// </summary>
		public NamedIndexCollection<ChannelSectionInfo> ChannelSections
		{
			get { return m_ChannelSections; }
		}

		/// <summary>
		/// A collection of comments in the Las file.
		/// </summary>
		public Comments Comments
		{
			get { return m_Comments; }
		}

		/// <summary>
		/// Returns the load errors, if any, while loading the file.
		/// </summary>        
		public override System.Collections.Generic.ICollection<Exception> LoadErrors
		{
			get { return m_LoadErrors; }
		}

		/// <summary>
		/// Returns the validation results of the Las file.
		/// </summary>
		public ValidationResult ValidationResult
		{
			get { return m_ValidationResult; }
		}

		/// <summary>
		/// Returns whether this file is a Time Based Las.
		/// </summary>
		internal bool IsTimeBasedLas { get; set; }

		/// <summary>
		/// Method to set the load status.
		/// </summary>
		/// <param name="status"></param>
		internal void UpdateLoadStatus(LoadStatus status)
		{
			// LoadStatus is inherited from DataFileInfo; this is how code inside the assembly
			// changes it.
			LoadStatus = status;
		}
	}
}
