/*
 * Declares two settable doubles named ConstantC and SlopeN, nothing else.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBackPressureCompletionModel
    {
	    double ConstantC {get;set;}
	    double SlopeN {get;set;}

    }
}
