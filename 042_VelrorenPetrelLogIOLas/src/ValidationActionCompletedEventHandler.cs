using System.Security.Permissions;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Defines the delegate to be called when a validation action (check
	/// the value of a mnemonics for instance) is completed.
	/// </summary>
	[HostProtection(SecurityAction.LinkDemand, SharedState = true)]
	public delegate void ValidationActionCompletedEventHandler(object sender, ValidationActionEventArgs e);
}
