/*
 * Kinds of parameter group; ParameterGroup maps only the id StdParameter to Standard.
 */
namespace Velroren.Production.Types
{
	public enum ParameterGroupType
	{
		Standard,
		Unknown
	}
}
