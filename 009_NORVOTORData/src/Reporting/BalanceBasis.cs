/*
 * Lists the quantities that a balance report can be computed on.
 */
namespace NORVOTOR.Data.Reporting
{
	public enum BalanceBasis
	{
		Mass,

		Volume,

		Mole,

		Heat,

		Economic
	}
}
