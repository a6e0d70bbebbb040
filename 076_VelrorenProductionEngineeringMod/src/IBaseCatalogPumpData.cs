/*
 * Declares catalog pump fields: manufacturer and model strings, base and operating speeds, and a
 * ShowPower flag.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBaseCatalogPumpData
    {
	    double BaseSpeed {get;set;}
	    string Manufacturer {get;set;}
	    string Model {get;set;}
	    double OperatingSpeed {get;set;}
	    bool ShowPower {get;set;}

    }
}
