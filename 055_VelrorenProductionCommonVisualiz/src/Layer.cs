/*
 * Abstract base for layers that keeps visibility and a root object as properties on the base
 * Visual, so every read and write goes through GetValue and SetValue rather than fields.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public abstract class Layer : Visual, ILayer
    {
        private static readonly Property<bool> IsVisibleProperty = new Property<bool>(true);
        private static readonly Property<object> RootProperty = new Property<object>();

        public bool IsVisible
        {
            get => GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public object Root
        {
            get => GetValue(RootProperty);
            set => SetValue(RootProperty, value);
        }

        /// <summary>
        /// Subclasses pick a constructor: this one builds from a transaction context and a
        /// resolver, while the next takes a visual context and an existing id.
        /// </summary>
        protected Layer(ITransactionContext transactionContext, IResolver resolver) : base(transactionContext, resolver)
        {
        }

        protected Layer(IVisualContext transactionContext, Id id) : base(transactionContext, id)
        {
        }
    }
}
