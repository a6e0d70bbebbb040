/*
 * A transaction layer that keeps pending property values in its own graph and chains to a Next
 * link. Reads look in this layer first and fall back to Next. Writes store the value and return
 * the ids the subclass reports from OnSet. Collapse is not supported.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Velroren.Production.Common.Visualization.Primitives;

	internal abstract class ContextLink : ITransactionData
	{
		protected readonly IPropertyGraph Graph;

		protected internal ITransactionSystemLink Next { get; set; }

		protected ContextLink(ITransactionSystemLink next, IPropertyGraph graph)
		{
			this.Graph = graph;
			this.Next = next;
		}

		public bool CanCollapse
		{
			get { return false; }
		}

		public void Collapse(IImmutablePropertyGraph changes)
		{
			throw new NotSupportedException();
		}

		public IEnumerable<Id> Clear()
		{
			// The keys are copied before the loop so that the graph can be overwritten while
			// iterating, and the same list is returned as the affected ids.
			var keys = this.Graph.Keys.ToList();
			
			foreach (var key in keys)
			{
				var mapping = this.Graph[key];
				// Only preserved properties survive; every other pending value for the id is
				// discarded.
				this.Graph.Overwrite(key, mapping.Where(kvp => kvp.Key.IsPreserved));
			}

			return keys;
		}

		public T Get<T>(Id id, Property<T> property)
		{
			T result;
			// A value set in this layer wins. Otherwise the lookup goes down the chain of Next
			// links.
			return this.Graph.Get(id, property, out result) ? result : this.Next.Get(id, property);
		}

		public IEnumerable<Id> Set<T>(Id id, Property<T> property, T value)
		{
			this.Graph.Set(id, property, value);
			return this.OnSet(id);
		}

		public abstract IEnumerable<Id> Commit();
		public abstract IImmutablePropertyGraph GetSnapshot();
		protected abstract IEnumerable<Id> OnSet(Id id);
		public abstract ITransactionSystemLink TryCollapse();
	}
}
