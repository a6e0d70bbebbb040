/*
 * Declares a callback that takes DataTypeMissingEventArgs and returns a System.TypeCode, under a
 * host-protection link demand.
 */
using System.Security.Permissions;

namespace Velroren.Petrel.Log.IO.Las
{
	[HostProtection( SecurityAction.LinkDemand, SharedState = true )]
	internal delegate System.TypeCode DataTypeMissingEventHandler2( DataTypeMissingEventArgs args );
}
