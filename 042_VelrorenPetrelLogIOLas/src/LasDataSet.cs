namespace Velroren.Petrel.Log.IO.Las
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// LAS data set class.
	/// </summary>
	public class LasDataSet : Section
	{
		/// <summary>
		/// The first entry is always the data set that owns the list; indexed copies are appended
		/// after it.
		/// </summary>
		private readonly List<LasDataSet> m_LasDataSets;
		private ChannelSection m_ChannelSection;
		private LasDataSet m_IndexedParent;
		private LasFile m_LasFile;
		private LasWriterConfiguration m_LasWriterCofiguration;
		private ParameterSection m_ParameterSection;

		/// <summary>
		/// Initializes a new instance of the <see cref="LasDataSet"/> class.
		/// </summary>
		/// <param name="name">The name of the LAS data set.</param>
		internal LasDataSet(string name)
			: 
			base(name)
		{
			m_LasDataSets = new List<LasDataSet>();
			// A data set counts itself as index one of its own indexer list, so a lone data set
			// has a list of one.
			m_LasDataSets.Add(this);
			m_ParameterSection = new ParameterSection(name + SR._PARAMETER);
			m_ChannelSection = new ChannelSection(name + SR._DEFINITION);
			m_ChannelSection.Parent = this;
			m_ParameterSection.Parent = this;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LasDataSet"/> class.
		/// </summary>
		/// <param name="name">The name of the LAS data set.</param>
		/// <param name="refDefinitionSection">The definition section to reference.</param>
		internal LasDataSet(string name, ChannelSection refDefinitionSection)
			: 
			base(name)
		{
			if (refDefinitionSection == null || String.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			// Only a definition that is no longer editable and is not already referenced can be
			// referenced.
			if (refDefinitionSection.IsEditable)
			{
				throw new InvalidOperationException(SR.AddReferenceDefinitionException1);
			}

			if (refDefinitionSection.IsReferenced)
			{
				throw new InvalidOperationException(SR.AddReferenceDefinitionException2);
			}

			m_LasDataSets = new List<LasDataSet>();
			m_LasDataSets.Add(this);
			m_ParameterSection = new ParameterSection(name + SR._PARAMETER);
			// A data set that references a definition takes a new, non-editable channel section
			// built on that definition.
			m_ChannelSection = new ChannelSection(name + SR._DEFINITION, refDefinitionSection);
			m_ChannelSection.BulkData = m_ChannelSection.CreateBulkData();
			m_ChannelSection.Parent = this;
			m_ParameterSection.Parent = this;
			m_ChannelSection.IsEditable = false;
		}

		/// <summary>
		/// Gets the channel section for the LAS data set.
		/// </summary>
		public ChannelSection ChannelSection
		{
			get
			{
				return m_ChannelSection;
			}

			internal set
			{
				m_ChannelSection = value;
			}
		}

		/// <summary>
		/// Gets the parameter section for the LAS data set.
		/// </summary>
		public ParameterSection ParameterSection
		{
			get
			{
				return m_ParameterSection;
			}

			internal set
			{
				m_ParameterSection = value;
			}
		}

		/// <summary>
		/// Gets the LAS data set associated with the corresponding index.
		/// </summary>
		/// <param name="index">The index of the LAS data set in indexer collection.</param>
		/// <returns>An instance of <see cref="LasDataSet"/> class.</returns>
		public LasDataSet this[int index]
		{
			get
			{
				// Indexes are one-based and only resolve when there are at least two entries;
				// otherwise null is returned.
				if ((IndexerCount > 1) && (index <= LasDataSets.Count) && (index > 0))
				{
					return LasDataSets[index - 1];
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the number of LAS data set indexes in indexers collection.
		/// </summary>
		public int IndexerCount
		{
			get
			{
				// If LasDataSet has only one LAS data set,
				// return zero count as indexer collection is empty. 
				if (LasDataSets.Count == 1)
				{
					return LasDataSets.Count - 1;
				}

				return LasDataSets.Count;
			}
		}

		/// <summary>
		/// Gets the current index of this LAS data set. 
		/// </summary>
		public int CurrentIndex
		{
			get
			{
				// A data set that is not indexed reports index zero; indexed ones report their
				// one-based position.
				if (LasDataSets.Count == 1)
				{
					return 0;
				}

				return LasDataSets.IndexOf(this) + 1;
			}
		}

		/// <summary>
		/// Creates the indexer for the LAS data set.
		/// </summary>
		/// <param name="lasDataSet">The LAS data set to create an indexer of.</param>
		/// <returns>An instance of <see cref="LasDataSet"/> class.</returns>
		public static LasDataSet CreateIndexer(LasDataSet lasDataSet)
		{
			if (lasDataSet == null)
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			LasDataSet indexedLasDataSet = new LasDataSet(lasDataSet.Name);
			indexedLasDataSet.ServiceProvider = lasDataSet.ServiceProvider;
			indexedLasDataSet.ChannelSection.ServiceProvider = lasDataSet.ServiceProvider;
			indexedLasDataSet.ParameterSection.ServiceProvider = lasDataSet.ServiceProvider;

			// Every indexed copy points at the first data set, even when created from another
			// copy, so all copies share one list.
			if (lasDataSet.m_IndexedParent == null)
			{
				indexedLasDataSet.m_IndexedParent = lasDataSet;
			}
			else
			{
				indexedLasDataSet.m_IndexedParent = lasDataSet.m_IndexedParent;
			}

			lasDataSet.LasDataSets.Add(indexedLasDataSet);

			return indexedLasDataSet;
		}

		/// <summary>
		/// Removes the LAS data set at given index location in indexer collection.
		/// </summary>
		/// <param name="index">The index of the LAS data set in indexer collection.</param>
		public void RemoveLasDataSet(int index)
		{
			// Removing is only allowed while at least two entries exist.
			if (IndexerCount <= 1)
			{
				throw new InvalidOperationException(SR.InvalidOperationOnIndexedParameter);
			}

			if ((index <= 0) || (index > LasDataSets.Count))
			{
				throw new ArgumentOutOfRangeException(SR.IndexOutOfRangeException);
			}

			// The first entry owns the shared list, so its content is replaced by the second
			// entry's content and the second entry is dropped instead.
			if (index == 1) // move the next LAS data set content to current LAS data set as the current LAS data set is null
			{
				CopyLasDataSet(LasDataSets[1], LasDataSets[0]);
				LasDataSets.RemoveAt(index); // remove the next lasDataSet from the collection
				// The owner must not point at a parent, or LasDataSets would not return its own
				// list.
				LasDataSets[0].m_IndexedParent = null;
				return;
			}

			LasDataSets.RemoveAt(index - 1);
		}

		/// <summary>
		/// Adds the definition section to refer to.
		/// </summary>
		/// <param name="section">The target definition section.</param>
		public void AddReferenceDefinition(ChannelSection section)
		{
			if (section == null)
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			if (section.IsEditable)
			{
				throw new InvalidOperationException(SR.AddReferenceDefinitionException1);
			}

			if (section.IsReferenced)
			{
				throw new InvalidOperationException(SR.AddReferenceDefinitionException2);
			}

			m_ChannelSection = new ChannelSection(Name + SR._DEFINITION, section);
			m_ChannelSection.BulkData = m_ChannelSection.CreateBulkData();
			m_ChannelSection.Parent = this;
			m_ChannelSection.ServiceProvider = ServiceProvider;
			m_ChannelSection.IsEditable = false;
		}

		/// <summary>
		/// Forms a data set with the parameter section and channel section content. 
		/// </summary>
		/// <returns>A formatted string for the LAS data set content.</returns>
		/// <remarks>The <see cref="LasDataSet"/> name is not included in the returning string.</remarks>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			m_LasFile = ServiceProvider.GetService(typeof(LasFile)) as LasFile;
			if (m_LasFile != null)
			{
				m_LasWriterCofiguration = m_LasFile.ServiceProvider.GetService(typeof(LasWriterConfiguration)) as LasWriterConfiguration;
			}

			// Nothing is written unless both the file and a writer configuration are available
			// from the service provider.
			if (m_LasFile == null || m_LasWriterCofiguration == null)
			{
				return string.Empty;
			}

			stringBuilder.Append(ParameterSection.ToString());
			// A referenced definition is not written again inside this data set.
			if (!ChannelSection.IsReferenced)
			{
				stringBuilder.Append(ChannelSection.ToString());
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Gets the collection of LAS data sets in this LAS data set. 
		/// </summary>
		internal IList<LasDataSet> LasDataSets
		{
			get
			{
				// Indexed copies read and change the list held by the first data set.
				if (m_IndexedParent != null)
				{
					return m_IndexedParent.LasDataSets;
				}

				return m_LasDataSets;
			}
		}

		private static void CopyLasDataSet(LasDataSet source, LasDataSet target)
		{
			// The sections are shared rather than copied, so the target and source refer to the
			// same section objects.
			target.m_ChannelSection = source.m_ChannelSection;
			target.m_ParameterSection = source.m_ParameterSection;
		}
	}
}
