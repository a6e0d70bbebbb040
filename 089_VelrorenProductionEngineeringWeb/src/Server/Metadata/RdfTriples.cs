/*
 * Indexes RDF quads from a JSON-LD dataset into a map from subject to predicate to a list of
 * objects. Callers can then ask which objects a subject points to, which predicates it uses and
 * which subjects exist. The constructor fills the map once and no member changes it afterwards, so
 * every query reads the same fixed index. String overloads wrap their arguments as IRI nodes and
 * funnel into the node-based lookup. A nested null object answers every query with an empty
 * sequence.
 */
using static JsonLD.Core.RDFDataset;
using Velroren.Production.Engineering.WebApiClient.Json;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    class RdfTriples : IRdfTriples
    {
        /// <summary>
        /// Two-level index: the outer key is the subject node and the inner key the predicate node.
        /// The list holds every object seen for that pair, in input order, with duplicates kept.
        /// </summary>
        Dictionary<IRdfNodeFacade, Dictionary<IRdfNodeFacade, List<IRdfNodeFacade>>> subjectPredicateObjectTriples;
        public RdfTriples(IEnumerable<Quad> quads)
        {
            subjectPredicateObjectTriples = new Dictionary<IRdfNodeFacade, Dictionary<IRdfNodeFacade, List<IRdfNodeFacade>>>();
            foreach (var quad in quads)
            {
                // Only subject, predicate and object are read; the quad's graph name is dropped,
                // so triples from different graphs merge under the same keys.
                var subject = new RDFNodeImpl(quad.GetSubject());
                var predicate = new RDFNodeImpl(quad.GetPredicate());
                var o = new RDFNodeImpl(quad.GetObject());
                // The inner map and list are created the first time a subject or pair is seen; for
                // example, quads (s,p,a), (s,p,b), (s,q,a) leave s → {p: [a,b], q: [a]}.
                if (!subjectPredicateObjectTriples.ContainsKey(subject))
                {
                    subjectPredicateObjectTriples.Add(subject, new Dictionary<IRdfNodeFacade, List<IRdfNodeFacade>>());
                }
                if (!subjectPredicateObjectTriples[subject].ContainsKey(predicate))
                {
                    subjectPredicateObjectTriples[subject][predicate] = new List<IRdfNodeFacade>();
                }
                subjectPredicateObjectTriples[subject][predicate].Add(o);
            }
        }

        #region IRdfTriples Members

        /// <summary>
        /// Both strings are treated as IRIs, so subjects or predicates stored as literals or blank
        /// nodes cannot be found through this overload.
        /// </summary>
        public IEnumerable<IRdfNodeFacade> GetRelatedNodes(string subject, string predicate)
        {
            var nodeSubject = ToRDFNodeImpl(subject);
            return GetRelatedNodes(nodeSubject, predicate);
        }

        public IEnumerable<IRdfNodeFacade> GetRelatedNodes(IRdfNodeFacade subjectNode, string predicate)
        {
            var nodePredicate = ToRDFNodeImpl(predicate);
            return GetRelatedNodes(subjectNode, nodePredicate);
        }

        /// <summary>
        /// Lookups use freshly built or caller-supplied nodes as keys, so a hit depends on how the
        /// node type implements equality and hashing. A missing subject or predicate yields an
        /// empty sequence rather than throwing.
        /// </summary>
        public IEnumerable<IRdfNodeFacade> GetRelatedNodes(IRdfNodeFacade subjectNode, IRdfNodeFacade predicateNode)
        {            
            if (!subjectPredicateObjectTriples.ContainsKey(subjectNode))
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }
            if (!subjectPredicateObjectTriples[subjectNode].ContainsKey(predicateNode))
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }
            // A read-only wrapper keeps callers from casting back to the list and editing the
            // index.
            return subjectPredicateObjectTriples[subjectNode][predicateNode].AsReadOnly();
        }

        public IEnumerable<IRdfNodeFacade> GetRelatedNodes(IRdfNodeFacade subject)
        {
            if (!subjectPredicateObjectTriples.ContainsKey(subject))
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }
            // Flattens the objects of all predicates, evaluated lazily; for s → {p: [a,b], q: [c]}
            // it yields a, b and c.
            return subjectPredicateObjectTriples[subject].SelectMany(e => e.Value);
        }

        public IEnumerable<IRdfNodeFacade> GetAllSubjects()
        {
            return subjectPredicateObjectTriples.Keys;
        }

        public IEnumerable<IRdfNodeFacade> GetAllPredicates(IRdfNodeFacade subject)
        {
            Dictionary<IRdfNodeFacade, List<IRdfNodeFacade>> value;
            if (!subjectPredicateObjectTriples.TryGetValue(subject, out value))
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }
            return value.Keys;
        }

        #endregion

        private static RDFNodeImpl ToRDFNodeImpl(string nodeIri)
        {
            var iri = new IRI(nodeIri);
            var iriNode = new RDFNodeImpl(iri);
            return iriNode;
        }

        /// <summary>
        /// Builds a fresh empty instance on each access.
        /// </summary>
        public static IRdfTriples NullObject
        {
            get
            {
                return new NullRdfTriples();
            }
        }

        internal class NullRdfTriples : IRdfTriples
        {
            public IEnumerable<IRdfNodeFacade> GetRelatedNodes(string subject, string predicate)
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }

            public IEnumerable<IRdfNodeFacade> GetRelatedNodes(IRdfNodeFacade subjectNode, string predicate)
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }

            public IEnumerable<IRdfNodeFacade> GetAllSubjects()
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }

            public IEnumerable<IRdfNodeFacade> GetAllPredicates(IRdfNodeFacade subject)
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }

            public IEnumerable<IRdfNodeFacade> GetRelatedNodes(IRdfNodeFacade subjectNode, IRdfNodeFacade predicate)
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }

            public IEnumerable<IRdfNodeFacade> GetRelatedNodes(IRdfNodeFacade subject)
            {
                return Enumerable.Empty<IRdfNodeFacade>();
            }
        }

        /// <summary>
        /// Writes one line per stored object as subject, predicate and object, each value followed
        /// by its type in parentheses.
        /// </summary>
        public string PrettyPrint()
        {
            var builder = new StringBuilder();

            foreach (var subject in subjectPredicateObjectTriples)
            {
                var key = subject.Key;
                foreach (var predicateObjectCombo in subject.Value)
                {
                    var predicateKey = predicateObjectCombo.Key;
                    foreach (var objectValue in predicateObjectCombo.Value)
                    {
                        builder.AppendLine(string.Format("{0} ({1}),{2} ({3}), {4} ({5})", key.Value(), key.RdfType, predicateKey.Value(), predicateKey.RdfType, objectValue.Value(), objectValue.RdfType));
                    }
                }
            }
            return builder.ToString();
        }
    }
}
