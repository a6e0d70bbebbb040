/*
 * Exposes a single settable BeanID value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISSSV
	{
		double BeanID { get; set; }
	}
}
