/*
 * Declares an internal list of Node values with a cursor that moves forward and back, a count and
 * the current index.
 */
using System;

namespace Velroren.Production.Gis.Data
{
	internal interface ILinkedList
	{

		#region Methods
		void AddNode(Object nodeValue);
		bool ToNextNode();
		void ToPreviousNode();
		#endregion

		#region Properties
		int Count{get;}
		Node Current{get;}
		int CurrentIndex{get;}
		#endregion
	}
}
