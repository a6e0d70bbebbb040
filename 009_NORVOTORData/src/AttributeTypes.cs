namespace NORVOTOR.Data
{
	/// <summary>
	/// This class contains constants for attribute types.
	/// </summary>
	public static class AttributeTypes
	{
		/// <summary>
		/// Numeric attribute type. This is used in <see cref="PetroSIM_CollectionData"/>.AttributeType instead of "Value".
		/// </summary>
		public const string Value = "Value";

		/// <summary>
		/// String attribute type. This is used in <see cref="PetroSIM_CollectionData"/>.AttributeType instead of "String".
		/// "String" refers to the fixed-size, fixed char varchar type.
		/// </summary>
		public const string String = "String";

		/// <summary>
		/// String attribute type. This is used in <see cref="PetroSIM_CollectionData"/>.AttributeType instead of "Text".
		/// "Text" refers to variable length varchar type (as opposed to <see cref="Attachment"/> type, which is bigger).
		/// </summary>
		public const string Text = "Text";

		/// <summary>
		/// String attribute type. This is used in <see cref="PetroSIM_CollectionData"/>.AttributeType instead of "Attachment".
		/// "Attachment" refers to variable length nvarchar type of unlimited size (up to 2GB),
		/// as opposed to the <see cref="Text"/> type data is of.
		/// </summary>
		public const string Attachment = "Attachment";
	}
}
