/*
 * Wraps a JSON-LD RDFDataset node as an IRdfNodeFacade. It classifies the node once at
 * construction as IRI, literal or blank node, and exposes the node's value text.
 */
using System;
using System.Diagnostics;
using JsonLD.Core;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.Json
{
	/// <summary>
	/// Provides a server side json abstraction for a node data in RDFDataSet
	/// </summary>
	[DebuggerDisplay("{node.GetValue()}:{node.GetDatatype()}")]
	class RDFNodeImpl : IRdfNodeFacade
	{
		readonly RDFDataset.Node node;

		public RDFNodeImpl(RDFDataset.Node node)
		{
			this.node = node;
			RdfType = GetRdfType(node);
		}

		private static RdfNodeType GetRdfType(RDFDataset.Node n)
		{
			if (n.IsIRI())
				return RdfNodeType.IRI;
			if (n.IsLiteral())
				return RdfNodeType.Literal;
			if (n.IsBlankNode())
				return RdfNodeType.Blank;

			// Any other node kind makes construction throw, so every instance carries one of the
			// three types.
			throw new NotImplementedException("Unexpected node type: not one of IRI, Blank node, or Literal.");
		}

		public string Value()
		{
			return node.GetValue();
		}

		public RdfNodeType RdfType { get; private set; }

		public override bool Equals(object obj)
		{
			var rnNode = obj as RDFNodeImpl;
			var areSame = (rnNode != null) && (node.CompareTo(rnNode.node) == 0);
			return areSame;
		}

		public override int GetHashCode()
		{
			// Only the value text feeds the hash. Nodes that differ only in datatype share a hash
			// code, and Equals decides between them.
			var hc = node.GetValue().GetHashCode();
			return hc;
		}
	}
}
