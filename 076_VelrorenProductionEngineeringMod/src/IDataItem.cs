/*
 * Declares a named data item with description, type string, Id and Index, insert and update audit
 * fields like IArrayDimension, and a Result reference.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDataItem
    {
        string Description { get; set; }
	    int Id { get; set; }
	    int Index { get; set; }
	    DateTime InsertDate { get; set; }
	    string InsertUser { get; set; }
        string ItemType { get; set; }
	    string Name { get; set; }
	    Result Result { get; set; }
	    DateTime UpdateDate { get; set; }
	    string UpdateUser { get; set; }
    }
}
