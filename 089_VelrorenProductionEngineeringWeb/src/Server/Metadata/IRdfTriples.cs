using System.Collections.Generic;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// API for querying RDF triples data.
    /// </summary>
    public interface IRdfTriples
    {
        /// <summary>
        /// Get all nodes that are related to a particular subject and predicate.
        /// requested.
        /// </summary>
        /// <param name="subject">Subject.</param>
        /// <param name="predicate">Predicate.</param>
        /// <returns>Enumerator over all triples that satisfy criteria.</returns>
        IEnumerable<IRdfNodeFacade> GetRelatedNodes(
            string subject,
            string predicate
        );

        /// <summary>
        /// Get all nodes that are related to a particular subject and predicate.
        /// requested.
        /// </summary>
        /// <param name="subjectNode">Subject.</param>
        /// <param name="predicate">Predicate.</param>
        /// <returns>Enumerator over all triples that satisfy criteria.</returns>
        IEnumerable<IRdfNodeFacade> GetRelatedNodes(
            IRdfNodeFacade subjectNode,
            string predicate
        );

        /// <summary>
        /// Get all nodes that are related to a particular subject and predicate.
        /// requested.
        /// </summary>
        /// <param name="subjectNode">Subject node.</param>
        /// <param name="predicate">Predicate node.</param>
        /// <returns>Enumerator over all triples that satisfy criteria.</returns>
        IEnumerable<IRdfNodeFacade> GetRelatedNodes(
            IRdfNodeFacade subjectNode,
            IRdfNodeFacade predicate
        );

        /// <summary>
        /// Get all subjects in the triple store.
        /// </summary>
        IEnumerable<IRdfNodeFacade> GetAllSubjects();

        /// <summary>
        /// Get all predicates in the triple store.
        /// </summary>
        /// <returns>All predicates.</returns>
        IEnumerable<IRdfNodeFacade> GetAllPredicates(IRdfNodeFacade subject);

        /// <summary>
        /// Get all nodes that are related to a particular subject and predicate.
        /// requested.
        /// </summary>
        /// <param name="subject">Subject.</param>
        /// <returns>Enumerator over all triples that satisfy criteria.</returns>
        IEnumerable<IRdfNodeFacade> GetRelatedNodes(IRdfNodeFacade subject);
    }
}
