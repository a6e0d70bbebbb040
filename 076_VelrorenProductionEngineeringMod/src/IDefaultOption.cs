/*
 * Declares option metadata: a type name, a unit measurement name and MinValue and MaxValue
 * doubles.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDefaultOption
    {
        double MaxValue {get;set;}
	    double MinValue {get;set;}
	    string TypeName {get;set;}
	    string UnitMeasurementName {get;set;}
    }
}
