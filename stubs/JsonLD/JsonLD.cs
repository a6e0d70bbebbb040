// Stand-in for the json-ld.net processor (JsonLD.Core): only the members that 089 calls. The
// JSON-LD document is turned into RDF by dotNetRdf's JSON-LD parser; this file only hands the
// statements back in the shape of the original API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using VDS.RDF;
using VDS.RDF.JsonLd;
using VDS.RDF.Parsing;

namespace JsonLD.Core
{
    public class JsonLdOptions
    {
        public JsonLdOptions(string @base)
        {
            Base = @base;
        }

        public string Base { get; }
    }

    public static class JsonLdProcessor
    {
        /// <summary>
        /// The RDF statements of the document, relative IRIs resolved against the options' base,
        /// as an <see cref="RDFDataset"/>.
        /// </summary>
        public static object Normalize(JToken input, JsonLdOptions opts)
        {
            var options = new JsonLdProcessorOptions();
            if (!string.IsNullOrEmpty(opts?.Base))
            {
                options.Base = new Uri(opts.Base);
            }

            var store = new TripleStore();
            new JsonLdParser(options).Load(store, new StringReader(input.ToString()));

            var dataset = new RDFDataset();
            foreach (var graph in store.Graphs)
            {
                var name = graph.Name == null ? RDFDataset.DefaultGraphName : graph.Name.ToString();
                dataset[name] = graph.Triples.Select(t => new RDFDataset.Quad(ToNode(t.Subject), ToNode(t.Predicate), ToNode(t.Object))).ToList();
            }

            return dataset;
        }

        private static RDFDataset.Node ToNode(INode node)
        {
            switch (node)
            {
                case IUriNode uri:
                    return new RDFDataset.IRI(uri.Uri.AbsoluteUri);
                case IBlankNode blank:
                    return new RDFDataset.BlankNode("_:" + blank.InternalID);
                case ILiteralNode literal:
                    return new RDFDataset.Literal(literal.Value, literal.DataType?.AbsoluteUri, literal.Language);
                default:
                    throw new ArgumentException("Unexpected RDF node: " + node);
            }
        }
    }

    /// <summary>
    /// Statements by graph name; the default graph is named "@default".
    /// </summary>
    public class RDFDataset : Dictionary<string, IList<RDFDataset.Quad>>
    {
        internal const string DefaultGraphName = "@default";

        public IEnumerable<string> GraphNames()
        {
            return Keys;
        }

        public IList<Quad> GetQuads(string graphName)
        {
            return TryGetValue(graphName, out var quads) ? quads : new List<Quad>();
        }

        public class Quad
        {
            private readonly Node _subject;
            private readonly Node _predicate;
            private readonly Node _object;

            public Quad(Node subject, Node predicate, Node @object)
            {
                _subject = subject;
                _predicate = predicate;
                _object = @object;
            }

            public Node GetSubject() => _subject;

            public Node GetPredicate() => _predicate;

            public Node GetObject() => _object;
        }

        public abstract class Node : IComparable<Node>
        {
            private readonly string _value;

            protected Node(string value)
            {
                _value = value;
            }

            public string GetValue() => _value;

            public virtual string GetDatatype() => null;

            public virtual string GetLanguage() => null;

            public virtual bool IsIRI() => false;

            public virtual bool IsBlankNode() => false;

            public virtual bool IsLiteral() => false;

            /// <summary>
            /// Zero for nodes of the same kind with the same value, datatype and language.
            /// </summary>
            public int CompareTo(Node other)
            {
                if (other == null)
                {
                    return 1;
                }

                var result = Kind.CompareTo(other.Kind);
                if (result == 0) result = string.CompareOrdinal(_value, other._value);
                if (result == 0) result = string.CompareOrdinal(GetDatatype(), other.GetDatatype());
                if (result == 0) result = string.CompareOrdinal(GetLanguage(), other.GetLanguage());
                return result;
            }

            private int Kind => IsIRI() ? 0 : IsBlankNode() ? 1 : 2;
        }

        public class IRI : Node
        {
            public IRI(string iri) : base(iri) { }

            public override bool IsIRI() => true;
        }

        public class BlankNode : Node
        {
            public BlankNode(string id) : base(id) { }

            public override bool IsBlankNode() => true;
        }

        public class Literal : Node
        {
            private readonly string _datatype;
            private readonly string _language;

            public Literal(string value, string datatype, string language) : base(value)
            {
                _datatype = datatype;
                _language = language;
            }

            public override string GetDatatype() => _datatype;

            public override string GetLanguage() => _language;

            public override bool IsLiteral() => true;
        }
    }
}
