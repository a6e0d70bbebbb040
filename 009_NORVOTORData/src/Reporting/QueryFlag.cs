using System;
namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Describes various options for how the report SQL query will be written.
	/// </summary>
	[Flags]
	public enum QueryFlag
	{
		/// <summary>Unsupported, May not work with entity model in specific context.<seealso cref="QueryFlag"/></summary>
		Default = 0,

		/// <summary>Unsupported, May not work with entity model in specific context.<seealso cref="QueryFlag"/></summary>
		Classic = 1,

		/// <summary>Unsupported, May not work with entity model in specific context.<seealso cref="QueryFlag"/></summary>
		FilterObjectData = 2,

		/// <summary>Unsupported, May not work with entity model in specific context.<seealso cref="QueryFlag"/></summary>
		FilterCollection = 4,

		/// <summary>Unsupported, May not work with entity model in specific context.<seealso cref="QueryFlag"/></summary>
		ForceOrder = 8,

		/// <summary>Unsupported, May not work with entity model in specific context.<seealso cref="QueryFlag"/></summary>
		JoinObjectDataCollID = 16,

		/// <summary>Unsupported, May not work with entity model in specific context.<seealso cref="QueryFlag"/></summary>
		NullParentFilter = 32
	}
}
