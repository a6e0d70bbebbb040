/*
 * Names five checks on indexes, grouping, units and formats, numbered 1 to 5.
 */
namespace Velroren.Petrel.Log.IO.Las
{
	internal enum CheckType
	{
		IndexesPresent = 1,
		IndexesSequential = 2,
		Aregrouped = 3,
		AreUnitsSame = 4,
		AreForamtsSame = 5
	}
}
