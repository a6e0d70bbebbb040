namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// The Velroren.Ocean.Core.Configuration namespace contains supporting classes used by
	/// the Velroren.Ocean.Core.Configuration section handler. The Velroren.Ocean.Core.Configuration
	/// class itself dervies from the supporting classes.
	/// </summary>
	class NamespaceDoc
	{
	}
}
