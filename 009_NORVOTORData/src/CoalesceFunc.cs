using System.Data;
namespace NORVOTOR.Data
{
	/// <summary>
	/// Represents a method that can be used with ADO.NET libraries that populate objects using
	/// <see cref="DataRow"/> Such function would normally attempt to resolve the value
	/// for the given column, and if unable to do so, fall back to a default value, which it calculates.
	/// </summary>
	/// <param name="dataRow"></param>
	/// <param name="columnOrdinal"></param>
	/// <param name="coalescedValue"></param>
	/// <returns>True if a value was placed in the output parameter, false if no value could be
	/// calculated (normally this means "do not update this property in the target object").</returns>
	public delegate bool CoalesceFunc(DataRow dataRow, int columnOrdinal, ref object coalescedValue);
}
