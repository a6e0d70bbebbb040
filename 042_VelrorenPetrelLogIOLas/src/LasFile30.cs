namespace Velroren.Petrel.Log.IO.Las
{
	using System.Collections.Generic;
	using System.Collections;
	using System.Globalization;
	using System;
	using System.Xml.XPath;

	/// <summary>
	/// LAS File Version 3.0.
	/// </summary>
	public class LasFile30 : LasFile
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LasFile30"/> class.
		/// </summary>
		public LasFile30(): base("3.0")
		{
			// Data sets are keyed by their upper-case name, so names that differ only in case are
			// treated as the same set.
			this.m_Sections.Add(SR.LasDataSets, new Dictionary<string, LasDataSet>());
		}

		/// <summary>
		/// Creates a new LAS data set.
		/// </summary>
		/// <param name="name">The target LAS data set name to create.</param>
		/// <returns>An instance of <see cref="LasDataSet"/> representing the LAS data set.</returns>
		public LasDataSet CreateLasDataSet(string name)
		{
			// Data sets cannot be added when the version section reads 2.0.
			if (this.VersionSection.Version.Value.Equals(SR.Version2point0))
			{
				throw new ArgumentException(SR.CannotAddLasDataSet);
			}

			if (String.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			if (!LasWriterHelper.IsValidSectionTitle(name))
			{
				throw new ArgumentException(SR.InvalidSectionName);
			}

			// A data set name must not be a reserved keyword for data sets.
			XPathNavigator reservedKeywordNavigator = LasWriterHelper.GetReservedKeywordNavigator();
			if (LasWriterHelper.IsReservedKeyWord(reservedKeywordNavigator, SR.LasDataSets, name))
			{
				throw new ArgumentException(SR.ReservedKeyWordException);
			}

			// this LasDataSets collection will be intialised inside the constructor, 
			Dictionary<string, LasDataSet> lasDataSetCollection = this.GetDataSets();
			// Names are compared using invariant upper case, so "Core" and "CORE" are treated as
			// duplicates.
			if (lasDataSetCollection.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
			{
				throw new ArgumentException(SR.DuplicateSection);
			}

			LasDataSet newLasDataSetCollection = new LasDataSet(name);
			newLasDataSetCollection.ServiceProvider = this.ServiceProvider;
			// The inner sections take the file's service provider so that they can find the file
			// when written.
			newLasDataSetCollection.ChannelSection.ServiceProvider = this.ServiceProvider;
			newLasDataSetCollection.ParameterSection.ServiceProvider = this.ServiceProvider;
			lasDataSetCollection.Add(name.ToUpper(CultureInfo.InvariantCulture), newLasDataSetCollection);

			return newLasDataSetCollection;
		}

		/// <summary>
		/// Creates a LAS data set with the specified definition section to reference.
		/// </summary>
		/// <param name="name">The target LAS data set name to create.</param>
		/// <param name="refDefinitionSection">The target definition section.</param>
		/// <returns>An instance of <see cref="LasDataSet"/> class representing the LAS data set.</returns>
		public LasDataSet CreateLasDataSet(string name, ChannelSection refDefinitionSection)
		{
			if (this.VersionSection.Version.Value.Equals(SR.Version2point0))
			{
				throw new ArgumentException(SR.CannotAddLasDataSet);
			}

			if (String.IsNullOrEmpty(name) || refDefinitionSection == null)
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			if (!LasWriterHelper.IsValidSectionTitle(name))
			{
				throw new ArgumentException(SR.InvalidSectionName);
			}

			XPathNavigator reservedKeywordNavigator = LasWriterHelper.GetReservedKeywordNavigator();
			if (LasWriterHelper.IsReservedKeyWord(reservedKeywordNavigator, SR.LasDataSets, name))
			{
				throw new ArgumentException(SR.ReservedKeyWordException);
			}

			// this LasDataSets collection will be intialised inside the constructor, 
			Dictionary<string, LasDataSet> lasDataSetCollection = this.GetDataSets();
			if (lasDataSetCollection.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
			{
				throw new ArgumentException(SR.DuplicateSection);
			}

			// The constructor rejects an editable or already referenced definition.
			LasDataSet newLasDataSetCollection = new LasDataSet(name, refDefinitionSection);
			newLasDataSetCollection.ServiceProvider = this.ServiceProvider;
			newLasDataSetCollection.ChannelSection.ServiceProvider = this.ServiceProvider;
			newLasDataSetCollection.ParameterSection.ServiceProvider = this.ServiceProvider;
			lasDataSetCollection.Add(name.ToUpper(CultureInfo.InvariantCulture), newLasDataSetCollection);

			return newLasDataSetCollection;
		}

		/// <summary>
		/// Gets the LAS data set based on the name.
		/// </summary>
		/// <param name="name">The name of the LAS data set to be retrieved.</param>
		/// <returns>LAS data set if its is present in the collection, else null.</returns>
		public LasDataSet GetLasDataSetByName(string name)
		{
			if (String.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			Dictionary<string, LasDataSet> lasDataSetCollection = this.GetDataSets();
			if (lasDataSetCollection.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
			{
				return lasDataSetCollection[name.ToUpper(CultureInfo.InvariantCulture)];
			}

			return null;
		}

		/// <summary>
		/// Removes a LAS data set from the collection associated with the corresponding name.
		/// </summary>
		/// <param name="name">The name of the target LAS data set to remove from the collection.</param>
		/// <returns>
		/// <c>true</c> if removal of LAS data set from the collection succeeds else <c>false</c>.
		/// </returns>
		public bool RemoveLasDataSetByName(string name)
		{
			if (String.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			Dictionary<string, LasDataSet> lasDataSetCollection = this.GetDataSets();
			// Returns false for an unknown name instead of throwing.
			return lasDataSetCollection.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)) ?
				lasDataSetCollection.Remove(name.ToUpper(CultureInfo.InvariantCulture)) : false;
		}

		/// <summary>
		/// Removes a LAS data set from the collection.
		/// </summary>
		/// <param name="lasDataSet">The target LAS data set to remove from the collection.</param>
		/// <returns>
		/// <c>true</c> if removal of LAS data set from the collection succeeds else <c>false</c>.
		/// </returns>
		public bool RemoveLasDataSet(LasDataSet lasDataSet)
		{
			if (lasDataSet == null)
			{
				throw new ArgumentException(SR.ArgumentNull);
			}

			Dictionary<string, LasDataSet> lasDataSetCollection = this.GetDataSets();
			if (lasDataSetCollection.ContainsKey(lasDataSet.Name.ToUpper(CultureInfo.InvariantCulture)))
			{
				// A data set that has indexed copies cannot be removed through this method.
				if (lasDataSet.IndexerCount >= 1)
				{
					throw new InvalidOperationException(SR.RemoveIndexedLasDataSetException);
				}

				// Its sections are detached before it is removed from the collection.
				lasDataSet.ParameterSection = null;
				lasDataSet.ChannelSection = null;
				return lasDataSetCollection.Remove(lasDataSet.Name.ToUpper(CultureInfo.InvariantCulture));
			}

			return false;
		}

		/// <summary>
		/// Gets the LAS data sets in the collection.
		/// </summary>
		public virtual IEnumerable<LasDataSet> LasDataSets
		{
			get
			{
				Dictionary<string, LasDataSet> lasDataSetCollection = m_Sections[SR.LasDataSets] as Dictionary<string, LasDataSet>;
				return lasDataSetCollection.Values;
			}
		}

		private Dictionary<string, LasDataSet> GetDataSets()
		{
			return m_Sections[SR.LasDataSets] as Dictionary<string, LasDataSet>;
		}
	}
}
