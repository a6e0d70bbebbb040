namespace Velroren.Production.Types
{
	/// <summary>
	/// Interface to a Facet Parameter. Facet values can be definition for parameters
	/// or getting a subset of parameters from a parameter catalog based on Facet values.
	/// </summary>
	public interface IFacet
	{
		/// <summary>
		/// Facet Group of this facet.
		/// </summary>
		IFacetGroup FacetGroup { get; }

		/// <summary>
		/// Unique Id of this facet.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Display Name of the Facet.
		/// </summary>
		/// <remarks>
		/// The display name of the facet. This is used for presentation
		/// purposes only.
		/// </remarks>
		string DisplayName { get; }
	}
}
