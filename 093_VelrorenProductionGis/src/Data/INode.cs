/*
 * Declares an internal list node holding an untyped value with Previous and Next links.
 */
namespace Velroren.Production.Gis.Data
{
	internal interface INode
	{
		#region Properties
		object Value{get;set;}
		Node Previous{get;set;}
		Node Next{get;set;}
		#endregion
	}
}
