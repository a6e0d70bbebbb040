/*
 * Single-case report orientations; VarsInColumns is an alias for VarsInCols.
 */
namespace NORVOTOR.Data.Reporting
{
	public enum SingleCaseOrientation
	{
		VarsInCols,
		VarsInRows,
		VarsInColumns = VarsInCols
	}
}
