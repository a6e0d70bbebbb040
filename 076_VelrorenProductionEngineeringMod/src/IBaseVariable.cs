/*
 * Declares a variable bound to a property through PropertyOwner and PropertyName, with a base
 * NamedItem, display name, units, and values held both as a string and a Range with a
 * SensValuesType.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBaseVariable
    {
	    NamedItem BaseObject {get;set;}
	    string DisplayName {get;set;}
	    string PropertyName {get;set;}
	    ModelItem PropertyOwner {get;set;}
	    string UnitMeasurementName {get;set;}
	    string Units {get;set;}
	    string Values {get;set;}
	    Range ValuesRange {get;set;}
	    SensValuesType ValuesType {get;set;}

    }
}
