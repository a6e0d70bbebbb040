/*
 * Base class for named LAS sections. It rejects a null or empty name and starts each section with
 * its own empty Comments holder, which callers can replace.
 */
using System;

namespace Velroren.Petrel.Log.IO.Las
{
	public abstract class Section
	{
		private string m_SectionName;

		protected Section(string sectionName)
		{
			// An empty name is rejected the same way as null.
			if (string.IsNullOrEmpty(sectionName))
			{
				throw new ArgumentNullException(SR.InvalidSectionName);
			}

			m_SectionName = sectionName;
			this.Comments = new Comments();
		}

		public virtual string Name
		{
			get
			{
				return m_SectionName;
			}
			protected internal set
			{
				m_SectionName = value;
			}
		}

		public Comments Comments
		{
			get;
			set;
		}

		internal IServiceProvider ServiceProvider
		{
			get;
			set;
		}
	}
}
