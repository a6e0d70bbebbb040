namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Represents one link in a chain of links (DB path) that terminates in a DB value
	/// (column) in the database. Each link has an object type. A DB path link may contain an object name
	/// (i.e., unit op tag), an offset (e.g., "HP Steam[1]" or "IP Steam << 3]"), an array, or may simply
	/// consist of the object type.
	/// </summary>
	public class DbPathLink
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DbPathLink"/> class.
		/// </summary>
		public DbPathLink(string objectType)
		{
			this.ObjectType = objectType;
			// -1 means "no offset"; HasOffset tests for exactly this value, so any other number,
			// even a negative one passed in directly, counts as an offset.
			this.Offset = -1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbPathLink"/> class.
		/// </summary>
		public DbPathLink(string objectType, string objectName)
			: this(objectType)
		{
			this.Name = objectName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbPathLink"/> class.
		/// </summary>
		public DbPathLink(string objectType, int offset)
			: this(objectType)
		{
			this.Offset = offset;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbPathLink"/> class.
		/// </summary>
		public DbPathLink(string objectType, bool isArray)
			: this(objectType)
		{
			this.IsArray = isArray;
		}

		/// <summary>
		/// Gets the type of object represented by this link (e.g., case, flowsheet, block, etc.).
		/// </summary>
		public string ObjectType { get; private set; }

		/// <summary>
		/// Gets the name of the object represented by this link (e.g., for a unit op, the tag;
		/// for a stream, the name; etc.), if there is one.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets the offset of the object represented by this link, for example, a column tray
		/// for a Column object, or a tower tray for a Kettle object, if there is one.
		/// </summary>
		public int Offset { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance represents a variable in the database that
		/// actually has a multi-row attribute type, i.e., an array.
		/// </summary>
		public bool IsArray { get; private set; }

		/// <summary>
		/// An object type specific object name, used with <seealso cref="StaticValueStorageInfo"/>
		/// to override descriptive, CPI-based runtime type and/or color. Not used in database
		/// queries or location in Aspen PetroSIM.
		/// </summary>
		public string MappedName { get; set; }

		/// <summary>
		/// An empty name counts as no name, which matches how the parser handles a trailing "~$".
		/// </summary>
		public bool HasName
		{
			get
			{
				return !string.IsNullOrEmpty(this.Name);
			}
		}

		public bool HasOffset
		{
			get
			{
				return -1 != this.Offset;
			}
		}

		/// <summary>
		/// Offset outranks name, and an array link prints without its "~*" marker, so this text
		/// does not always round-trip through the parser.
		/// </summary>
		public override string ToString()
		{
			if (this.HasOffset)
			{
				return this.ObjectType + DbStorageLocation.OffsetSeparator + this.Offset.ToString();
			}
			else if (this.HasName)
			{
				if (string.IsNullOrEmpty(this.ObjectType))
				{
					// Attribute links have an empty type, so they print as the bare attribute
					// name.
					return this.Name; // if there's no type, just return the name
				}
				else
				{
					return this.ObjectType + DbStorageLocation.NameSeparator + this.Name;
				}
			}
			else
			{
				return this.ObjectType;
			}
		}
	}
}
