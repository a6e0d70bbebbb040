namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// The interface which a resource object must implement to support the idea of a component "management pattern".
	/// </summary>
	/// <remarks>This is a consistent pattern for objects that will be embedded with a (component) DOM tree.  Many objects 
	/// "manage" a component in this way - including: DataSources, RI Adapters, Metadata Table, etc.</remarks>
	public interface ICacheableImpl
	{
		///<summary>
		///Notifies the component that an attempt has been made by the component to retrieve this resource object's properties and that the attempt failed.
		///The resource object should do whatever it can to discard any RELATIONAL properties and populate them again the next time the component asks for them.</summary>
		void Uncache();
	}
}
