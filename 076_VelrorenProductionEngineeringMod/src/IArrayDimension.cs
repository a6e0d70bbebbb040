/*
 * Declares a dimension record with a name, dictionary key, measurement, Index position and Id,
 * insert and update audit stamps, and a TabularDataItem reference.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IArrayDimension
    {
        
	    string Description {get;set;}
	    string DictionaryKey {get;set;}
	    int Id {get;set;}
	    int Index {get;set;}
	    DateTime InsertDate {get;set;}
	    string InsertUser {get;set;}
	    string Measurement {get;set;}
	    string Name {get;set;}
	    TabularDataItem TabularDataItem {get;set;}
	    DateTime UpdateDate {get;set;}
	    string UpdateUser {get;set;}

    }
}
