using System;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// An annotation is a collection of visual elements that are displayed together as a single complex visual.
    /// </summary>
    public sealed class Annotation : Visual, IAnnotation
    {
        #region Fields

        /// <summary>
        /// The property default is true, so its value alone cannot prove an id is an annotation;
        /// the constructor therefore writes it explicitly as well.
        /// </summary>
        private static readonly Property<bool> IsAnnotationProperty = new Property<bool>(true);
        private static readonly Property<IImmutableList<AnnotationEntry>> AnnotationEntriesProperty = new Property<IImmutableList<AnnotationEntry>>();
        private static readonly Property<Id> NodeIdProperty = new Property<Id>();
        private static readonly Property<bool> CollapseProperty = new Property<bool>();
        private static readonly Property<bool> IsMovingProperty = new Property<bool>();
        private static readonly Property<Coordinates2D<ModelCT>> MovementOffsetProperty = new Property<Coordinates2D<ModelCT>>();

        /// <summary>
        /// The resolver is keyed on the marker property and rebuilds an existing annotation through
        /// the id-based constructor, which repeats the marker check.
        /// </summary>
        private static readonly IResolver Resolver = new Resolver<Annotation>(
            IsAnnotationProperty,
            (x, y) => new Annotation(x, y));
        #endregion
        #region Properties

        /// <summary>
        /// The list is immutable, so changing the entries means assigning a new list rather than
        /// editing the stored one in place.
        /// </summary>
        public IImmutableList<AnnotationEntry> AnnotationEntries
        {
            get { return GetValue(AnnotationEntriesProperty); }
            set { SetValue(AnnotationEntriesProperty, value); }
        }

        /// <summary>
        /// The id of the node this annotation is attached to; AnnotationEntry.Rate is read against
        /// that node's range when one is set.
        /// </summary>
        public Id NodeId
        {
            get { return GetValue(NodeIdProperty); }
            set { SetValue(NodeIdProperty, value); }
        }

        public bool Collapse
        {
            get { return GetValue(CollapseProperty); }
            set { SetValue(CollapseProperty, value); }
        }

        public bool IsMoving
        {
            get { return GetValue(IsMovingProperty); }
            set { SetValue(IsMovingProperty, value); }
        }

        /// <summary>
        /// Unlike Comment, no starting offset is written at construction, so this returns whatever
        /// the property default is until it is first set.
        /// </summary>
        public Coordinates2D<ModelCT> MovementOffset
        {
            get { return GetValue(MovementOffsetProperty); }
            set { SetValue(MovementOffsetProperty, value); }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs an instance of <see cref="Annotation" />
        /// </summary>
        /// <param name="transactionContext">An instance of <see cref="ITransactionContext" /> where the new <see cref="Annotation" /> will be created</param>
        public Annotation(ITransactionContext transactionContext)
            : base(transactionContext, Resolver)
        {
            // The marker is written explicitly so the id-based constructor's check finds it stored
            // on this item, not just supplied by the default.
            SetValue(IsAnnotationProperty, true);
        }

        /// <summary>
        /// Constructs an instance of <see cref="Annotation" /> based on a preexisting <see cref="Id"/>
        /// </summary>
        /// <param name="transactionContext">An instance of <see cref="IVisualContext" /> where the existing<see cref="Annotation" /> already exists</param>
        /// <param name="id">The <see cref="Id" /> of the already existing <see cref="Annotation" /></param>
        /// <exception cref="InvalidOperationException">The provided id does not correspond to an existing annotation</exception>
        public Annotation(IVisualContext transactionContext, Id id)
            : base(transactionContext, id)
        {
            // This rejects an id whose stored item is not marked as an annotation, such as a
            // Comment, before the wrapper is used.
            if (!GetValue(IsAnnotationProperty))
            {
                throw new InvalidOperationException($"Id \"{id}\" does not correspond to an existing annotation");
            }
        }
        #endregion
    }
}
