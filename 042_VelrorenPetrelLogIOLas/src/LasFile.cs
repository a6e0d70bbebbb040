namespace Velroren.Petrel.Log.IO.Las
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel.Design;
	using Velroren.Petrel.Log.IO.Basics;

	/// <summary>
	/// Base class for LAS files.
	/// </summary>
	public abstract class LasFile : DataFile
	{
		/// <summary>
		/// The Errors property reads and writes this same field, so assigning Errors replaces it.
		/// </summary>
		internal ICollection<Exception> m_Errors;
		internal Dictionary<string, object> m_Sections;
		internal string m_Version;

		/// <summary>
		/// Initializes a new instance of the <see cref="LasFile"/> class.
		/// </summary>
		/// <param name="version">The LAS file version.</param>
		protected LasFile(string version)
		{
			m_Version = version;
			m_Errors = new Collection<Exception>();
			// This replaces the collection created on the line above.
			Errors = new List<Exception>();
			m_Sections = new Dictionary<string, object>();

			// Every section looks up the owning file through this container, for example before it
			// is written out.
			ServiceContainer serviceContainer = new ServiceContainer();
			serviceContainer.AddService(typeof(LasFile), this);
			ServiceProvider = serviceContainer;

			// The version, well, curve and parameter sections are created for both versions; the
			// dictionary keys are the section names.
			VersionSection versionSection = new VersionSection(SR.VersionSection, m_Version);
			versionSection.ServiceProvider = serviceContainer;
			m_Sections.Add(SR.VersionSection, versionSection);

			WellSection wellSection = new WellSection(SR.WellSection, m_Version);
			wellSection.ServiceProvider = serviceContainer;
			m_Sections.Add(SR.WellSection, wellSection);

			ChannelSection curveSection = new ChannelSection(SR.CurveSection);
			curveSection.ServiceProvider = serviceContainer;
			m_Sections.Add(SR.CurveSection, curveSection);

			ParameterSection parameterSection = new ParameterSection(SR.ParameterSection);
			parameterSection.ServiceProvider = serviceContainer;
			m_Sections.Add(SR.ParameterSection, parameterSection);
		}

		/// <summary>
		/// Gets the version section for the LAS file.
		/// </summary>
		public VersionSection VersionSection
		{
			get { return m_Sections[SR.VersionSection] as VersionSection; }
		}

		/// <summary>
		/// Gets the well section for the LAS file.
		/// </summary>
		public WellSection WellSection
		{
			get { return m_Sections[SR.WellSection] as WellSection; }
		}

		/// <summary>
		/// Gets the curve section for the LAS file.
		/// </summary>
		public ChannelSection ChannelSection
		{
			get { return m_Sections[SR.CurveSection] as ChannelSection; }
		}

		/// <summary>
		/// Gets the parameter section for the LAS file.
		/// </summary>
		public ParameterSection ParameterSection
		{
			get { return m_Sections[SR.ParameterSection] as ParameterSection; }
		}

		/// <summary>
		/// Gets the errors of the LAS file.
		/// </summary>
		public override ICollection<Exception> Errors
		{
			get { return m_Errors; }
			protected set { m_Errors = value; }
		}

		internal IServiceProvider ServiceProvider { get; set; }

		internal string Version
		{
			get { return m_Version; }
		}
	}

	/// <summary>
	/// LAS File Version 2.0.
	/// </summary>
	public class LasFile20 : LasFile
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LasFile20"/> class.
		/// </summary>
		public LasFile20()
			: 
			base("2.0")
		{
			// Only version 2.0 files have a free-text others section.
			OthersSection otherSection = new OthersSection(SR.OthersSection);
			otherSection.ServiceProvider = base.ServiceProvider;
			this.m_Sections.Add(SR.OthersSection, otherSection);
		}

		/// <summary>
		/// Gets the others section for the LAS file.
		/// </summary>
		public OthersSection OtherSection
		{
			get { return m_Sections[SR.OthersSection] as OthersSection; }
		}
	}
}
