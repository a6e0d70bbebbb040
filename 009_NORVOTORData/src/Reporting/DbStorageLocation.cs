namespace NORVOTOR.Data.Reporting
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Holds a delimited DB path together with the typed links parsed from it; the links are
	/// rebuilt every time the path is set.
	/// </summary>
	public class DbStorageLocation
	{
		/// <summary>
		/// The path link separator for links to differentiate between an object type and an object name.
		/// </summary>
		internal const char LinkSeparator = '|';

		/// <summary>
		/// The path link name separator for links with object type/object name relationships.
		/// <para>Example: "CaseName&gt;Exchanger~$E-101:Case &lt;equipment&gt; Attribute"</para>
		/// </summary>
		internal const string NameSeparator = "~$";

		/// <summary>
		/// The path link offset separator for links with object type/offset relationships.
		/// <para>Example: "Stream~#1:Case &lt;stream&gt; Attribute"</para>
		/// </summary>
		internal const string OffsetSeparator = "~#";

		/// <summary>
		/// The path link array separator for links with object type/array relationships.
		/// <para>Example: "DesignSpec~*StreamNames:Case &lt;design spec&gt; Attribute"</para>
		/// </summary>
		internal const string ArraySeparator = "~*";

		/// <summary>
		/// The path link output target separator for output targets.
		/// <para>Example: "PFC-4&gt;CleaningCase~>Name"</para>
		/// </summary>
		internal const string RedirectSeparator = "~>";

		private string myDbPath;

		/// <summary>
		/// The path is parsed here through the DbPath setter, so a null path throws at
		/// construction.
		/// </summary>
		public DbStorageLocation(string objectType, string dbPath)
		{
			this.ObjectType = objectType;
			this.DbPath = dbPath;
		}

		/// <summary>
		/// Gets the type of object being stored (e.g., case, flowsheet, block, etc.).
		/// </summary>
		public string ObjectType { get; set; }

		/// <summary>
		/// Gets a pipe ('|') delimited DB path to the attribute containing the data to be stored in this proxy.
		/// <para>e.g.,: "PetroSIM>Block|<paramref name="block-name"/>>SubFlowsheet|null>Stream|<paramref name="stream-name"/>>Case|<paramref name="host-case-name"/>>Attribute"</para>
		/// shorter examples (e.g. of what would be a longer dbpath for a stream):
		/// <para>"Stream|MyStream>Case>Mole Balance Error"</para>
		/// <para>"HT-01>PetroSIM>Block|HT-01 Cold Side>SubFlowsheet|null>Stream|Hot In>Case>Total Mass Flow"</para>
		/// </summary>
		public string DbPath
		{
			get
			{
				return this.myDbPath;
			}
			private set
			{
				this.myDbPath = value;

				List<DbPathLink> linkList = new List<DbPathLink>();

				// Each '|' segment becomes one link, so "Stream~$MyStream|Case|Total Mass Flow"
				// yields three links.
				string[] pathLinks = this.myDbPath.Split(new char[] { LinkSeparator });
				for (int i = 0; i < pathLinks.Length; i++)
				{
					string pathLink = pathLinks[i];
					bool isLastPathLink = i == pathLinks.Length - 1;

					DbPathLink pl = null;

					// The name form is tested first, so a segment holding both "~$" and "~#" is
					// always read as a name link.
					int nameIndex = pathLink.IndexOf(NameSeparator);
					if (nameIndex >= 0)
					{
						string objectType = pathLink.Substring(0, nameIndex);
						string objectName = string.Empty;
						// A segment ending in "~$" keeps an empty name, so HasName is false for
						// it.
						if (pathLink.Length > nameIndex + NameSeparator.Length)
						{
							objectName = pathLink.Substring(nameIndex + NameSeparator.Length);
						}
						pl = new DbPathLink(objectType, objectName);
					}

					if (pl == null)
					{
						nameIndex = pathLink.IndexOf(OffsetSeparator);
						if (nameIndex >= 0)
						{
							string objectType = pathLink.Substring(0, nameIndex);
							// An offset that is missing, not an integer or negative leaves -1, and
							// the link is built with no offset at all.
							int offset = -1;
							if (pathLink.Length > nameIndex + OffsetSeparator.Length)
							{
								int.TryParse(pathLink.Substring(nameIndex + OffsetSeparator.Length), out offset);
							}
							if (offset >= 0)
							{
								pl = new DbPathLink(objectType, offset);
							}
							else
							{
								pl = new DbPathLink(objectType);
							}
						}
					}

					// The array marker only counts at the very end of the segment, and only when
					// no name or offset separator was found.
					if (pl == null && pathLink.EndsWith(ArraySeparator))
					{
						string objectType = pathLink.Substring(0, pathLink.Length - ArraySeparator.Length);
						pl = new DbPathLink(objectType, true);
					}

					if (pl == null)
					{
						// A plain last segment is the attribute, so its text is stored as the name
						// with an empty type; any other plain segment is a bare type.
						if (isLastPathLink)
						{
							pl = new DbPathLink(string.Empty, pathLink);
						}
						else
						{
							pl = new DbPathLink(pathLink);
						}
					}

					linkList.Add(pl);
				}

				this.Links = linkList.ToArray();
			}
		}

		/// <summary>
		/// Gets an array of the path links that comprise the DB path.
		/// </summary>
		public DbPathLink[] Links { get; private set; }

		/// <summary>
		/// Gets the last DB path link, which is a specific attribute or array.
		/// </summary>
		public DbPathLink AttributeLink
		{
			get
			{
				// Returns the last link, which the parser always takes to be the attribute, or
				// null before any path has been parsed.
				return this.Links != null && this.Links.Length > 0
					? this.Links.LastOrDefault()
					: null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this object targets a specific object (i.e., has a DB path link containing an object name).
		/// </summary>
		public bool TargetsSpecificObject
		{
			get
			{
				// Ignore last link, since this is the attribute or array!
				for (int i = 0; i < this.Links.Length - 1; i++)
				{
					if (this.Links[i].HasName)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this object targets a specific offset (i.e., has a DB path link containing a positive offset).
		/// DbProxy doesn't need to check this, but derived classes do.
		/// </summary>
		public bool TargetsSpecificOffset
		{
			get
			{
				// Ignore last link, since this is the attribute or array!
				for (int i = 0; i < this.Links.Length - 1; i++)
				{
					if (this.Links[i].HasOffset)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Prefers the link just before the attribute when it has an offset; otherwise returns the
		/// first link with one, or null when there are fewer than two links.
		/// </summary>
		internal DbPathLink OffsetLink
		{
			get
			{
				DbPathLink offsetAttr = null;
				if (this.Links.Length >= 2)
				{
					offsetAttr = this.Links[this.Links.Length - 2];
					if (offsetAttr.HasOffset)
					{
						return offsetAttr;
					}

					for (int i = 0; i < this.Links.Length - 1; i++)
					{
						if (this.Links[i].HasOffset)
						{
							return this.Links[i];
						}
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this links targets an array attribute (i.e., has a DB path link denoted as an array).
		/// </summary>
		public bool TargetsArray
		{
			get
			{
				// Ignore last link, since this is the attribute or array!
				for (int i = 0; i < this.Links.Length - 1; i++)
				{
					if (this.Links[i].IsArray)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Gets the number of links in the DB path.
		/// </summary>
		public int TrueDepth
		{
			get
			{
				return this.Links.Length;
			}
		}

		/// <summary>
		/// Gets the number of effective links in the DB path; this is nearly
		/// the same as the DB path, but if the DB path is only two links long,
		/// and the first link has no name, then we are targeting the Root.  In this
		/// case, the effective path link depth is 1, not 2.
		/// </summary>
		public int EffectiveDepth
		{
			get
			{
				int depth = this.Links.Length;
				// A two-link path whose first link has no name, offset or array marker targets the
				// root, so "Case|Total Mass Flow" counts as depth 1.
				if (2 == depth)
				{
					DbPathLink l = this.Links[0];
					if (!l.HasName && !l.HasOffset && !l.IsArray)
					{
						depth = 1;
					}
				}

				return depth;
			}
		}

		public override string ToString()
		{
			// The type is prefixed with a '|', so the result cannot be parsed back as a DB path.
			return this.ObjectType + "|" + this.DbPath;
		}
	}
}
