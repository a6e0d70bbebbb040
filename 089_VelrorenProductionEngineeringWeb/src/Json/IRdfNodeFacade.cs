namespace Velroren.Production.Engineering.WebApiClient.Json
{
    /// <summary>
    /// Node types.
    /// </summary>
    public enum RdfNodeType
    {
        /// <summary>
        /// IRI nodes are identifiers, Literal nodes hold plain values, and Blank nodes are
        /// anonymous subjects without a global identifier.
        /// </summary>
        IRI,
        Literal,
        Blank
    }

    /// <summary>
    /// Facade onto a RDF node.
    /// </summary>
    public interface IRdfNodeFacade
    {
        /// <summary>
        /// Returns the node value.
        /// </summary>
        /// <returns>String representation of the node.</returns>
        string Value();

        /// <summary>
        /// Node type.
        /// </summary>
        RdfNodeType RdfType { get; }
    }
}
