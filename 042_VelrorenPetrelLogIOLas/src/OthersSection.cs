namespace Velroren.Petrel.Log.IO.Las
{
	using System.Text;

	/// <summary>
	/// Others section class.
	/// </summary>
	public class OthersSection : Section
	{
		private LasFile m_LasFile;
		private LasWriterConfiguration m_LasWriterCofiguration;
		private string m_SectionName;

		/// <summary>
		/// Initializes a new instance of the <see cref="OthersSection"/> class.
		/// </summary>
		/// <param name="sectionName">Name of the section.</param>
		internal OthersSection(string sectionName) : base(sectionName)
		{
		}

		/// <summary>
		/// Forms a data set with the others section content.
		/// </summary>
		/// <returns>A formatted string for the others content.</returns>
		public override string ToString()
		{
			m_LasFile = ServiceProvider.GetService(typeof(LasFile)) as LasFile;
			if (null != m_LasFile)
			{
				m_LasWriterCofiguration = m_LasFile.ServiceProvider.GetService(typeof(LasWriterConfiguration)) as LasWriterConfiguration;
			}

			// Nothing is written unless both the file and a writer configuration are available.
			if (null == m_LasFile || null == m_LasWriterCofiguration)
			{
				return string.Empty;
			}

			// An empty or null Content writes nothing at all, not even the section title.
			if (!string.IsNullOrEmpty(Content))
			{
				StringBuilder builder = new StringBuilder();
				builder.ToString();
				// The title is "~" followed by the section name, with CRLF line breaks before and
				// after it.
				m_SectionName = "~" + SR.OTHER;
				builder.Append("\r\n");
				builder.Append(m_SectionName);
				builder.Append("\r\n");
				builder.Append(Content + "\r\n");

				return builder.ToString();
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets or sets the contents of others section.
		/// </summary>
		/// <value>The contents of the others section.</value>
		public string Content { get; set; }
	}
}
