using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	///<summary>Describes the type(s) of events that can be raised by a component.</summary>
	///<remarks>This enumeration is used by the set of "please tell me every time you do x" methods in the component interface.</remarks>
	[Flags]
	public enum ComponentEvents
	{
		///<summary>Raise an event when the node has been added to the DOM.</summary>
		Added = 1,
		///<summary>Raise an event when the node is about to be added to the DOM.</summary>
		Adding = 2,
		///<summary>Raise an event when the node VALUE has been changed.</summary>
		Changed = 4,
		///<summary>Raise an event when the node VALUE is about to be changed.</summary>
		Changing = 8,
		///<summary>Raise an event when the node has been removed from the DOM.</summary>
		Removed = 16,
		///<summary>Raise an event when the node is about to be removed from the DOM.</summary>
		Removing = 32,
		///<summary>Raise an event when the name of a node has been changed.</summary>
		Rename = 64
	}
}
