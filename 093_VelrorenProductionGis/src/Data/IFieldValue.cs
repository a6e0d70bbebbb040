namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a field value
	/// </summary>
	public interface IFieldValue
	{
        /// <summary>
        /// Pairs a field with a value; Value is untyped and should match the field's Type.
        /// </summary>
        IField Field { get; set; }

        object Value { get; set; }
    }
}
